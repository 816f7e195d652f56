/*
 * Pings the clearing server once and reports whether it answered in time.
 */
using System;
using System.Net.NetworkInformation;
using Shops.BLL;

namespace Shops.PL
{
    /// <summary>
    /// Tests the communication with the clearing server (MTS_Server).
    /// </summary>
    public static class PingTest
    {
        public static bool Test()
        {
            try
            {
                // Waits up to 3000 ms for a reply. Any exception, such as a null or unresolvable
                // server name, is reported as false.
                using (Ping p = new Ping())
                    return p.Send(AccessBLL.Default.MTS_Server.Trim(), 3000).Status == IPStatus.Success;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
