// Replacement for Utility.ModifyRegistry.RegistryManage (outside code): reads and writes values of
// the program's own registry key, HKEY_CURRENT_USER\Software\Shops, over Microsoft.Win32.Registry
// (Mono keeps the registry in files).
using Microsoft.Win32;

namespace Utility.ModifyRegistry
{
    public class RegistryManage
    {
        private const string SubKey = @"Software\Shops";

        /// <summary>
        /// The value as text, or null when it is missing.
        /// </summary>
        public string Read(string stKeyName)
        {
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(SubKey))
            {
                object o = rk == null ? null : rk.GetValue(stKeyName);
                return o == null ? null : o.ToString();
            }
        }

        public bool Write(string stKeyName, object oValue)
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(SubKey))
                rk.SetValue(stKeyName, oValue);
            return true;
        }

        public bool DeleteKey(string stKeyName)
        {
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(SubKey, true))
            {
                if (rk != null)
                    rk.DeleteValue(stKeyName, false);
            }
            return true;
        }
    }
}
