/*
 * Transforms a string by XORing each character code with a key, so a second pass with the same key
 * restores the input; the one-argument overload uses the class's default key.
 */
using System.Linq;
using System.Text;

namespace BrasaZo
{
    public class Functions
    {
        private static int xorKey = 123;

        public static string EncryptDecrypt(string stToEncrypt, int iXorKey)
        {
            int lglen;
            // A null input throws here.
            lglen = stToEncrypt.Length;

            StringBuilder sbTemp = new StringBuilder(stToEncrypt);
            StringBuilder sbModified = new StringBuilder(lglen);

            char ctModified;

            for (int lgCnt = 0; lgCnt < lglen; lgCnt++)
            {
                ctModified = sbTemp[lgCnt];
                // For example, 'A' (65) XOR 123 gives 58, and 58 XOR 123 gives 65 again.
                ctModified = (char)(ctModified ^ iXorKey);
                sbModified.Append(ctModified);
            }

            return (sbModified.ToString());
        }
        public static string EncryptDecrypt(string stToEncrypt )
        {
            return EncryptDecrypt(stToEncrypt ,xorKey);
        }
    }
}
