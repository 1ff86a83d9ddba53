using System;
using System.Runtime.InteropServices;

namespace Melmedex.Apip.Client
{
    /// <summary>
    /// Owns a pointer to a native client created in the constructor; every public method forwards
    /// to that pointer, and this class never frees it.
    /// </summary>
    public class ApipClient
    {
        /// <summary>
        /// Create a Apip client for collecting and sending analytics to Apip.
        /// </summary>
        /// <param name="clientInfo">The name, version and unique identifier of the product being run, the url of the analytics server and whether SSL is used.</param>
        public ApipClient(IApipClientInfo clientInfo)
        {
            // Null fields become empty strings so the native side never receives a null pointer; a
            // null clientInfo itself throws before any native call.
            _nativeClient = CSharp_ApipClient_CreateApipClient(clientInfo.ApplicationName ?? String.Empty, clientInfo.ApplicationVersion ?? String.Empty, clientInfo.ApplicationGuid ?? String.Empty, clientInfo.AnalyticsServerUrl ?? String.Empty, clientInfo.UseSsl);
        }

        /// <summary>
        /// Start the sending of Apip analytic messages in an independent thread.
        /// </summary>
        public void Start()
        {
            // Hands sending to the native side; the managed caller gets control back without
            // waiting for messages to go out.
            CSharp_ApipClient_Start(_nativeClient);
        }

        /// <summary>
        /// Stop the sending of Apip analytic messages in an independent thread.
        /// </summary>
        public void Stop()
        {
            CSharp_ApipClient_Stop(_nativeClient);
        }
        /// <summary>
        /// Add integer data
        /// </summary>
        /// <param name="key">The key value of the analytic</param>
        /// <param name="data">The data to be added</param>
        public void AddData(string key, int data)
        {
            // A null key is sent as an empty string rather than rejected, so differently keyed
            // nulls all land under the same empty key.
            CSharp_ApipClient_AddData_Int(_nativeClient, key ?? String.Empty, data);
        }

        /// <summary>
        /// Add string data
        /// </summary>
        /// <param name="key">The key value of the analytic</param>
        /// <param name="data">The data to be added</param>
        public void AddData(string key, String data)
        {
            // A null value is sent as an empty string, so the server cannot tell null from an
            // empty value.
            CSharp_ApipClient_AddData_String(_nativeClient, key ?? String.Empty, data ?? String.Empty);
        }

        /// <summary>
        /// Add double data
        /// </summary>
        /// <param name="key">The key value of the analytic</param>
        /// <param name="data">The data to be added</param>
        public void AddData(string key, double data)
        {
            CSharp_ApipClient_AddData_Double(_nativeClient, key ?? String.Empty, data);
        }

        /// <summary>
        /// Add boolean data
        /// </summary>
        /// <param name="key">The key value of the analytic</param>
        /// <param name="data">The data to be added</param>
        public void AddData(string key, bool data)
        {
            // The import marshals this bool as one byte, matching a native one-byte bool rather
            // than the default four-byte Win32 BOOL.
            CSharp_ApipClient_AddData_Bool(_nativeClient, key ?? String.Empty, data);
        }

        /// <summary>
        /// Sends all of the added analytics in one analytic message.
        /// </summary>
        public void SendAll()
        {
            // Sends everything added so far as a single message, whereas Send forwards only one
            // key.
            CSharp_ApipClient_SendAll(_nativeClient);
        }

        /// <summary>
        /// Forwards the flag to the native client; what debug mode changes is decided there.
        /// </summary>
        public void SetEnableDebugMode(bool isDebugMode)
        {
            CSharp_ApipClient_SetEnableDebugMode(_nativeClient, isDebugMode);
        }

        /// <summary>
        /// A null URL is passed as an empty string, like every other string argument in this class.
        /// </summary>
        public void SetDebugServerUrl(string debugServerUrl)
        {
            CSharp_ApipClient_SetDebugServerUrl(_nativeClient, debugServerUrl ?? String.Empty);
        }

        public void SetDebugDumpFolderPath(string debugDumpFolderPath)
        {
            CSharp_ApipClient_SetDebugDumpFolderPath(_nativeClient, debugDumpFolderPath ?? String.Empty);
        }

        /// <summary>
        /// Passes a single key to the native client; a null key becomes an empty string here too.
        /// </summary>
        public void Send(string key)
        {
            CSharp_ApipClient_Send(_nativeClient, key ?? String.Empty);
        }

        /// <summary>
        /// Zero only if native creation returns zero; no method checks it before use.
        /// </summary>
        private IntPtr _nativeClient;

#region Native library function declarations
        /// <summary>
        /// Unicode char set sends strings as UTF-16, so the native exports must take wide-character
        /// strings.
        /// </summary>
        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipClient_CreateApipClient")]
        private static extern IntPtr CSharp_ApipClient_CreateApipClient(string applicationName, string applicationVersion, string applicationGuid, string serverUrl, [MarshalAs(UnmanagedType.I1)] bool useSSL);

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipClient_SetDebugServerUrl")]
        private static extern void CSharp_ApipClient_SetDebugServerUrl(IntPtr client, string debugServerUrl);

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipClient_Start")]
        private static extern void CSharp_ApipClient_Start(IntPtr client);

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipClient_Stop")]
        private static extern void CSharp_ApipClient_Stop(IntPtr client);

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipClient_AddData_Int")]
        private static extern void CSharp_ApipClient_AddData_Int(IntPtr client, string key, int data);

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipClient_AddData_String")]
        private static extern void CSharp_ApipClient_AddData_String(IntPtr client, string key, string data);

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipClient_AddData_Double")]
        private static extern void CSharp_ApipClient_AddData_Double(IntPtr client, string key, double data);

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipClient_AddData_Bool")]
        private static extern void CSharp_ApipClient_AddData_Bool(IntPtr client, string key, [MarshalAs(UnmanagedType.I1)] bool data);

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipClient_SendAll")]
        private static extern void CSharp_ApipClient_SendAll(IntPtr client);

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipClient_Send")]
        private static extern void CSharp_ApipClient_Send(IntPtr client, string key);

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipClient_SetDebugDumpFolderPath")]
        private static extern void CSharp_ApipClient_SetDebugDumpFolderPath(IntPtr client, string folderPath);

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipClient_SetEnableDebugMode")]
        private static extern void CSharp_ApipClient_SetEnableDebugMode(IntPtr client, [MarshalAs(UnmanagedType.I1)] bool isDebugMode);
#endregion

        #region Deprecated Methods
        /// <summary>
        /// Kept as an empty method so existing callers still compile; the argument is ignored.
        /// </summary>
        [Obsolete("It is no longer necessary to set the SSL certificate for the MELMEDEX APIP server. This method will be removed in the future")]
        public void AddSslCertificate(string sslCertificate) { }
        #endregion
    }
}
