namespace OblaLio.UserInterface
{
    using Geometry;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Security.Principal;
    using System.Text;
    using System.Threading;
    using Microsoft.Win32;

    public class KeyShot
    {
        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        static extern bool IsIconic(IntPtr hWnd);
        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, ShowWindowCommands nCmdShow);
        enum ShowWindowCommands : int
        {
            Hide = 0,
            Normal = 1,
            ShowMinimized = 2,
            Maximize = 3,
            ShowMaximized = 3,
            ShowNoActivate = 4,
            Show = 5,
            Minimize = 6,
            ShowMinNoActive = 7,
            ShowNA = 8,
            Restore = 9,
            ShowDefault = 10,
            ForceMinimize = 11
        }

        // Must match in mgfclient/KeyShotWrapper.cpp
        const int oblaLioId = 327181448;

        int keyShotProcess;
        IntPtr sceneApi = IntPtr.Zero;
        int liveLinkPort = -1;

        // These values match or must match the ones in the MGFClient API.
        [Flags]
        public enum KeyShotFlags : uint
        {
            // Obj
            luxGEOMETRY = 0x00000001,
            luxLIGHT_OBJECT = 0x00000002,
            luxACCEL = 0x00000004,
            luxTRIANGLES = 0x00000008,
            luxINSTANCE = 0x00000010,
            luxCURVES = 0x00000020,
            luxNURBS = 0x00000040,
            luxCOMPOUND = 0x00000080,
            luxOBJ_CAUSTICS_TRACE = 0x00000100,
            luxOBJ_CAUSTICS_STORE = 0x00000200,
            luxOBJ_AMBIENT_TRACE = 0x00000400,
            luxOBJ_AMBIENT_STORE = 0x00000800,
            luxOBJ_INITIALIZED = 0x00001000,
            luxOBJ_OPAQUE = 0x00002000,
            luxOBJ_INVISIBLE = 0x00004000,
            luxOBJ_HIDDEN = 0x00004000,
            luxOBJ_DELETED = 0x00008000,
            luxOBJ_NOSHADOW = 0x00010000,
            luxOBJ_EMISSIVE = 0x00020000,
            luxOBJ_EMISSIVE_INIT = 0x00040000,
            luxOBJ_EMISSIVE_HIDDEN = 0x00080000,
            luxOBJ_TRANSFORM_IGNORE = 0x00100000,
            luxOBJ_COMPUTE_UVS = 0x00200000,
            luxOBJ_LOCAL = 0x00400000,
            luxOBJ_SUPPRESSED = 0x00800000,
            luxOBJ_HAS_NURBS = 0x01000000,

            // Group
            luxGROUP_NO_COLLAPSE = 0x00000001, // unused, same as obj luxGEOMETRY
            luxGROUP_EXPANDED = 0x00000002, // unused
            luxGROUP_MERGED_GROUP = 0x00000004, // unused
            luxGROUP_MERGED_PARTS = 0x00000008, // unused
            luxGROUP_HAS_ANIMATION = 0x00000010,
            luxGROUP_UPDATE_MODE = 0x00000020,
            luxGROUP_UPDATE_TRANSFORM_MODE = 0x00000040,
            luxGROUP_UPDATE_MERGE = 0x00000080,
            luxGROUP_LOCAL_TRANSFORM_TEXTURE = 0x00000100,
            luxGROUP_KEEP_EMPTY = 0x00000200,
            luxGROUP_REMOVE_UNUSED_OBJECTS = 0x00000400,
            luxGROUP_DELETED = 0x00000800,
            luxGROUP_SUPPRESSED = 0x00001000,
            luxGROUP_PROCESSED = 0x00002000,
            luxGROUP_HIDDEN = 0x00004000,
            luxGROUP_REMOVE_UNUSED_GROUPS = 0x00008000,
            luxGROUP_BODY = 0x00010000,
            luxGROUP_SCENE_SET = 0x00020000,

            // Camera
            luxCAMERA_ACTIVE = 0x00000002, // Same as obj luxLIGHT_OBJECT
        }

        const int MinSupportedKeyShotVersion = 6; // DO NOT CHANGE
        const int MaxSupportedKeyShotVersion = 9; // Set to max major version

        #region Registry

        const string LuxionKeyName = @"SOFTWARE\Luxion";
        static bool lookedForKeyShot = false;
        static bool keyShotFound = false;
        static double keyShotVersion;
        static string keyShotVersionString;
        static string keyShotBinaryPath;
        static string keyShotResourcesPath;
        static string keyShotMaterialsPath;
        static string keyShotTexturesPath;
        static string keyShotBipPath;

        public enum KeyShotMode { None, Open, Save, Create, Update }
        public KeyShotMode Mode { get; set; }

        public static KeyShot Create()
        {
            return new KeyShot();
        }

        private KeyShot()
        {
        }

        const int ksNoKeyShotVersion = -1;

        public static bool FindKeyShot()
        {
            if (lookedForKeyShot)
            {
                return keyShotFound;
            }
            lookedForKeyShot = true;
            try
            {
                using (var hklmLuxionKey = Registry.LocalMachine.OpenSubKey(LuxionKeyName))
                {
                    if (hklmLuxionKey == null)
                    {
                        return keyShotFound;
                    }
                    var global = (string)hklmLuxionKey.GetValue("KeyShotVersion");
                    if (string.IsNullOrEmpty(global))
                    {
                        return keyShotFound;
                    }
                    // We prefer to use the "global" version, if it's not too new. This is because each version of KeyShot
                    // prefers to run in "KeyShot" model when you double-click it, which we'd like to disable, but which
                    // is stored in the per-KeyShot version-specific registry keys.
                    // Note that if a newer version (greater than MajorVersion) is the "global" version then we prefer to
                    // not use it, because then all GFX would be automatically updated whenever the OblaLio license is
                    // updated.
                    var globalParts = global.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (globalParts.Length < 2)
                    {
                        return false;
                    }
                    if (!int.TryParse(globalParts.Last(), out var version))
                    {
                        return keyShotFound;
                    }
                    else if ((version <= MaxSupportedKeyShotVersion) || OblaLio.IncubatorOptions.UseNewestKeyShot || OblaLio.UserSettings.Default.BetaOptions)
                    {
                        keyShotFound = GetKeyShotInfo(hklmLuxionKey, global);
                    }
                    else if (version > MaxSupportedKeyShotVersion)
                    {
                        keyShotFound = FindAnySupportedKeyShot(hklmLuxionKey);
                    }
                    if (!keyShotFound)
                    {
                        keyShotFound = FindAnySupportedKeyShot(hklmLuxionKey);
                    }
                }
            }
            catch (Exception)
            {
                keyShotFound = false;
            }
            return keyShotFound;
        }

        static bool FindAnySupportedKeyShot(RegistryKey luxionKey)
        {
            var found = false;
            for (var version = MaxSupportedKeyShotVersion; version >= MinSupportedKeyShotVersion; version--)
            {
                var key = $"KeyShot {version}";
                using (var keyShotKey = luxionKey.OpenSubKey(key))
                {
                    if (keyShotKey == null)
                    {
                        continue;
                    }
                    if (GetKeyShotInfo(luxionKey, key))
                    {
                        found = true;
                        break;
                    }
                }
            }
            return found;
        }

        private static bool GetKeyShotInfo(RegistryKey hklmLuxionKey, string versionKeyName)
        {
            using (var keyShotKey = hklmLuxionKey.OpenSubKey(versionKeyName))
            {
                if (keyShotKey == null)
                {
                    return false;
                }
                var binaryPath = (string)keyShotKey.GetValue("BinName");
                if (string.IsNullOrEmpty(binaryPath) || !File.Exists(binaryPath))
                {
                    return false;
                }
                var version = (string)keyShotKey.GetValue("CurrentVersion");
                if (string.IsNullOrEmpty(version))
                {
                    return false;
                }
                var versionParts = version.Split(new[] { '.', ' ', ',' });
                if (versionParts.Length < 1)
                {
                    return false;
                }
                double versionValue = 0;
                if (!double.TryParse(versionParts[0], out versionValue))
                {
                    return false;
                }
                if (versionParts.Length > 1)
                {
                    if (!double.TryParse(versionParts[1], out var subVersion))
                    {
                        return false;
                    }
                    var divisors = new double[] { 1, 10, 100, 1000, 10000, 100000, 1000000, 10000000 };
                    versionValue += subVersion / divisors[versionParts[1].Length];
                    // Make sure it's supported
                    if (versionValue < MinSupportedKeyShotVersion)
                    {
                        return false;
                    }
                }
                var resourcesPath = (string)keyShotKey.GetValue("ResourceFolder");
                if (string.IsNullOrEmpty(resourcesPath))
                {
                    using var hkcuLuxionKey = Registry.CurrentUser.OpenSubKey(LuxionKeyName);
					if (hkcuLuxionKey == null)
						return false;
                    using var keyShotUserKey = hkcuLuxionKey.OpenSubKey(versionKeyName);
                    if (keyShotUserKey == null)
                        return false;
                    resourcesPath = (string)keyShotUserKey.GetValue("ResourceFolder");
                    if (string.IsNullOrEmpty(resourcesPath))
                        return false;
                }
                if (!Directory.Exists(resourcesPath))
                {
                    return false;
                }
                var texturesPath = Path.Combine(resourcesPath, "Textures");
                if (!Directory.Exists(texturesPath))
                {
                    return false;
                }
                var materialsPath = Path.Combine(resourcesPath, "Materials");
                if (!Directory.Exists(materialsPath))
                {
                    return false;
                }
                var bipPath = Path.Combine(resourcesPath, "Scenes");
                if (!Directory.Exists(bipPath))
                {
                    return false;
                }

                keyShotVersionString = version;
                keyShotBinaryPath = binaryPath;
                keyShotResourcesPath = AddBackslash(resourcesPath);
                keyShotTexturesPath = AddBackslash(texturesPath);
                keyShotMaterialsPath = AddBackslash(materialsPath);
                keyShotBipPath = AddBackslash(bipPath);
                keyShotVersion = versionValue;
                return true;
            }
        }

        private static string AddBackslash(string path)
        {
            if (!path.EndsWith($"{Path.DirectorySeparatorChar}"))
            {
                return path + Path.DirectorySeparatorChar;
            }
            return path;
        }

        public static string VersionString { get { FindKeyShot(); return keyShotVersionString; } }
        public static double Version { get { FindKeyShot(); return keyShotVersion; } }
        public static int MajorVersion { get { return (int)Version; } }

        public static bool KeyShotInstalled { get { return FindKeyShot(); } }
        public static string BinaryPath { get { FindKeyShot(); return keyShotBinaryPath; } }
        public static string ResourcePath { get { FindKeyShot(); return keyShotResourcesPath; } }
        public static string MaterialsPath { get { FindKeyShot(); return keyShotMaterialsPath; } }
        public static string TexturesPath { get { FindKeyShot(); return keyShotTexturesPath; } }
        public static string BipPath { get { FindKeyShot(); return keyShotBipPath; } }
        #endregion

        public bool Connect()
        {
            sceneApi = ksConnect(oblaLioId, liveLinkPort);
            return (sceneApi != IntPtr.Zero);
        }

        public bool Disconnect()
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false;
            }
            return ksDisconnect(sceneApi);
        }

        public bool StartNewKeyShot()
        {
            liveLinkPort = LaunchKeyShot(4, true);
            Mode = KeyShotMode.Create;
            if (liveLinkPort < 0)
            {
                liveLinkPort = -1;
            }
            return liveLinkPort > 0;
        }

        /// <summary>
        /// Launches KeyShot, optionally opening a file
        /// </summary>
        /// <returns>LiveLink port when waiting for KeyShot, 0 when not waiting, negative on failure</returns>
        private int LaunchKeyShot(int minVersion, bool waitForKeyShot = true, string filename = null)
        {
            // Get the key from the registry
            string registryKeyString = null;
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey(LuxionKeyName))
                {
                    registryKeyString = (string)key.GetValue("KeyShotVersion");
                }
            }
            catch(Exception)
            {
                return ksNoKeyShotVersion;
            }
            if (string.IsNullOrEmpty(registryKeyString))
            {
                return ksNoKeyShotVersion;
            }

            // Make sure the binary exists
            var keyShotBinary = BinaryPath;
            if (!File.Exists(keyShotBinary))
            {
                return ksNoKeyShotVersion;
            }

            if (keyShotBinary.Contains(" "))
            {
                keyShotBinary = $"\"{keyShotBinary}\"";
            }

            var runWorkbench = "0";
            var runFilament = "0";
            string highestEnabledTier;
            if (OblaLio.License.Instance.KeyShotPro)
            {
                highestEnabledTier = "14"; // Pro
            }
            else if (OblaLio.License.Instance.KeyShotHD)
            {
                highestEnabledTier = "10"; // HD
            }
            else
            {
                highestEnabledTier = "17"; // Viewer
            }
            if (OblaLio.License.Instance.KeyShotAnimation)
            {
                runWorkbench = "1";
            }
            if (OblaLio.License.Instance.KeyShotVR)
            {
                runFilament = "1";
            }

            var startInfo = new ProcessStartInfo(keyShotBinary)
            {
                UseShellExecute = false
            };
            if (startInfo.EnvironmentVariables.ContainsKey(LivelinkHighestEnabledTierVariable))
            {
                startInfo.EnvironmentVariables.Remove(LivelinkHighestEnabledTierVariable);
            }
            startInfo.EnvironmentVariables.Add(LivelinkHighestEnabledTierVariable, highestEnabledTier);
            if (startInfo.EnvironmentVariables.ContainsKey(LivelinkWorkbenchVariable))
            {
                startInfo.EnvironmentVariables.Remove(LivelinkWorkbenchVariable);
            }
            startInfo.EnvironmentVariables.Add(LivelinkWorkbenchVariable, runWorkbench);
            if (startInfo.EnvironmentVariables.ContainsKey(LivelinkFilamentVariable))
            {
                startInfo.EnvironmentVariables.Remove(LivelinkFilamentVariable);
            }
            startInfo.EnvironmentVariables.Add(LivelinkFilamentVariable, runFilament);

            var licenseServerPath = License.Instance.KeyshotLicensePath;
            if (licenseServerPath.Contains(" "))
            {
                licenseServerPath = $"\"{licenseServerPath}\"";
            }
            var args = $"-xlic {licenseServerPath}";
            string scriptFile = string.Empty;
            if (!string.IsNullOrEmpty(filename))
            {
                if (GetVersion() >= 7)
                {
                    filename = filename.Replace('\\', '/');
                    var script = new StringBuilder();
                    script.AppendLine("# -*- coding: utf-8 -*-");
                    script.AppendLine("# AUTHOR Melmedex, Inc.");
                    script.AppendLine("# VERSION 0.1.0");
                    script.AppendLine($"# Import file from OblaLio for KeyShot 7");
                    script.AppendLine($"opts = lux.getImportOptions()");
                    script.AppendLine($"opts[\"retain_materials\"] = True");
                    script.AppendLine($"opts[\"new_import\"] = True");
                    script.AppendLine($"lux.importFile(\"{filename}\", showOpts = False, opts = opts)");
                    do
                    {
                        var tmpPath = Path.GetTempFileName();
                        File.Delete(tmpPath);
                        var directory = Path.GetDirectoryName(tmpPath);
                        var fileName = Path.GetFileNameWithoutExtension(tmpPath) + "OblaLioKeyShotImport";
                        scriptFile = Path.ChangeExtension(Path.Combine(directory, fileName), "py");
                    }
                    while (File.Exists(scriptFile));
                    File.WriteAllText(scriptFile, script.ToString(), Encoding.UTF8);
                    args += $" -script \"{scriptFile}\"";
                }
                else
                {
                    if (filename.Contains(" "))
                    {
                        filename = $"\"{filename}\"";
                    }
                    args += $" {filename}";
                }
            }
            startInfo.Arguments = args;
            startInfo.WindowStyle = ProcessWindowStyle.Normal;
            KeyShotInstances currentKeyShots = null;
            KeyShotInstances afterKeyShots = null;
            if (waitForKeyShot)
            {
                currentKeyShots = GetRunningKeyShotList();
            }
            var currentKeyShotCount = currentKeyShots == null ? 0 : currentKeyShots.Count;
            using (new SetWaitCursor(false))
            {
                try
                {
                    using var process = Process.Start(startInfo);
                    if (process == null)
                    {
                        return ksNoKeyShotVersion;
                    }
                    keyShotProcess = process.Id;
                }
                catch (Exception)
                {
                    return ksNoKeyShotVersion;
                }
                if (waitForKeyShot)
                {
                    Thread.Sleep(3000);
                    var times = 180;
                    while (times-- > 0)
                    {
                        afterKeyShots = GetRunningKeyShotList();
                        if ((afterKeyShots != null) && (afterKeyShots.Count != currentKeyShotCount))
                        {
                            break;
                        }
                        Thread.Sleep(500);
                    }
                    if ((afterKeyShots == null) || (afterKeyShots.Count == currentKeyShotCount))
                    {
                        liveLinkPort = -1;
                        return liveLinkPort;
                    }
                    liveLinkPort = -1;
                    var keyShot = afterKeyShots.FirstOrDefault((KeyShotInstance i) => i.ProcessId == keyShotProcess);
                    if (keyShot == null)
                    {
                        return ksNoKeyShotVersion;
                    }
                    liveLinkPort = keyShot.LiveLinkPort;
                    NukeScriptFile(scriptFile);
                    return liveLinkPort;
                }
            }
            if (!string.IsNullOrEmpty(scriptFile))
            {
                try
                {
                    var launched = Process.GetProcessById(keyShotProcess);
                    launched.EnableRaisingEvents = true;
                    launched.Exited += (s, e) => { NukeScriptFile(scriptFile); launched.Dispose(); };
                }
                catch (Exception)
                {
                    NukeScriptFile(scriptFile);
                }
            }
            return 0;
        }

        static void NukeScriptFile(string scriptFile)
        {
#if DEBUG
#else
            if (!string.IsNullOrEmpty(scriptFile) && File.Exists(scriptFile))
            {
                var somethingDone = false;
                for (var attempt = 0; attempt < 20 && !somethingDone; attempt++)
                {
                    try
                    {
                        File.Delete(scriptFile);
                        somethingDone = true;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
#endif
        }

        public bool OpenKeyShot(string filename, bool bipOnly)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return false;
            }
            liveLinkPort = LaunchKeyShot(4, !bipOnly, filename);
            if (liveLinkPort > 0)
            {
                Connect();
                Disconnect();
            }
            Mode = KeyShotMode.Open;
            return liveLinkPort >= 0;
        }

        #region Commands
        public bool GetVersion(out int major, out int minor, out int build)
        {
            major = minor = build = 0;
            if (sceneApi == IntPtr.Zero)
            {
                return false;
            }
            return ksGetVersion(sceneApi, out major, out minor, out build);
        }

        public double GetVersion()
        {
            return keyShotVersion;
        }

        public bool IsRunning
        {
            get
            {
                try
                {
                    return !Process.GetProcessById(keyShotProcess).HasExited;
                }
                catch (ArgumentException) { return false; }
                catch (Exception) { return false; }
            }
        }

        public void BringToFront()
        {
            try
            {
                var keyShot = Process.GetProcessById(keyShotProcess);
                if (keyShot.MainWindowHandle != IntPtr.Zero)
                {
                    if (IsIconic(keyShot.MainWindowHandle))
                    {
                        ShowWindow(keyShot.MainWindowHandle, ShowWindowCommands.Restore);
                    }
                    SetForegroundWindow(keyShot.MainWindowHandle);
                }
            }
            catch (ArgumentException) { }
            catch (Exception) { }
        }

        /// <summary>
        /// Creates KeyShot scene file (ks)
        /// </summary>
        /// <param name="filename">Name of output ks file</param>
        /// <returns>True if processed, false if connection was unsuccessful</returns>
        public bool CreateSaveFile(string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return false; // no file name
            }
            sceneApi = ksSaveKeyShotFile(filename, MajorVersion);
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            Mode = KeyShotMode.Save;
            return true;
        }

        public bool CloseSaveFile()
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            if (!ksCloseFile(sceneApi))
            {
                return false;
            }
            sceneApi = IntPtr.Zero;
            Mode = KeyShotMode.None;
            return true;
        }

        public KeyShotInstances GetRunningKeyShotList()
        {
            var keyShotInstances = ksGetRunningKeyShotList();
            if (keyShotInstances == IntPtr.Zero)
            {
                return null;
            }

            var xml = Marshal.PtrToStringAnsi(keyShotInstances);
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }
            return KeyShotInstances.FromString(xml);
        }

        public KeyShotObjectList GetObjectList()
        {
            var objectList = ksGetObjectList(keyShotProcess);
            if (objectList == IntPtr.Zero)
            {
                return null;
            }

            var xml = Marshal.PtrToStringAnsi(objectList);
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }
            return KeyShotObjectList.FromString(xml);
        }

        public KeyShotMaterialDefinition GetMaterialDefinition(long materialId)
        {
            var materialDefinition = ksGetMaterialDefinition(keyShotProcess, materialId);
            if (materialDefinition == IntPtr.Zero)
            {
                return null;
            }

            var xml = Marshal.PtrToStringAnsi(materialDefinition);
            return KeyShotMaterialDefinition.FromString(xml);
        }

        /// <summary>
        /// Begin a group
        /// </summary>
        /// <param name="name">Group name</param>
        public bool BeginGroup(string name)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            ksBeginGroup(sceneApi, Utf16ToUtf8(name));
            return true;
        }

        /// <summary>
        /// End a group
        /// </summary>
        public bool EndGroup()
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            ksEndGroup(sceneApi);
            return true;
        }

        /// <summary>
        /// Begin a camera
        /// </summary>
        /// <param name="name">Camera name</param>
        public bool BeginCamera(string name)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            ksBeginCamera(sceneApi, name);
            return true;
        }

        /// <summary>
        /// End a camera
        /// </summary>
        public bool EndCamera()
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            ksEndCamera(sceneApi);
            return true;
        }

        /// <summary>
        /// Set the camera position
        /// </summary>
        /// <param name="position">Camera position</param>
        public bool SetCameraPosition(Point3D position)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            // This is intentional. KeyShot Y = OblaLio Z, KeyShot Z = OblaLio Y
            ksSetCameraPosition(sceneApi, (float)position.X, (float)position.Z, (float)position.Y);
            return true;
        }

        /// <summary>
        /// Set the camera direction
        /// </summary>
        /// <param name="direction">Camera direction</param>
        public bool SetCameraDirection(Direction direction)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            // This is intentional. KeyShot Y = OblaLio Z, KeyShot Z = OblaLio Y
            ksSetCameraDirection(sceneApi, (float)direction.X, (float)direction.Z, (float)direction.Y);
            return true;
        }

        /// <summary>
        /// Set the camera up direction
        /// </summary>
        /// <param name="up">Camera up direction</param>
        public bool SetCameraUp(Vector up)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            // This is intentional. KeyShot Y = OblaLio Z, KeyShot Z = OblaLio Y
            ksSetCameraUp(sceneApi, (float)up.X, (float)up.Z, (float)up.Y);
            return true;
        }

        public bool SetCameraFov(double fov)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            ksSetCameraFov(sceneApi, (float)fov);
            return true;
        }

        /// <summary>
        /// Set flags for current active object
        /// </summary>
        /// <param name="flags"></param>
        public bool SetFlags(KeyShotFlags flags)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            ksSetFlags(sceneApi, flags);
            return true;
        }

        /// <summary>
        /// Begin a parameter array
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool BeginArray(string name)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            return ksBeginArray(sceneApi, name);
        }

        /// <summary>
        /// End a parameter array
        /// </summary>
        public bool EndArray()
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            return ksEndArray(sceneApi);
        }

        /// <summary>
        /// Add an item to the array
        /// </summary>
        /// <param name="shader"></param>
        public bool AddShaderArrayItem(IntPtr shader)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            return ksSetShaderArrayParameter(sceneApi, shader);
        }

        /// <summary>
        /// Set a module string parameter
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="value"></param>
        public bool SetParameterString(string parameterName, string value)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            if (string.IsNullOrEmpty(parameterName))
            {
                return false; // Must have name
            }
            if (!ksSetParameterString(sceneApi, parameterName, value))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Set a module bool parameter
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="value"></param>
        public bool SetParameterBool(string parameterName, bool value)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            if (string.IsNullOrEmpty(parameterName))
            {
                return false; // Must have name
            }
            if (!ksSetParameterBool(sceneApi, parameterName, value))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Set a module int parameter
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="value"></param>
        public bool SetParameterInt(string parameterName, int value)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            if (string.IsNullOrEmpty(parameterName))
            {
                return false; // Must have name
            }
            if (!ksSetParameterInt(sceneApi, parameterName, value))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Set a module float parameter
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="value"></param>
        public bool SetParameterFloat(string parameterName, float value)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            if (string.IsNullOrEmpty(parameterName))
            {
                return false; // Must have name
            }
            if (!ksSetParameterFloat(sceneApi, parameterName, value))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Set a module double array parameter
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="doubleArray"></param>
        /// <param name="length"></param>
        public bool SetParameterDoubleArray(string parameterName, double[] doubleArray, int length)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            if (string.IsNullOrEmpty(parameterName))
            {
                return false; // Must have name
            }
            if (!ksSetParameterDoubleArray(sceneApi, parameterName, doubleArray, length))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Set a module 4-double array parameter
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="array4"></param>
        public bool SetParameterArray4(string parameterName, double[] array4)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            if (array4.Length != 4)
            {
                return false; // Must have 4 elements
            }
            if (string.IsNullOrEmpty(parameterName))
            {
                return false; // Must have name
            }
            if (!ksSetParameterFloat4(sceneApi, parameterName, array4))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Set a module 3-double array parameter
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="array3"></param>
        public bool SetParameterArray3(string parameterName, double[] array3)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            if (array3.Length != 3)
            {
                return false; // Must have 3 elements
            }
            if (string.IsNullOrEmpty(parameterName))
            {
                return false; // Must have name
            }
            if (!ksSetParameterFloat3(sceneApi, parameterName, array3))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Set a module vector array parameter
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="vectorArray"></param>
        public bool SetParameterVectorArray(string parameterName, float[] vectorArray)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            if (vectorArray.Length % 3 != 0)
            {
                return false; // Must have modulo 3 elements
            }
            if (string.IsNullOrEmpty(parameterName))
            {
                return false; // Must have name
            }
            if (!ksSetParameterVectorArray(sceneApi, parameterName, vectorArray, vectorArray.Length))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Set a module integer array parameter
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="intArray"></param>
        public bool SetParameterIntArray(string parameterName, int[] intArray)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            if (intArray.Length == 0)
            {
                return false;
            }
            if (string.IsNullOrEmpty(parameterName))
            {
                return false; // Must have name
            }
            if (!ksSetParameterIntArray(sceneApi, parameterName, intArray, intArray.Length))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Set a module float array parameter
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="floatArray"></param>
        public bool SetParameterFloatArray(string parameterName, float[] floatArray)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            if (floatArray.Length == 0)
            {
                return false;
            }
            if (string.IsNullOrEmpty(parameterName))
            {
                return false; // Must have name
            }
            if (!ksSetParameterFloatArray(sceneApi, parameterName, floatArray, floatArray.Length))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Set a module matrix
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="matrix"></param>
        public bool SetParameterMatrix(string parameterName, double[] matrix)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            if (matrix.Length != 16)
            {
                return false; // Must have 16 elements
            }
            if (string.IsNullOrEmpty(parameterName))
            {
                return false; // Must have name
            }
            if (!ksSetParameterMatrix(sceneApi, parameterName, matrix))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Set a module shader parameter
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="shader"></param>
        public bool SetParameterShader(string parameterName, IntPtr shader)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            if (string.IsNullOrEmpty(parameterName))
            {
                return false; // Must have name
            }
            if (!ksSetParameterShader(sceneApi, parameterName, shader))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Set a module color parameter
        /// </summary>
        /// <param name="parameterName"></param>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        public bool SetParameterColor(string parameterName, float red, float green, float blue)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            if (string.IsNullOrEmpty(parameterName))
            {
                return false; // Must have name
            }
            if (!ksSetParameterColor(sceneApi, parameterName, red, green, blue))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Begin a shader module
        /// </summary>
        /// <param name="moduleName"></param>
        public bool BeginModule(string moduleName)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            ksBeginModule(sceneApi, moduleName);
            return true;
        }

        /// <summary>
        /// End a module block
        /// </summary>
        public bool EndModule()
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            ksEndModule(sceneApi);
            return true;
        }

        /// <summary>
        /// Begin options (RAO file)
        /// </summary>
        public bool BeginOptions()
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            ksBeginOptions(sceneApi);
            return true;
        }

        /// <summary>
        /// End options declaration
        /// </summary>
        public bool EndOptions()
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            ksEndOptions(sceneApi);
            return true;
        }

        /// <summary>
        /// Begin image declaration
        /// </summary>
        public bool BeginImage()
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            ksBeginImage(sceneApi);
            return true;
        }

        /// <summary>
        /// End image declaration
        /// </summary>
        public bool EndImage()
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            ksEndImage(sceneApi);
            return true;
        }

        /// <summary>
        /// Begin a shader
        /// </summary>
        /// <param name="name"></param>
        /// <param name="shader"></param>
        public bool BeginShader(string name, string shader)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            if (string.IsNullOrEmpty(name))
            {
                ksBeginShader(sceneApi, null, shader);
            }
            else
            {
                ksBeginShader(sceneApi, name, shader);
            }
            return true;
        }

        /// <summary>
        /// End the shader
        /// </summary>
        public bool EndShader()
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            ksEndShader(sceneApi);
            return true;
        }

        public bool GetShader(out IntPtr shader)
        {
            shader = IntPtr.Zero;
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            shader = ksGetShader(sceneApi);
            return true;
        }

        public bool SetSubshader(string name, string shaderType, IntPtr shader)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            if (shader == IntPtr.Zero)
            {
                return false;
            }
            ksSetSubshader(sceneApi, name, shaderType, shader);
            return true;
        }

        /// <summary>
        /// Push the current shader
        /// </summary>
        public bool ShaderPush()
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            return ksShaderPush(sceneApi);
        }

        /// <summary>
        /// Pop the top shader
        /// </summary>
        public bool ShaderPop()
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            return ksShaderPop(sceneApi);
        }

        /// <summary>
        /// Begin an accelerated object
        /// </summary>
        /// <param name="accel"></param>
        public bool UseAccel(string accel)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            ksUseAccel(sceneApi, accel);
            return true;
        }

        /// <summary>
        /// End an accelerated object
        /// </summary>
        public bool EndAccel()
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            ksEndAccel(sceneApi);
            return true;
        }

        /// <summary>
        /// Begin an object
        /// </summary>
        /// <param name="name"></param>
        /// <param name="install"></param>
        public bool BeginObject(string name, bool install)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            ksBeginObject(sceneApi, Utf16ToUtf8(name), install);
            return true;
        }

        /// <summary>
        /// End an object
        /// </summary>
        public bool EndObject()
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            ksEndObject(sceneApi);
            return true;
        }

        /// <summary>
        /// Set a geometry object
        /// </summary>
        /// <param name="name"></param>
        public bool UseGeometry(string name)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            ksUseGeometry(sceneApi, name);
            return true;
        }

        /// <summary>
        /// End a geometry object
        /// </summary>
        public bool EndGeometry()
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            ksEndGeometry(sceneApi);
            return true;
        }

        /// <summary>
        /// Begin a material
        /// </summary>
        /// <param name="materialName"></param>
        /// <param name="install"></param>
        public bool BeginMaterial(string materialName, bool install)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            if (string.IsNullOrEmpty(materialName))
            {
                return false; // must have a material
            }
            ksBeginMaterial(sceneApi, materialName, install);
            return true;
        }

        /// <summary>
        /// End a material
        /// </summary>
        public bool EndMaterial()
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            ksEndMaterial(sceneApi);
            return true;
        }

        /// <summary>
        /// Set a material shader
        /// </summary>
        /// <param name="shader"></param>
        public bool SetMaterialShader(IntPtr shader)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            if (shader == IntPtr.Zero)
            {
                return false;
            }
            ksSetMaterialShader(sceneApi, shader);
            return true;
        }

        /// <summary>
        /// Use a library material
        /// </summary>
        /// <param name="materialName"></param>
        public bool UseMaterial(string materialName)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            if (string.IsNullOrEmpty(materialName))
            {
                return false; // must have a material name
            }
            ksUseMaterial(sceneApi, materialName);
            return true;
        }

        /// <summary>
        /// Use a full material definition
        /// </summary>
        /// <param name="materialBipString"></param>
        public bool UseFullMaterial(string materialBipString)
        {
            if (sceneApi == IntPtr.Zero)
            {
                return false; // no connection
            }
            if (Mode != KeyShotMode.Save)
            {
                return false; // must be in save mode
            }
            ksUseFullMaterial(sceneApi, materialBipString);
            return true;
        }
        #endregion

        private static string Utf16ToUtf8(string utf16String)
        {
            var unicodeBytes = Encoding.Unicode.GetBytes(utf16String);
            var utf8Bytes = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, unicodeBytes);
            return Encoding.Default.GetString(utf8Bytes);
        }

        #region Interop

        const string LivelinkHighestEnabledTierVariable = "LIVELINK_TIER_VARIABLE_PLACEHOLDER";
        const string LivelinkWorkbenchVariable = "LIVELINK_WORKBENCH_VARIABLE_PLACEHOLDER";
        const string LivelinkFilamentVariable = "LIVELINK_FILAMENT_VARIABLE_PLACEHOLDER";

        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr ksConnect(int applicationId, int port);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksDisconnect(IntPtr sceneApi);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksGetVersion(IntPtr sceneApi, out int major, out int minor, out int build);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int ksLaunchKeyShot(int minVersion, bool startNew);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int ksOpenKeyShotFile(
            [MarshalAs(UnmanagedType.BStr)] string filename,
            int minVersion);

        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr ksGetRunningKeyShotList();
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr ksGetObjectList(int queryPort);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr ksGetMaterialDefinition(int queryPort, long materialId);

        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr ksSaveKeyShotFile(string filename, int keyShotVersion = 4);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksCloseFile(IntPtr sceneApi);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksBeginCamera(IntPtr sceneApi, string name);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetCameraPosition(IntPtr sceneApi, float x, float y, float z);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetCameraDirection(IntPtr sceneApi, float x, float y, float z);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetCameraUp(IntPtr sceneApi, float x, float y, float z);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetCameraFov(IntPtr sceneApi, float f);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksEndCamera(IntPtr sceneApi);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksBeginGroup(IntPtr sceneApi, string name);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksEndGroup(IntPtr sceneApi);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetFlags(IntPtr sceneApi, [MarshalAs(UnmanagedType.U4)] KeyShotFlags flags);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksBeginArray(IntPtr sceneApi, string name);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksEndArray(IntPtr sceneApi);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetShaderArrayParameter(IntPtr sceneApi, IntPtr value);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetParameterString(IntPtr sceneApi, string parameterName, string value);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetParameterBool(IntPtr sceneApi, string parameterName, bool value);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetParameterInt(IntPtr sceneApi, string parameterName, int value);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetParameterFloat(IntPtr sceneApi, string parameterName, float value);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetParameterDoubleArray(IntPtr sceneApi, string parameterName, double[] doubleArray, int length);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetParameterFloat4(IntPtr sceneApi, string parameterName, double[] array4);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetParameterFloat3(IntPtr sceneApi, string parameterName, double[] array3);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetParameterVectorArray(IntPtr sceneApi, string parameterName, float[] vectorArray, int arrayLength);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetParameterIntArray(IntPtr sceneApi, string parameterName, int[] intArray, int arrayLength);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetParameterFloatArray(IntPtr sceneApi, string parameterName, float[] floatArray, int arrayLength);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetParameterMatrix(IntPtr sceneApi, string parameterName, double[] matrix);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetParameterShader(IntPtr sceneApi, string parameterName, IntPtr shader);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetParameterColor(IntPtr sceneApi, string parameterName, float red, float green, float blue);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksBeginModule(IntPtr sceneApi, string moduleName);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksEndModule(IntPtr sceneApi);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksBeginShader(IntPtr sceneApi, string name, string shader);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksEndShader(IntPtr sceneApi);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr ksGetShader(IntPtr sceneApi);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetSubshader(IntPtr sceneApi, string name, string shaderType, IntPtr shader);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksShaderPush(IntPtr sceneApi);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksShaderPop(IntPtr sceneApi);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksBeginOptions(IntPtr sceneApi);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksEndOptions(IntPtr sceneApi);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksBeginImage(IntPtr sceneApi);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksEndImage(IntPtr sceneApi);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksUseAccel(IntPtr sceneApi, string accel);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksEndAccel(IntPtr sceneApi);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksBeginObject(IntPtr sceneApi, string name, bool install);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksEndObject(IntPtr sceneApi);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksUseGeometry(IntPtr sceneApi, string name);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksEndGeometry(IntPtr sceneApi);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksBeginMaterial(IntPtr sceneApi, string materialName, bool install);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksEndMaterial(IntPtr sceneApi);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksSetMaterialShader(IntPtr sceneApi, IntPtr shader);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksUseMaterial(IntPtr sceneApi, string materialName);
        [DllImport("KeyShotWrapper.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ksUseFullMaterial(
            IntPtr sceneApi,
            string materialBip);

        #endregion
    }
}
