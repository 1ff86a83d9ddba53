/*
 * Keeps one shared client for a collaborative viewing session over a WebSocket. It builds server
 * addresses from a configured host name and the stored version triple, then opens the socket with
 * the session id, the user's name and a freshly generated sender id. Outgoing actions are sent as
 * JSON-serialized command objects, and scene data goes out as binary packets, each with a session
 * header and optional gzip compression. Incoming JSON and binary messages are turned into
 * ConnectEventChanged events, except snapshot thumbnails and saved images, which are kept on the
 * instance. Session ids, sender data and upload counters are static, so SetVersionInfo,
 * CreateInstance and Start should be called in that order, and TryStop resets the client.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Dynamic;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Web;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.IO;
using System.Xml;
using WebSocket4Net;
using System.Windows.Threading;
using System.Globalization;
using OblaLio.Geometry;
using System.Windows;

namespace OblaLio.Connect
{
    /// <summary>
    /// Single client instance, reached through CreateInstance or GetInstance. It implements the
    /// base class's OnOpen and both OnReceiveMessage overloads, and most of its work is raising
    /// ConnectEventChanged with an OblaLioWebSocketClientData describing the event.
    /// </summary>
    public class OblaLioWebSocketClient : BaseWebSocketClient
    {
        public delegate void ConnectEvent(OblaLioWebSocketClientData data);
        /// <summary>
        /// Main outgoing notification channel. Every handler in this class checks it for null
        /// first, so with no subscriber, incoming commands are dropped without any error.
        /// </summary>
        public static event ConnectEvent ConnectEventChanged;
        /// <summary>
        /// Handlers turn a selection string into primary and secondary evaluation lists. With
        /// several subscribers, the out values left by the last handler invoked are the ones used.
        /// </summary>
        public delegate void GetIEvaluationEvent(string selectionString, out List<IEvaluation> primarySelection, out List<IEvaluation> secondarySelection);
        public static event GetIEvaluationEvent EvaluationEventChanged;
        /// <summary>
        /// Public static flag that SendMultiplePackets sets back to false at the start of each
        /// multi-packet upload.
        /// </summary>
        public static bool Cancel = false;

        /// <summary>
        /// Volatile backing field for the singleton. Change it only through the singleObject
        /// property so that Connected and Disconnected are raised.
        /// </summary>
        private static volatile OblaLioWebSocketClient _singleObject = null;
        /// <summary>
        /// Public delegate field rather than an event. Stop invokes it with a null sender before it
        /// detaches the socket handlers.
        /// </summary>
        public static EventHandler OnWebSocketClientStop;


        /// <summary>
        /// Full-size images received after a GetImages request, one slot per known thumbnail,
        /// filled in arrival order by AddImage.
        /// </summary>
        public System.Drawing.Image[] snapshotImages;
        /// <summary>
        /// When true, OnReceiveMessage(byte[]) passes every binary message to AddImage instead of
        /// raising a SetSnapshot event.
        /// </summary>
        private bool downloadingSnapshots = false;


        /// <summary>
        /// Static holder for whatever window object the caller assigns. TryStop clears it.
        /// </summary>
        private static volatile object activeWindow;

        private WebSocket4Net.WebSocket webSocketClient;
        /// <summary>
        /// Guards only singleton creation in CreateInstance. No other shared state takes this lock.
        /// </summary>
        static readonly object padlock = new object();
        /// <summary>
        /// These three are static, so they are shared across the process and overwritten by each
        /// Start. Send stamps them onto every outgoing command.
        /// </summary>
        static string sessionId = string.Empty;
        static string senderId = string.Empty;
        static string senderName = string.Empty;
        
        /// <summary>
        /// Count of scene packets sent whose confirmation (a T24 command) has not yet been counted
        /// against a completed batch. Single-packet scenes add 1 and multi-packet uploads add their
        /// packet count.
        /// </summary>
        private static int currentTotal = 0;
        /// <summary>
        /// Denominator for progress events. It is taken from currentTotal only while it is zero, so
        /// packets added during an upload extend currentTotal but not the current batch.
        /// </summary>
        private static int currentProgressBarTotal = 0;
        /// <summary>
        /// Number of T24 confirmations counted in the current batch. It is reset when the batch
        /// completes or when Stop runs.
        /// </summary>
        private static int confirmedSockets = 0;

        /// <summary>
        /// Major, minor and service-pack numbers. They go into the generated server host names and
        /// the VersionInfo broadcast, so they must be set before Start.
        /// </summary>
        private static System.Tuple<int, int, int> versionInfo = new System.Tuple<int, int, int>(0, 0, 0);

        /// <summary>
        /// Holds at most one large scene that arrived during an upload. A later one replaces it, so
        /// only the newest waiting scene is sent.
        /// </summary>
        private static byte[] backLog = null;
        /// <summary>
        /// True from the start of a multi-packet upload until its final confirmation. While true,
        /// large scenes go to backLog, but small scenes are still sent at once.
        /// </summary>
        private static bool currentlyUploading = false;

        /// <summary>
        /// Pool of characters for the six random characters of the sender id.
        /// </summary>
        static readonly string allowedCharacters = "0123456789";

        /// <summary>
        /// Setter raises Connected when an instance is assigned and Disconnected when it is
        /// cleared. Both have a null sender. Assigning the current value again raises nothing.
        /// </summary>
        private static OblaLioWebSocketClient singleObject
        {
            get
            {
                return _singleObject;
            }
            set
            {
                if (_singleObject != value)
                {
                    _singleObject = value;
                    // Connected fires when CreateInstance makes the object, before Start has
                    // opened any socket.
                    if (_singleObject != null && Connected != null)
                    {
                        Connected(null, new EventArgs());
                    }
                    else if (_singleObject == null && Disconnected != null)
                    {
                        Disconnected(null, new EventArgs());
                    }
                }
            }
        }
        
        /// <summary>
        /// Raised only through the singleObject setter, never from the socket's own open or close
        /// events.
        /// </summary>
        public static event EventHandler Connected;
        public static event EventHandler Disconnected;

        /// <summary>
        /// Built lazily on first access. It maps a display font name to a ConnectFontInfo holding a
        /// resource file name and a float factor. The lazy check takes no lock.
        /// </summary>
        public static Dictionary<string, ConnectFontInfo> Fonts
        {
            get
            {
                if (fonts == null)
                {
                    fonts = new Dictionary<string, ConnectFontInfo>();
                    fonts.Add("Noto Serif", new ConnectFontInfo("NotoSerif-Regular.ttf", 1.4f));
                    fonts.Add("PT Sans Narrow", new ConnectFontInfo("PT_Sans-Narrow-Web-Regular.ttf", 1.43f));
                    fonts.Add("Reenie Beanie", new ConnectFontInfo("ReenieBeanie.ttf", 1.55f));
                }
                return fonts;
            }
        }

        /// <summary>
        /// Looks up an embedded resource named "Connect.Resources." plus the given file name in
        /// this assembly. GetManifestResourceStream returns null when no such resource exists, and
        /// the caller owns the returned stream.
        /// </summary>
        public static Stream GetFontStream(string name)
        {
            System.Reflection.Assembly _assembly = System.Reflection.Assembly.GetExecutingAssembly();
            string str_resource = "Connect.Resources." + name;
            return _assembly.GetManifestResourceStream(str_resource);
        }

        private static Dictionary<string, ConnectFontInfo> fonts;
        private string filename = "";
        /// <summary>
        /// Thumbnails as (image, id, text) tuples, added by OnReceiveSnapshot(command) and removed
        /// by OnDeleteSnapshot. Its count also sets how many full images AddImage expects.
        /// </summary>
        public IList<Tuple<System.Drawing.Image, string, string>> snapShotThumbnails = new List<Tuple<System.Drawing.Image, string, string>>();
        /// <summary>
        /// Largest scene payload, in bytes, sent in one binary message before a scene is split into
        /// several packets.
        /// </summary>
        private int packet_size = 100000;
        /// <summary>
        /// When true, each binary scene packet, including its session header, is gzip-compressed
        /// before sending.
        /// </summary>
        private bool use_compression = true;

        /// <summary>
        /// Private so that CreateInstance is the only way to make an instance.
        /// </summary>
        private OblaLioWebSocketClient()
        {
        }

        /// <summary>
        /// Double-checked creation. The volatile field lets the first unlocked check skip the lock
        /// once an instance exists, and the second check inside the lock stops two threads from
        /// both creating one.
        /// </summary>
        public static OblaLioWebSocketClient CreateInstance()
        {
            if (singleObject == null)
            {
                lock (padlock)
                {
                    if (singleObject == null)
                    {
                        singleObject = new OblaLioWebSocketClient();
                    }
                }
            }
            return singleObject;
        }
        
        /// <summary>
        /// True only while a singleton object exists. It says nothing about whether the socket
        /// itself is open.
        /// </summary>
        public static bool IsConnected()
        {
            return singleObject != null;
        }

        /// <summary>
        /// Clears the singleton before calling Stop, so Disconnected is raised first and
        /// IsConnected already returns false while Stop raises its own events.
        /// </summary>
        public static void TryStop()
        {
            if (singleObject != null)
            {
                OblaLioWebSocketClient tempMove = singleObject;
                singleObject = null;
                tempMove.Stop();
                activeWindow = null;
            }
        }

        public static OblaLioWebSocketClient GetInstance()
        {
            return singleObject;
        }

        /// <summary>
        /// Stores one full snapshot image from a binary message. The image array is sized from the
        /// current thumbnail count on the first arrival after a request, and each image goes into
        /// the first empty slot.
        /// </summary>
        private void AddImage(byte[] data)
        {
            if (snapshotImages == null)
            {
                // For example, with 4 thumbnails, the first image after a GetImages request makes
                // a 4-slot array and fills slot 0, and the fourth image fills slot 3.
                snapshotImages = new System.Drawing.Image[snapShotThumbnails.Count];
                for (int i = 0; i < snapShotThumbnails.Count; i++)
                {
                    snapshotImages[i] = null;
                }
            }

            int index = 0;
            while (snapshotImages[index] != null)
            {
                index++;
            }

            // Progress runs only when more than one image is expected. data1 is the total and
            // data2 is the zero-based slot being filled, so 4 images report 0, 1, 2 and 3.
            if (ConnectEventChanged != null && snapshotImages.Length > 1)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, "", OblaLioWebSocketClientData.EventType.ProgressBar);
                ev.data1 = snapshotImages.Length;
                ev.data2 = index;
                ConnectEventChanged(ev);
            }

            System.Drawing.Image snapshot = null;
            // The decoded image is copied into a new Bitmap because a GDI+ image read from a
            // stream depends on that stream, and both are disposed at the end of this block.
            using (var ms = new MemoryStream(data))
            using (var decoded = System.Drawing.Image.FromStream(ms))
            {
                snapshot = new System.Drawing.Bitmap(decoded);
            }
            snapshotImages[index] = snapshot;
            // Filling the last slot ends the download, so later binary messages are again treated
            // as SetSnapshot data.
            if (index == snapshotImages.Length - 1)
            {
                downloadingSnapshots = false;
            }

            // A save happens only if SaveImages supplied a file name. The name is not cleared
            // afterwards, so a later complete download also saves to the same name.
            if (index == snapshotImages.Length - 1 && filename != "")
            {
                SaveImagesInternal(filename);
                CompeleteSave();
            }

        }

        /// <summary>
        /// Writes every image as a numbered PNG, but only when the name ends in "png". It removes
        /// the last four characters, which it takes to be ".png", and inserts a zero-padded index.
        /// </summary>
        private void SaveImagesInternal(string filename)
        {
            if (filename.Substring(filename.Length - 3) == "png")
            {
                // The pad width is the digit count of the image total. For 12 images the format is
                // "D2", so "shot.png" becomes "shot00.png" through "shot11.png".
                string format = "D" + snapshotImages.Length.ToString().Length;
                for (int i = 0; i < snapshotImages.Length; i++)
                {
                    System.Drawing.Image image = snapshotImages[i];
                    string numbering = i.ToString(format);
                    string generatedfilename = filename.Substring(0, filename.Length - 4) + numbering + ".png";
                    image.Save(generatedfilename, System.Drawing.Imaging.ImageFormat.Png);
                }
            }
        }

        /// <summary>
        /// Signals that saving has finished by raising the DisconnectEvent type, which is the same
        /// type Stop raises.
        /// </summary>
        private void CompeleteSave()
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, "", OblaLioWebSocketClientData.EventType.DisconnectEvent);
                ConnectEventChanged(ev);
            }
        }

        /// <summary>
        /// Records the target name and then asks the server for all images. The saving itself
        /// happens later, in AddImage, when the last image arrives.
        /// </summary>
        public void SaveImages(string filename)
        {
            this.filename = filename;
            BroadcastGetSnapShotImagesForSave();
        }

        public IList<Tuple<System.Drawing.Image, string, string>> SnapShotThumbnails
        {
            get
            {
                return snapShotThumbnails;
            }
        }

        public static object ActiveWindow
        {
            get
            {
                return activeWindow;
            }
            set
            {
                activeWindow = value;
            }
        }

        /// <summary>
        /// Returns the session id passed to the last Start, or an empty string before any Start.
        /// </summary>
        public static string GetKey()
        {
            return sessionId;
        }

        /// <summary>
        /// Returns the sender id made by GenerateKey in the last Start. Incoming commands carrying
        /// this id are treated as echoes of this client's own messages.
        /// </summary>
        public static string GetSenderId()
        {
            return senderId;
        }

        public static System.Tuple<int, int, int> GetVersionInfo()
        {
            return versionInfo;
        }

        public static void SetVersionInfo(System.Tuple<int, int, int> _versionInfo)
        {
            versionInfo = _versionInfo;
        }

        /// <summary>
        /// Builds the HTTP base address from the ConnectServerAddress setting. Localhost gets a
        /// fixed "/OblaLioCloud" path, three fixed host names use plain http, and any other host
        /// gets an https address whose host name is prefixed by the version.
        /// </summary>
        public static string GenerateHTTP()
        {
            string serverAddress = string.Empty;
            if (UserSettings.Default.ConnectServerAddress.Equals("localhost", StringComparison.InvariantCultureIgnoreCase))
            {
                serverAddress = "http://" + UserSettings.Default.ConnectServerAddress + "/OblaLioCloud";
            }
            else if (UserSettings.Default.ConnectServerAddress.Equals("beta.sessionhost.example", StringComparison.InvariantCultureIgnoreCase) || 
                UserSettings.Default.ConnectServerAddress.Equals("v2.sessionhost.example", StringComparison.InvariantCultureIgnoreCase) ||
                UserSettings.Default.ConnectServerAddress.Equals("awsdev.sessionhost.example", StringComparison.InvariantCultureIgnoreCase))
            {
                serverAddress = "http://" + UserSettings.Default.ConnectServerAddress;
            }
            else
            {
                // The version parts are joined without separators after "v". For example, version
                // (2,1,0) gives a host name that starts with "v210." followed by the configured
                // address.
                serverAddress = string.Format("https://v{0}{1}{2}.{3}", versionInfo.Item1.ToString(), versionInfo.Item2.ToString(), versionInfo.Item3.ToString(), UserSettings.Default.ConnectServerAddress);
            }

            return serverAddress;
        }

        /// <summary>
        /// Builds the socket endpoint the same way as GenerateHTTP, but all three cases end in the
        /// same handler path. The three named hosts use wss here, while GenerateHTTP gives them
        /// plain http.
        /// </summary>
        public static string GenerateWS()
        {
            string serverAddress = string.Empty;
            
            // Localhost is matched with ToUpper here, while the other comparisons use
            // culture-invariant ignore-case matching.
            if (UserSettings.Default.ConnectServerAddress.ToUpper() == "LOCALHOST")
            {
                serverAddress = "ws://localhost/OblaLioCloud/OblaLioWebService/OblaLioWebSockets.ashx";
            }
            else if (UserSettings.Default.ConnectServerAddress.Equals("beta.sessionhost.example", StringComparison.InvariantCultureIgnoreCase) ||
                UserSettings.Default.ConnectServerAddress.Equals("v2.sessionhost.example", StringComparison.InvariantCultureIgnoreCase) ||
                UserSettings.Default.ConnectServerAddress.Equals("awsdev.sessionhost.example", StringComparison.InvariantCultureIgnoreCase))
            {
                serverAddress = "wss://" + UserSettings.Default.ConnectServerAddress + "/OblaLioWebService/OblaLioWebSockets.ashx";
            }
            else
            {
                serverAddress = string.Format("wss://v{0}{1}{2}.{3}/OblaLioWebService/OblaLioWebSockets.ashx", versionInfo.Item1.ToString(), versionInfo.Item2.ToString(), versionInfo.Item3.ToString(), UserSettings.Default.ConnectServerAddress);
            }
            return serverAddress;
        }

        /// <summary>
        /// Makes a sender id of six random characters from allowedCharacters followed by "-0000",
        /// for example "482913-0000". A new Random is created on each call.
        /// </summary>
        public static string GenerateKey()
        {
            int charLen = allowedCharacters.Length;
            Random rnd = new Random();
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < 6; i++)
            {
                builder.Append(allowedCharacters.Substring(rnd.Next(0, charLen), 1));
            }
            return builder + "-0000";
        }

        /// <summary>
        /// Joins the elements with the delimiter and formats each with the invariant culture, so
        /// decimals always use a dot. A null array gives null and an empty array gives an empty
        /// string, and {1.5, 2} with "," gives "1.5,2".
        /// </summary>
        public static string ArrayToString<T>(T[] array, string delimiter)
        {
            if (array == null)
            {
                return null;
            }
            else if (array.Length == 0)
            {
                return string.Empty;
            }
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat(CultureInfo.InvariantCulture, "{0}", array[0]);
            for (int i = 1; i < array.Length; i++)
            {
                builder.Append(delimiter);
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0}", array[i]);
            }
            return builder.ToString();
        }

        static byte[] Compress(byte[] raw)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                // The gzip stream leaves the MemoryStream open so that it can still be read after
                // the gzip stream is disposed. The dispose step is needed because it writes the
                // final compressed block and gzip footer.
                using (System.IO.Compression.GZipStream gzip = new System.IO.Compression.GZipStream(memory, System.IO.Compression.CompressionMode.Compress, true))
                {
                    gzip.Write(raw, 0, raw.Length);
                }
                // Called only after the inner using block has closed, so the array holds the
                // complete gzip data.
                return memory.ToArray();
            }
        }

        /// <summary>
        /// Inverse of Compress. It inflates a complete gzip buffer into a new byte array and throws
        /// if the data is not valid gzip.
        /// </summary>
        static byte[] Decompress(byte[] zippedData)
        {
            byte[] unzippedData = null;

            using (MemoryStream ms = new MemoryStream())
            {
                using (var compressedStream = new MemoryStream(zippedData))
                {
                    using (var zipStream = new System.IO.Compression.GZipStream(compressedStream, System.IO.Compression.CompressionMode.Decompress))
                    {
                        zipStream.CopyTo(ms);
                    }
                }
                unzippedData = ms.ToArray();
            }

            return unzippedData;
        }

        #region connect code

        /// <summary>
        /// Stores the session data, then creates the socket and opens it. The endpoint carries a
        /// query parameter with the session id, the user's name, a literal "true" and the new
        /// sender id, plus the license id when the server is not localhost.
        /// </summary>
        public void Start(string _sessionId, string _name)
        {
            sessionId = _sessionId;
            // A new sender id is made on every Start, so echoes of messages from an earlier
            // connection are not recognized as this client's own.
            senderId = GenerateKey();
            senderName = _name;

            string parameters = string.Empty;
            if (UserSettings.Default.ConnectServerAddress.ToUpper() == "LOCALHOST")
            {
                // The name and ids are inserted into the query string as they are, with commas
                // between them and no URL encoding.
                parameters = string.Format("{0}?sessionInfo={1},{2},true,{3}", GenerateWS(), sessionId, _name, senderId);
            }
            else
            {
                parameters = string.Format("{0}?sessionInfo={1},{2},true,{3},{4}", GenerateWS(), sessionId, _name, senderId, License.Instance.LicenseID);
            }

            webSocketClient = new WebSocket4Net.WebSocket(parameters, "");
            // Setting this to false keeps normal certificate validation for wss connections.
            webSocketClient.Security.AllowUnstrustedCertificate = false;
            webSocketClient.Error += new EventHandler<SuperSocket.ClientEngine.ErrorEventArgs>(webSocketClient_Error);
            webSocketClient.Opened += new EventHandler(webSocketClient_Opened);
            webSocketClient.Closed += new EventHandler(webSocketClient_Closed);
            webSocketClient.MessageReceived += new EventHandler<MessageReceivedEventArgs>(webSocketClient_MessageReceived);
            webSocketClient.DataReceived += webSocketClient_DataReceived;
            // Commands sent before the socket reports the Open state are not queued. Send raises a
            // Failure event for them instead.
            webSocketClient.Open();
        }

        /// <summary>
        /// Does nothing unless Start has created a socket. Otherwise it notifies
        /// OnWebSocketClientStop, detaches the handlers, closes an open socket, raises
        /// DisconnectEvent and resets all upload bookkeeping.
        /// </summary>
        public void Stop()
        {
            if (webSocketClient != null)
            {
                if (OnWebSocketClientStop != null)
                {
                    OnWebSocketClientStop(null, EventArgs.Empty);
                }

                // Removing a newly built delegate works because delegate equality compares target
                // and method, so each removal matches the handler attached in Start.
                webSocketClient.Error -= new EventHandler<SuperSocket.ClientEngine.ErrorEventArgs>(webSocketClient_Error);
                webSocketClient.Opened -= new EventHandler(webSocketClient_Opened);
                webSocketClient.Closed -= new EventHandler(webSocketClient_Closed);
                webSocketClient.MessageReceived -= new EventHandler<MessageReceivedEventArgs>(webSocketClient_MessageReceived);
                webSocketClient.DataReceived -= webSocketClient_DataReceived;

                // Close is called only in the Open state, so a socket that is still connecting or
                // already closed is just dropped.
                if (webSocketClient.State == WebSocketState.Open)
                {
                    webSocketClient.Close();
                }

                webSocketClient = null;

                if (ConnectEventChanged != null)
                {
                    OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, "", OblaLioWebSocketClientData.EventType.DisconnectEvent);
                    ConnectEventChanged(ev);
                }
                // Resets the upload state so a later session starts its progress from zero.
                confirmedSockets = 0;
                currentTotal = 0;
                currentProgressBarTotal = 0;
                currentlyUploading = false;
                backLog = null;
            }
        }

        /// <summary>
        /// Reports the message as a Failure event, then shuts down the singleton through TryStop,
        /// which may raise a further DisconnectEvent from Stop.
        /// </summary>
        public void Error(string message)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, OblaLioWebSocketClientData.EventType.Failure, message);
                ConnectEventChanged(ev);
            }
            TryStop();
            webSocketClient = null;
        }

        /// <summary>
        /// On connection, it tells listeners about this user as a participant, asks for CurrentTool
        /// and ActiveModel events with empty text, and then sends this client's version to the
        /// session.
        /// </summary>
        protected override void OnOpen()
        {
            if (ConnectEventChanged != null)
            {
                // Participant text is the name, the sender id and a fixed third field, joined with
                // commas, the same comma-joined shape that incoming T17 participant lists are
                // passed through in.
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, senderName + "," + senderId + ",4682b4", OblaLioWebSocketClientData.EventType.Participant);
                ConnectEventChanged(ev);
            }

            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, "", OblaLioWebSocketClientData.EventType.CurrentTool);
                ConnectEventChanged(ev);

                ev = new OblaLioWebSocketClientData(this, "", OblaLioWebSocketClientData.EventType.ActiveModel);
                ConnectEventChanged(ev);
            }

            BroadcastVersionInfo(versionInfo.Item1, versionInfo.Item2, versionInfo.Item3);
        }

        public void BroadCastTransform(Matrix transform, int[] bodyIds)
        {
            string transformsStr = OblaLioWebSocketClient.ArrayToString(transform.ToDouble(), ",");
            string bodyIdString = OblaLioWebSocketClient.ArrayToString(bodyIds, ",");

            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "Transform";
            cmd.code = "";
            // Send overwrites senderName with the stored name anyway, so setting it here does not
            // change what is sent.
            cmd.senderName = senderName;
            cmd.arg1 = transformsStr;
            cmd.arg2 = bodyIdString;
            Send(cmd);
        }

        /// <summary>
        /// Sends the camera projection values as comma text, which receivers parse back in
        /// OnReceiveCamera into a 4x4 matrix.
        /// </summary>
        public void BroadcastProjection(double[] proj)
        {
            string projectionStr = OblaLioWebSocketClient.ArrayToString(proj, ",");

            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "Projection";
            cmd.code = "";
            cmd.arg1 = projectionStr;
            Send(cmd);

            if (ConnectEventChanged != null)
            {
                //Message to suppress flickering.
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, (Matrix)null, cmd);
                // Send has already stamped senderId onto the command, so the local event carries
                // this client's own id.
                ev.id = cmd.senderId;
                ConnectEventChanged(ev);
            }
        }

        /// <summary>
        /// arg1 is the mode alone or the mode, a semicolon and the comma-joined projection. For
        /// example, mode 2 with a projection gives "2;" followed by the values.
        /// </summary>
        public void BroadcastRenderingMode(int mode, double[] proj)
        {
            string arg1 = System.Xml.XmlConvert.ToString(mode);
            if (proj != null)
            {
                string projectionStr = OblaLioWebSocketClient.ArrayToString(proj, ",");
                arg1 = arg1 + ";" + projectionStr;
            }

            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "RenderingMode";
            cmd.code = "";
            cmd.arg1 = arg1;
            Send(cmd);
        }

        /// <summary>
        /// T7 selections are handled both from other senders and as echoes of this client's own
        /// broadcast, so the selection event fires for the sender too.
        /// </summary>
        public void BroadcastSelection(string selection)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "Selection";
            cmd.code = "T7";
            cmd.arg1 = selection;
            Send(cmd);
        }

        /// <summary>
        /// The server's echo of a T28 message comes back through the echo branch of
        /// OnReceiveMessage and raises a ChatMessage event, so local listeners see their own
        /// messages that way.
        /// </summary>
        public void BroadcastChatMessage(string message)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "ChatMessage";
            cmd.code = "T28";
            cmd.arg1 = message;
            Send(cmd);
        }

        public void BroadcastPenColorChangeMessage(string message)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "UpdatePenColor";
            cmd.code = "T35";
            cmd.arg1 = message;
            Send(cmd);
        }

        public void BroadcastTypingMessage(string message)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "Typing";
            cmd.code = "T32";
            cmd.arg1 = message;
            Send(cmd);
        }

        /// <summary>
        /// Sends a 3D cursor position together with a key. XmlConvert writes the doubles in an
        /// invariant, round-trippable form.
        /// </summary>
        public void BroadcastMouseMove(double x, double y, double z, string key)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "MouseMove";
            cmd.code = "";
            // The three numbers (in XML format) and the key are joined with ';', as in the
            // rendering mode message.
            cmd.arg1 = XmlConvert.ToString(x) + ";" + XmlConvert.ToString(y) + ";" + XmlConvert.ToString(z) + ";" + key;
            Send(cmd);

            if (ConnectEventChanged != null)
            {
                //Message to suppress flickering.
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, (OblaLioCloudCommand)null, OblaLioWebSocketClientData.EventType.MouseMove);
                ev.id = cmd.senderId;
                ConnectEventChanged(ev);
            }
        }

        public void BroadcastCurrentTool(string toolname)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "CurrentTool";
            cmd.code = "T12";
            cmd.arg1 = toolname;
            Send(cmd);
        }

        /// <summary>
        /// Other participants handle T25 in OnReceiveMeasurement, which resolves arg1 into
        /// evaluation lists before raising its event.
        /// </summary>
        public void BroadcastMeasurement(string props)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "Measurement";
            cmd.code = "T25";
            cmd.arg1 = props;
            Send(cmd);
        }

        public void BroadcastFullMeasurement(string props)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "FullMeasurement";
            cmd.code = "T33";
            cmd.arg1 = props;
            Send(cmd);
        }

        public void BroadcastClearMarkup(string param)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "ClearMarkup";
            cmd.code = "";
            cmd.arg1 = param;
            Send(cmd);
        }

        /// <summary>
        /// Creation and restore share the "SnapShot" command and differ only by code, T26 or T27.
        /// Incoming SnapShot commands go to OnReceiveSnapshot(command) whatever their code.
        /// </summary>
        public void BroadcastCreateSnapshot(string props)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "SnapShot";
            cmd.code = "T26";
            cmd.arg1 = props;
            Send(cmd);
        }

        /// <summary>
        /// Receivers, including this client once the server echoes it, remove the thumbnail whose
        /// id matches arg1 in OnDeleteSnapshot, because T36 is checked whatever the sender.
        /// </summary>
        public void BroadcastDeleteSnapshot(object id)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "DeleteSnapShot";
            cmd.code = "T36";
            cmd.arg1 = id.ToString();
            Send(cmd);
        }

        /// <summary>
        /// Puts the same id in both arg1 and arg2.
        /// </summary>
        public void BroadcastRestoreSnapshot(object id)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "SnapShot";
            cmd.code = "T27";
            cmd.arg1 = id.ToString();
            cmd.arg2 = id.ToString();
            Send(cmd);
        }

        /// <summary>
        /// Asks the server for all full snapshot images, which come back as binary messages.
        /// </summary>
        public void BroadcastGetSnapShotImagesForSave()
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "SnapShot";
            cmd.code = "GetImages";
            Send(cmd);
            // While this flag is set, every binary message is treated as a snapshot image. AddImage
            // clears it when the last image arrives.
            snapshotImages = null;
            downloadingSnapshots = true;
        }

        /// <summary>
        /// Leaves code and arguments unset, so only the command name identifies the request.
        /// </summary>
        public void BroadcastLoadCancel()
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "LoadCancel";
            Send(cmd);
        }

        /// <summary>
        /// Unlike the string-only overload, this one keeps the caller's command name and code and
        /// only replaces arg1.
        /// </summary>
        public void BroadcastMeasurement(OblaLioCloudCommand command, string props)
        {
            command.arg1 = props;
            Send(command);
        }

        public void BroadcastMeshCheck(OblaLioCloudCommand command, string props)
        {
            command.arg1 = props;
            Send(command);
        }

        /// <summary>
        /// A null plane sends an empty arg1. Otherwise arg1 is
        /// "mode,originX,originY,originZ,dirX,dirY,dirZ" in invariant culture, taken from the
        /// plane's origin and direction interfaces.
        /// </summary>
        public void BroadcastShowSection(IPlane plane, int mode)
        {

            string args = string.Empty;
            if (plane != null)
            {
                Direction dir = (plane as IHasDirection).Direction;
                Point3D origin = (plane as IHasOrigin).Origin;
                args = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6}", mode, origin.X, origin.Y, origin.Z, dir.X, dir.Y, dir.Z);
            }

            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "Section";
            cmd.code = "";
            cmd.arg1 = args;
            Send(cmd);
        }

        public void BroadcastGlobalSettings(bool onOff)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "GuestGlobalSettings";
            cmd.code = "T18";
            // bool.ToString gives "True" or "False", capitalized.
            cmd.arg1 = onOff.ToString();
            Send(cmd);
        }

        public void BroadcastMouseDown(string code, string param)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "MouseDown";
            cmd.code = code;
            cmd.senderName = senderName;
            cmd.arg1 = param;
            Send(cmd);
        }

        /// <summary>
        /// The arg2 value "share" is added only when share is true. Without it, arg2 keeps whatever
        /// default OblaLioCloudCommand gives it.
        /// </summary>
        public void BroadcastMouseMove(string code, string param, bool share)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "MouseMove";
            cmd.code = code;
            cmd.senderName = senderName;
            cmd.arg1 = param;
            if (share)
            {
                cmd.arg2 = "share";
            }
            Send(cmd);

            if (ConnectEventChanged != null)
            {
                // The local event is raised only for the pen, line and text codes. Other codes are
                // only sent.
                if (cmd.code == "pen" || cmd.code == "line" || cmd.code == "text")
                {
                    //Message to suppress flickering.
                    OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, (OblaLioCloudCommand)null, OblaLioWebSocketClientData.EventType.MouseMove);
                    ev.id = cmd.senderId;
                    ConnectEventChanged(ev);
                }
            }
        }

        public void BroadcastMouseUp(string data)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "MouseUp";
            cmd.code = "";
            cmd.senderName = senderName;
            cmd.arg1 = data;
            Send(cmd);
        }

        public void BroadcastMouseLost()
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "MouseLost";
            cmd.code = "";
            cmd.senderName = senderName;
            Send(cmd);
        }

        public void BroadcastMarkupActiveTextChanged(string code, string param)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "MarkupActiveText";
            cmd.code = code;
            cmd.senderName = senderName;
            cmd.arg1 = param;
            Send(cmd);
        }

        public void BroadcastAddMarkupText(string param)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "AddMarkupText";
            cmd.code = "";
            cmd.senderName = senderName;
            cmd.arg1 = param;
            Send(cmd);
        }

        public void BroadcastRemoveParticipant(string participantToRemove)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "RemoveParticipant";
            cmd.code = "";
            cmd.senderName = senderName;
            cmd.arg1 = participantToRemove;
            Send(cmd);
        }

        /// <summary>
        /// arg1 is the three numbers joined with commas, for example "2,1,0". OnOpen sends it
        /// automatically once the socket is open.
        /// </summary>
        public void BroadcastVersionInfo(int MajorVersion, int MinorVersion, int Servicepack)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "VersionInfo";
            cmd.code = "T31";
            cmd.senderName = senderName;
            cmd.arg1 = MajorVersion.ToString() + "," + MinorVersion.ToString() + "," + Servicepack.ToString();
            Send(cmd);
        }

        public void BroadcastNewModelState(string newModelId)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "NewModelState";
            cmd.code = "T37";
            cmd.arg1 = newModelId;
            Send(cmd);
        }

        /// <summary>
        /// The coordinates are joined with commas in invariant culture. AddPOI is handled after the
        /// sender check on receipt, so this client also gets an AddPOI event from its own echo.
        /// </summary>
        public void BroadcastAddPOI(Point3D location)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "AddPOI";
            cmd.arg1 = location.X.ToString(CultureInfo.InvariantCulture) + "," + location.Y.ToString(CultureInfo.InvariantCulture) + "," + location.Z.ToString(CultureInfo.InvariantCulture);
            Send(cmd);
        }

        /// <summary>
        /// arg3 holds the screen offset as "x,y" in invariant culture, and arg2 holds the label
        /// text.
        /// </summary>
        public void BroadcastUpdatePOI(Guid id, string text, System.Drawing.Point offset)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "UpdatePOI";
            cmd.arg1 = id.ToString();
            cmd.arg2 = text;
            cmd.arg3 = offset.X.ToString(CultureInfo.InvariantCulture) + "," + offset.Y.ToString(CultureInfo.InvariantCulture);
            Send(cmd);
        }

        public void BroadcastRemovePOI(Guid id)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "RemovePOI";
            cmd.arg1 = id.ToString();
            Send(cmd);
        }

        public void BroadcastExpandPOI(Guid id, bool expanded)
        {
            OblaLioCloudCommand cmd = new OblaLioCloudCommand();
            cmd.command = "ExpandPOI";
            cmd.arg1 = id.ToString();
            // bool.ToString makes arg2 "True" or "False".
            cmd.arg2 = expanded.ToString();
            Send(cmd);
        }

        /// <summary>
        /// A null scene sends a ClearDisplay command. A scene smaller than packet_size goes out at
        /// once as a single packet. A larger scene is split by SendMultiplePackets, or parked in
        /// backLog while another upload is still waiting for confirmations.
        /// </summary>
        public void BroadcastSceneUpdate(byte[] _scene)
        {
            if (_scene == null)
            {
                OblaLioCloudCommand cmd0 = new OblaLioCloudCommand();
                cmd0.command = "ClearDisplay";
                cmd0.code = "T20";
                Send(cmd0);
                return;
            }

            // Small scenes skip the currentlyUploading check, so they can be sent in the middle of
            // a multi-packet upload, adding 1 to currentTotal without changing the current batch
            // total.
            if (_scene.Length < packet_size)
            {
                currentTotal++;
                if (currentProgressBarTotal == 0)
                {
                    currentProgressBarTotal = currentTotal;
                }

                // Header layout: the session id as UTF-16 code units, two bytes per char, then a
                // 4-byte packet index and a 4-byte packet count in the machine's byte order. For
                // the session id "ABC" the header is 6 + 8 = 14 bytes.
                byte[] sessionBytes = new byte[sessionId.Length * 2 + 8];
                Buffer.BlockCopy(sessionId.ToCharArray(), 0, sessionBytes, 0, sessionBytes.Length - 8);
                // A single packet is always labeled index 1 of 1.
                Buffer.BlockCopy(BitConverter.GetBytes(1), 0, sessionBytes, sessionId.Length * 2, 4);
                Buffer.BlockCopy(BitConverter.GetBytes(1), 0, sessionBytes, sessionId.Length * 2 + 4, 4);

                byte[] bytes = new byte[_scene.Length + sessionBytes.Length];
                Array.Copy(sessionBytes, bytes, sessionBytes.Length);
                Array.Copy(_scene, 0, bytes, sessionBytes.Length, _scene.Length);
                // Compression covers the header as well as the scene bytes, so the receiver must
                // inflate the data before it can read the session id.
                if (use_compression)
                {
                    bytes = Compress(bytes);
                }
                Send(bytes);
            }
            else
            {
                if (currentlyUploading)
                {
                    // Waiting here leaves only the newest scene to be sent by OnReceivePongCommand
                    // once the running upload is confirmed.
                    backLog = _scene;
                    return;
                }
                else
                {
                    SendMultiplePackets(_scene);
                }
            }
        }

        /// <summary>
        /// Splits a scene into packets of packet_size bytes, each carrying the session header with
        /// a one-based index and the total count. It marks the upload as running until
        /// OnReceivePongCommand has counted all confirmations.
        /// </summary>
        public void SendMultiplePackets(byte[] _scene)
        {
            if (ConnectEventChanged != null)
            {
                // Listeners are told the model load state is bad before the first packet goes out.
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, OblaLioWebSocketClientData.EventType.MarkModelLoadStatusBad, "");
                ConnectEventChanged(ev);
            }

            currentlyUploading = true;

            int remainder;
            // The packet count is quotient + 1. For example, 250000 bytes gives quotient 2 and
            // remainder 50000, so three packets of 100000, 100000 and 50000 bytes. For 200000
            // bytes the third packet has no scene bytes, only the header.
            int quotient = Math.DivRem(_scene.Length, packet_size, out remainder);

            // The packet count is added to the pending total, and it becomes the progress
            // denominator if no batch is running.
            currentTotal += quotient + 1;
            if (currentProgressBarTotal == 0)
            {
                currentProgressBarTotal = currentTotal;
            }

            int startindex = 0;
            Cancel = false;
            for (int packetIndex = 1; packetIndex <= (quotient + 1); packetIndex++)
            {
                byte[] sessionBytes = new byte[sessionId.Length * 2 + 8];
                Buffer.BlockCopy(sessionId.ToCharArray(), 0, sessionBytes, 0, sessionBytes.Length - 8);
                Buffer.BlockCopy(BitConverter.GetBytes(packetIndex), 0, sessionBytes, sessionId.Length * 2, 4);
                Buffer.BlockCopy(BitConverter.GetBytes(quotient + 1), 0, sessionBytes, sessionId.Length * 2 + 4, 4);

                // Every packet but the last takes a full packet_size slice, and the last takes the
                // remainder.
                int len = packet_size;
                if (packetIndex == (quotient + 1))
                {
                    len = remainder;
                }

                byte[] bytes = new byte[len + sessionBytes.Length];
                Array.Copy(sessionBytes, bytes, sessionBytes.Length);
                Array.Copy(_scene, startindex, bytes, sessionBytes.Length, len);
                startindex = startindex + packet_size;

                if (use_compression)
                {
                    bytes = Compress(bytes);
                }
                Send(bytes);
            }
        }
        
        /// <summary>
        /// Drops the payload without any event when the socket is not open.
        /// </summary>
        public void Send(byte[] payload)
        {
            if (webSocketClient.State == WebSocketState.Open)
            {
                webSocketClient.Send(payload, 0, payload.Length);
            }
        }

        /// <summary>
        /// Stamps the stored session id, sender id and name, serializes the command to JSON, and
        /// sends it as text. If the socket is missing or not open, it raises a Failure event
        /// instead, and the command is lost.
        /// </summary>
        public void Send(OblaLioCloudCommand cloudCommand)
        {
            cloudCommand.sessionId = sessionId;
            cloudCommand.senderId = senderId;
            cloudCommand.senderName = senderName;

            System.Web.Script.Serialization.JavaScriptSerializer ser = new System.Web.Script.Serialization.JavaScriptSerializer();
            string json = ser.Serialize(cloudCommand);
            if (webSocketClient != null && webSocketClient.State == WebSocketState.Open)
            {
                webSocketClient.Send(json);
            }
            else
            {
                if (ConnectEventChanged != null)
                {
                    OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, "Tried sending a message while socket is not open", OblaLioWebSocketClientData.EventType.Failure);
                    ConnectEventChanged(ev);
                }
            }
        }

        /// <summary>
        /// Parses the JSON into a command and dispatches it by command name or code. Echoes of this
        /// client's own messages go to a short list of handlers, messages from others go to the
        /// long chain, and snapshot deletion and the POI commands are handled afterwards whatever
        /// the sender.
        /// </summary>
        protected override void OnReceiveMessage(string JSONString)
        {
            OblaLioCloudCommand cloudCommand = new OblaLioCloudCommand(JSONString);

            // A matching sender id marks the server's echo of this client's own message. Only
            // snapshots, selections, markup clears, Show, transform options and chat are acted on
            // for echoes.
            if (cloudCommand.senderId == senderId)
            {
                //processEcho
                if (cloudCommand.command == "SnapShot")
                {
                    OnReceiveSnapshot(cloudCommand);
                }
                else if (cloudCommand.code == "T7")
                {
                    OnReceiveSelection((string)cloudCommand.arg1);
                }
                else if (cloudCommand.command == "ClearMarkup")
                {
                    OnReceiveClearMarkUp(cloudCommand);
                }
                else if(cloudCommand.command == "Show")
                {
                    OnReceiveShow(cloudCommand);
                }
                else if (cloudCommand.command == "SCConnectTransformOption")
                {
                    OnReceiveSCConnectTransformOption(cloudCommand);
                }
                else if (cloudCommand.code == "T28")
                {
                    if (ConnectEventChanged != null)
                    {
                        OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cloudCommand, OblaLioWebSocketClientData.EventType.ChatMessage);
                        ConnectEventChanged(ev);
                    }
                }
            }
            else
            {
                //process
                if (cloudCommand.code == "T1")
                {
                    OnReceiveHostConnection(cloudCommand);
                }
                if (cloudCommand.code == "T2")
                {
                    OnReceiveHostDisconnected(cloudCommand);
                }
                if (cloudCommand.code == "T3")
                {
                    OnReceiveGuestConnection(cloudCommand);
                }
                // T1, T2 and T3 are each tested with their own if. The else-if chain starts at the
                // T4 test, so every command below is still checked whenever the code is not T4.
                if (cloudCommand.code == "T4")
                {
                    OnReceiveGuestDisconnected(cloudCommand);
                }
                else if (cloudCommand.command == "RenderingMode")
                {
                    OnReceiveRenderingMode(cloudCommand);
                }
                else if (cloudCommand.command == "Projection")
                {
                    OnReceiveCamera(cloudCommand);
                }
                else if (cloudCommand.code == "T7")
                {
                    OnReceiveSelection((string)cloudCommand.arg1);
                }
                else if (cloudCommand.command == "Show")
                {
                    OnReceiveShow(cloudCommand);
                }
                else if (cloudCommand.command == "MouseDown")
                {
                    OnReceiveMouseDown(cloudCommand);
                }
                else if (cloudCommand.command == "MouseMove")
                {
                    OnReceiveMouseMove(cloudCommand);
                }
                else if (cloudCommand.command == "MouseUp")
                {
                    OnReceiveMouseUp(cloudCommand);
                }
                else if (cloudCommand.command == "MouseLost")
                {
                    OnReceiveMouseLost(cloudCommand);
                }
                else if (cloudCommand.command == "ColorPick")
                {
                    OnReceiveColorPick(cloudCommand);
                }
                else if (cloudCommand.code == "T17")
                {
                    OnReceiveParticipantChange((string)cloudCommand.arg1);
                }
                else if (cloudCommand.code == "T19")
                {
                    OnReceiveDoubleClickCommand(cloudCommand);
                }
                else if (cloudCommand.command == "click")
                {
                    OnReceiveClickCommand(cloudCommand);
                }
                else if (cloudCommand.code == "T22")
                {
                    OnReceiveTripleClickCommand(cloudCommand);
                }
                else if (cloudCommand.code == "T24")
                {
                    OnReceivePongCommand((string)cloudCommand.arg1);
                }
                else if (cloudCommand.code == "T25")
                {
                    OnReceiveMeasurement(cloudCommand);
                }
                else if (cloudCommand.command == "ClearMarkup")
                {
                    OnReceiveClearMarkUp(cloudCommand);
                }
                else if (cloudCommand.command == "MarkupActiveText")
                {
                    OnReceiveTextInputChanged(cloudCommand);
                }
                else if (cloudCommand.command == "AddMarkupText")
                {
                    OnReceiveAddMarkupText(cloudCommand);
                }
                else if (cloudCommand.command == "SetSelectTool")
                {
                    OnReceiveSetSelectTool(cloudCommand);
                }
                else if (cloudCommand.command == "SetMarkupMeasureTool")
                {
                    OnReceiveSetMarkupMeasureTool(cloudCommand);
                }
                else if (cloudCommand.command == "SetMarkupPenTool")
                {
                    OnReceiveSetMarkupPenTool(cloudCommand);
                }
                else if (cloudCommand.command == "SetMarkupLineTool")
                {
                    OnReceiveSetMarkupLineTool(cloudCommand);
                }
                else if (cloudCommand.command == "SetMarkupTextTool")
                {
                    OnReceiveSetMarkupTextTool(cloudCommand);
                }
                else if (cloudCommand.command == "SetClip")
                {
                    OnReceiveSetClip(cloudCommand);
                }
                else if (cloudCommand.command == "HasLoaded")
                {
                    OnHasLoaded(cloudCommand);
                }
                else if (cloudCommand.command == "BadModelState")
                {
                    if (ConnectEventChanged != null)
                    {
                        OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cloudCommand, OblaLioWebSocketClientData.EventType.MarkModelLoadStatusBadSingleParticipant);
                        ConnectEventChanged(ev);
                    }
                }
                else if (cloudCommand.command == "Pause")
                {
                    if (ConnectEventChanged != null)
                    {
                        OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cloudCommand, OblaLioWebSocketClientData.EventType.Pause);
                        ConnectEventChanged(ev);
                    }
                }
                else if (cloudCommand.command == "SnapShot")
                {
                    OnReceiveSnapshot(cloudCommand);
                }
                else if (cloudCommand.command == "SCConnectTransformOption")
                {
                    OnReceiveSCConnectTransformOption(cloudCommand);
                }
                else if (cloudCommand.code == "T28")
                {
                    if (ConnectEventChanged != null)
                    {
                        OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cloudCommand, OblaLioWebSocketClientData.EventType.ChatMessage);
                        ConnectEventChanged(ev);
                    }
                }
                else if (cloudCommand.code == "T32")
                {
                    if (ConnectEventChanged != null)
                    {
                        OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cloudCommand, OblaLioWebSocketClientData.EventType.Typing);
                        ConnectEventChanged(ev);
                    }
                }
                else if (cloudCommand.command == "CheckMesh")
                {
                    if (ConnectEventChanged != null)
                    {
                        OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cloudCommand, OblaLioWebSocketClientData.EventType.MeshCheck);
                        ConnectEventChanged(ev);
                    }
                }
                else if (cloudCommand.command == "FixMesh")
                {
                    if (ConnectEventChanged != null)
                    {
                        OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cloudCommand, OblaLioWebSocketClientData.EventType.MeshFix);
                        ConnectEventChanged(ev);
                    }
                }
                else if (cloudCommand.command == "ShellMesh")
                {
                    if (ConnectEventChanged != null)
                    {
                        OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cloudCommand, OblaLioWebSocketClientData.EventType.MeshShell);
                        ConnectEventChanged(ev);
                    }
                }
                else if (cloudCommand.command == "MergeMesh")
                {
                    if (ConnectEventChanged != null)
                    {
                        OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cloudCommand, OblaLioWebSocketClientData.EventType.MeshMerge);
                        ConnectEventChanged(ev);
                    }
                }
                else if (cloudCommand.command == "Move")
                {
                    if (ConnectEventChanged != null)
                    {
                        OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cloudCommand, OblaLioWebSocketClientData.EventType.SetMoveTool);
                        ConnectEventChanged(ev);
                    }
                }
                else if (cloudCommand.command == "Pull")
                {
                    if (ConnectEventChanged != null)
                    {
                        OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cloudCommand, OblaLioWebSocketClientData.EventType.SetPullTool);
                        ConnectEventChanged(ev);
                    }
                }
                else if (cloudCommand.command == "OpenFromLibrary")
                {
                    if (ConnectEventChanged != null)
                    {
                        OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cloudCommand, OblaLioWebSocketClientData.EventType.OpenFileFromLibrary);
                        ConnectEventChanged(ev);
                    }
                }
                else if(cloudCommand.command == "SetPOITool")
                { 
                    if(ConnectEventChanged != null)
                    {
                        OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cloudCommand, OblaLioWebSocketClientData.EventType.SetPOITool);
                        ConnectEventChanged(ev);
                    }
                }
            }
            // These tests run for every message whatever the sender, so this client's own
            // deletions and POI changes come back to it through the echo.
            if (cloudCommand.code == "T36")
            {
                OnDeleteSnapshot(cloudCommand);
            }
            else if (cloudCommand.command == "AddPOI")
            {
                if (ConnectEventChanged != null)
                {
                    OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cloudCommand, OblaLioWebSocketClientData.EventType.AddPOI);
                    ConnectEventChanged(ev);
                }
            }
            else if (cloudCommand.command == "RemovePOI")
            {
                if (ConnectEventChanged != null)
                {
                    OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cloudCommand, OblaLioWebSocketClientData.EventType.RemovePOI);
                    ConnectEventChanged(ev);
                }
            }
            else if (cloudCommand.command == "UpdatePOI")
            {
                if (ConnectEventChanged != null)
                {
                    OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cloudCommand, OblaLioWebSocketClientData.EventType.UpdatePOI);
                    ConnectEventChanged(ev);
                }
            }
            else if (cloudCommand.command == "ExpandPOI")
            {
                if (ConnectEventChanged != null)
                {
                    OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cloudCommand, OblaLioWebSocketClientData.EventType.ExpandPOI);
                    ConnectEventChanged(ev);
                }
            }
        }

        /// <summary>
        /// During a GetImages download, every binary message is treated as the next saved image.
        /// Otherwise the bytes are passed on as a SetSnapshot event.
        /// </summary>
        protected override void OnReceiveMessage(byte[] data)
        {
            if (downloadingSnapshots)
            {
                AddImage(data);
                return;
            }

            this.OnReceiveSnapshot(data);
        }
        public void OnHasLoaded(OblaLioCloudCommand command)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, command, OblaLioWebSocketClientData.EventType.HasLoaded);
                ConnectEventChanged(ev);
            }
        }

        /// <summary>
        /// Does nothing unless an evaluation handler is attached. The handler turns arg1 into the
        /// two selection lists, which are attached to the Measurement event.
        /// </summary>
        public void OnReceiveMeasurement(OblaLioCloudCommand command)
        {
            if (EvaluationEventChanged != null)
            {
                List<IEvaluation> primarySelection;
                List<IEvaluation> secondarySelection;

                EvaluationEventChanged((string)command.arg1, out primarySelection, out secondarySelection);

                if (ConnectEventChanged != null)
                {
                    OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, command, OblaLioWebSocketClientData.EventType.Measurement);
                    ev.primarySelection = primarySelection;
                    ev.secondarySelection = secondarySelection;
                    ConnectEventChanged(ev);
                }
            }
        }

        /// <summary>
        /// Counts one confirmation for a sent scene packet. It reports progress only for batches of
        /// more than one packet, and when the batch is fully confirmed it resets the counters and
        /// sends any waiting scene.
        /// </summary>
        public void OnReceivePongCommand(string payload)
        {
            confirmedSockets++;
            if (currentProgressBarTotal > 1 && ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, "", OblaLioWebSocketClientData.EventType.ProgressBar);
                ev.data1 = currentProgressBarTotal;
                ev.data2 = confirmedSockets;
                ConnectEventChanged(ev);
            }

            if (confirmedSockets == currentProgressBarTotal)
            {
                // Packets sent during the batch stay pending. For example, a batch of 3 with 1
                // small scene sent meanwhile leaves currentTotal at 4. After 3 confirmations it
                // drops to 1, and that becomes the next batch total.
                currentTotal -= confirmedSockets;
                currentProgressBarTotal = currentTotal;
                confirmedSockets = 0;
                currentlyUploading = false;
                if (backLog != null)
                {
                    // currentlyUploading is already false here, so a small waiting scene goes out
                    // as one packet, and a large one starts a new multi-packet upload.
                    this.BroadcastSceneUpdate(backLog);
                    backLog = null;
                }
            }
        }

        /// <summary>
        /// Parses comma-separated values from arg1 into a 4x4 matrix, row by row. Fewer than 16
        /// values leave the rest zero. More than 16, or a value XmlConvert cannot parse, throws
        /// inside the try, and the error is only traced with no event raised.
        /// </summary>
        public void OnReceiveCamera(OblaLioCloudCommand command)
        {
            try
            {
                char[] delimiter = new char[] { ',' };
                string[] splits = ((string)command.arg1).Split(delimiter);
                double[] proj = new double[16];
                for (int i = 0; i < splits.Length; i++)
                {
                    proj[i] = XmlConvert.ToDouble(splits[i]);
                }

                Matrix projectionMatrix = new Matrix(
                    proj[0], proj[1], proj[2], proj[3],
                    proj[4], proj[5], proj[6], proj[7],
                    proj[8], proj[9], proj[10], proj[11],
                    proj[12], proj[13], proj[14], proj[15]);

                if (ConnectEventChanged != null)
                {
                    OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, projectionMatrix, command);
                    ConnectEventChanged(ev);
                }

            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }

        public void OnReceiveRenderingMode(OblaLioCloudCommand command)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, command, OblaLioWebSocketClientData.EventType.RenderingMode);
                ConnectEventChanged(ev);
            }
        }

        /// <summary>
        /// The event is built from the selection string alone, with no command object attached.
        /// </summary>
        public void OnReceiveSelection(string selectionString)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, selectionString);
                ConnectEventChanged(ev);
            }
        }

        public void OnReceiveShow(OblaLioCloudCommand command)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, command, OblaLioWebSocketClientData.EventType.Show);
                ConnectEventChanged(ev);
            }
        }

        public void OnReceiveSCConnectTransformOption(OblaLioCloudCommand command)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, command, OblaLioWebSocketClientData.EventType.SCConnectTransformOption);
                ConnectEventChanged(ev);
            }
        }

        public void OnReceiveClickCommand(OblaLioCloudCommand command)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, command, OblaLioWebSocketClientData.EventType.ClickCommand);
                ConnectEventChanged(ev);
            }
        }

        public void OnReceiveDoubleClickCommand(OblaLioCloudCommand command)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, command, OblaLioWebSocketClientData.EventType.DoubleClickCommand);
                ConnectEventChanged(ev);
            }
        }

        public void OnReceiveTripleClickCommand(OblaLioCloudCommand command)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, command, OblaLioWebSocketClientData.EventType.TripleClickCommand);
                ConnectEventChanged(ev);
            }
        }

        /// <summary>
        /// Forwards the participant list text from a T17 command as a Participant event, the same
        /// type OnOpen uses for this user.
        /// </summary>
        public void OnReceiveParticipantChange(string partList)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, partList, OblaLioWebSocketClientData.EventType.Participant);
                ConnectEventChanged(ev);
            }
        }

        public void OnReceiveMouseDown(OblaLioCloudCommand cmd)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cmd, OblaLioWebSocketClientData.EventType.MouseDown);
                ConnectEventChanged(ev);
            }
        }

        public void OnReceiveMouseMove(OblaLioCloudCommand cmd)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cmd, OblaLioWebSocketClientData.EventType.MouseMove);
                ConnectEventChanged(ev);
            }
        }
        public void OnReceiveMouseUp(OblaLioCloudCommand cmd)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cmd, OblaLioWebSocketClientData.EventType.MouseUp);
                ConnectEventChanged(ev);
            }
        }
        public void OnReceiveMouseLost(OblaLioCloudCommand cloudCommand)
        {
        }

        public void OnReceiveClearMarkUp(OblaLioCloudCommand cmd)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cmd, OblaLioWebSocketClientData.EventType.ClearMarkup);
                ConnectEventChanged(ev);
            }
        }

        public void OnReceiveTextInputChanged(OblaLioCloudCommand cmd)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cmd, OblaLioWebSocketClientData.EventType.MarkupActiveTextChanged);
                ConnectEventChanged(ev);
            }
        }

        public void OnReceiveAddMarkupText(OblaLioCloudCommand cmd)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cmd, OblaLioWebSocketClientData.EventType.AddMarkupText);
                ConnectEventChanged(ev);
            }
        }

        public void OnReceiveSetSelectTool(OblaLioCloudCommand cmd)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cmd, OblaLioWebSocketClientData.EventType.SetSelectTool);
                ConnectEventChanged(ev);
            }
        }

        public void OnReceiveSetMarkupMeasureTool(OblaLioCloudCommand cmd)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cmd, OblaLioWebSocketClientData.EventType.SetMarkupMeasureTool);
                ConnectEventChanged(ev);
            }
        }

        public void OnReceiveSetMarkupPenTool(OblaLioCloudCommand cmd)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cmd, OblaLioWebSocketClientData.EventType.SetMarkupPenTool);
                ConnectEventChanged(ev);
            }
        }

        public void OnReceiveSetMarkupLineTool(OblaLioCloudCommand cmd)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cmd, OblaLioWebSocketClientData.EventType.SetMarkupLineTool);
                ConnectEventChanged(ev);
            }
        }

        public void OnReceiveSetMarkupTextTool(OblaLioCloudCommand cmd)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cmd, OblaLioWebSocketClientData.EventType.SetMarkupTextTool);
                ConnectEventChanged(ev);
            }
        }

        public void OnReceiveHostConnection(OblaLioCloudCommand message)
        {
        }
        public void OnReceiveGuestConnection(OblaLioCloudCommand message)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, message, OblaLioWebSocketClientData.EventType.GuestConnected);
                ConnectEventChanged(ev);
            }
        }
        /// <summary>
        /// The host leaving raises the same DisconnectEvent type that Stop and CompeleteSave use.
        /// </summary>
        public void OnReceiveHostDisconnected(OblaLioCloudCommand cmd)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cmd, OblaLioWebSocketClientData.EventType.DisconnectEvent);
                ConnectEventChanged(ev);
            }
        }
        public void OnReceiveGuestDisconnected(OblaLioCloudCommand cmd)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cmd, OblaLioWebSocketClientData.EventType.GuestDisconnected);
                ConnectEventChanged(ev);
            }
        }

        public void OnReceiveColorPick(OblaLioCloudCommand cmd)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cmd, OblaLioWebSocketClientData.EventType.ColorPick);
                ConnectEventChanged(ev);
            }
        }

        /// <summary>
        /// Forwards raw binary data, unchanged, as a SetSnapshot event.
        /// </summary>
        public void OnReceiveSnapshot(byte[] snapshot)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, OblaLioWebSocketClientData.EventType.SetSnapshot, snapshot);
                ConnectEventChanged(ev);
            }
        }

        /// <summary>
        /// Removes the first thumbnail whose id, Item2, equals arg1. The break is needed because
        /// changing the list and then continuing the foreach would throw.
        /// </summary>
        public void OnDeleteSnapshot(OblaLioCloudCommand command)
        {
            foreach (Tuple<System.Drawing.Image, string, string> tup in SnapShotThumbnails)
            {
                if (tup.Item2 == (string)command.arg1)
                {
                    snapShotThumbnails.Remove(tup);
                    break;
                }
            }
        }

        /// <summary>
        /// Decodes arg1 from Base64 into an image and stores it as a thumbnail with arg3 as its id
        /// and arg4 as its text. Invalid Base64 throws out of this method.
        /// </summary>
        public void OnReceiveSnapshot(OblaLioCloudCommand command)
        {
            System.Drawing.Image snapshot = null;

            byte[] bytes = Convert.FromBase64String((string)command.arg1);

            using (var ms = new MemoryStream(bytes, 0, bytes.Length))
            {
                ms.Write(bytes, 0, bytes.Length);
                snapshot = System.Drawing.Image.FromStream(ms, true);
            }

            if (snapshot != null)
            {
                snapShotThumbnails.Add(new Tuple<System.Drawing.Image, string, string>(snapshot, (string)command.arg3, (string)command.arg4));
            }
        }

        /// <summary>
        /// Forwards the clip command unchanged as a SetClip event.
        /// </summary>
        public void OnReceiveSetClip(OblaLioCloudCommand cmd)
        {
            if (ConnectEventChanged != null)
            {
                OblaLioWebSocketClientData ev = new OblaLioWebSocketClientData(this, cmd, OblaLioWebSocketClientData.EventType.SetClip);
                ConnectEventChanged(ev);
            }
        }
        #endregion
    }
}
