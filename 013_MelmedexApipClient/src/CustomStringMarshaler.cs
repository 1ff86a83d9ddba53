/*
 * Turns a UTF-16 string pointer returned by ApipWrapper.dll into a managed string, then hands the
 * pointer back to the same library to be freed. The interop runtime gets the marshaler through
 * GetInstance, calls MarshalNativeToManaged on the returned pointer, then calls CleanUpNativeData;
 * only this native-to-managed direction is handled.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Apip.Client
{
    internal class CustomStringMarshaler : ICustomMarshaler
    {
        private static CustomStringMarshaler _instance;

        /// <summary>
        /// The cookie is ignored; every call returns one shared instance, created on first use.
        /// </summary>
        public static ICustomMarshaler GetInstance(string cookie)
        {
            if (_instance == null)
            {
                _instance = new CustomStringMarshaler();
            }
            return _instance;
        }

        public void CleanUpNativeData(System.IntPtr pNativeData)
        {
            deleteNativeString(pNativeData);
        }

        public object MarshalNativeToManaged(System.IntPtr pNativeData)
        {
            string stringData = Marshal.PtrToStringUni(pNativeData);
            // A null pointer gives a null string here, so null and empty native results both come
            // back as string.Empty.
            if (stringData != null && stringData.Length > 0)
            {
                return stringData;
            }
            else
            {
                return string.Empty;
            }
        }

        #region Not Supported

        public void CleanUpManagedData(object ManagedObj)
        {
            throw new System.NotSupportedException();
        }

        public int GetNativeDataSize()
        {
            throw new System.NotSupportedException();
        }

        public System.IntPtr MarshalManagedToNative(object ManagedObj)
        {
            throw new System.NotSupportedException();
        }
        #endregion

        [DllImport("ApipWrapper.dll", EntryPoint = "CSharp_ApipHelper_DeleteString")]
        private static extern void CSharp_ApipHelper_DeleteString(System.IntPtr pStr);

        private static void deleteNativeString(System.IntPtr pNativeString)
        {
            CSharp_ApipHelper_DeleteString(pNativeString);
        }
    }
}
