using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace GarsaVo
{
    /// <summary>
    /// The web service's client: here only its helpers for the passwords the screens hold as SecureString.
    /// </summary>
    public class ApiClient
    {
        /// <summary>
        /// The plain text of a secure string (empty for none), for a request body.
        /// </summary>
        public static string UndoSecureString(SecureString value)
        {
            if (value == null)
                return string.Empty;
            IntPtr ptr = Marshal.SecureStringToGlobalAllocUnicode(value);
            try
            {
                return Marshal.PtrToStringUni(ptr, value.Length);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
        }

        /// <summary>
        /// The password sent in place of the plain text: the SHA-256 of its UTF-8 bytes, as lower-case hex.
        /// </summary>
        public static string HashPassword(SecureString value)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(UndoSecureString(value)));
                StringBuilder text = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                    text.Append(b.ToString("x2"));
                return text.ToString();
            }
        }
    }
}
