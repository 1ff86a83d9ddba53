using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using DevComponents.DotNetBar;
using Microsoft.Win32;
using OblaLio.Collections;
using OblaLio.Controls;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.AddIns
{
    /// <summary>
    /// Manages add-ins.
    /// </summary>
    internal class AddInManager
    {
        #region Constructors

        private AddInManager()
        {
            this.APICommandInfos = new Dictionary<int, ICollection<UserInterface.APICommandInfo>>();
        }

        #endregion


        /// <summary>
        /// Gets the singleton instance of the add-in manager.
        /// </summary>
        /// <value>The singleton instance of the add-in manager.</value>
        public static AddInManager Instance
        {
            [DebuggerStepThrough]
            get { return Singleton<AddInManager>.Instance; }
        }

        #region Public Methods

        /// <summary>
        /// Returns the add-in object for the first entry in the manifest of the specified type.
        /// </summary>
        /// <param name="typeName">
        /// The full name of the add-in type.
        /// </param>
        /// <returns>The add-in object.</returns>
        public object GetAddIn(string typeName)
        {
            foreach (AddIn addIn in this.addInKeyToAddIn.Values)
            {
                if (addIn.TypeName == typeName)
                {
                    return addIn.AddInObject;
                }
            }
            return null;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Gets the add-ins.
        /// </summary>
        /// <value>The add-ins.</value>
        public ICollection<AddIn> AddIns
        {
            get { return CompoundCollection<AddIn>.Create(this.addInKeyToAddIn.Values, this.problemAddIns); }
        }

        /// <summary>
        /// The scripting command information of the add-ins per API version.
        /// </summary>
        public Dictionary<int, ICollection<UserInterface.APICommandInfo>> APICommandInfos { get; }

        /// <summary>
        /// Registers an add-in instance.
        /// </summary>
        /// <param name="addInObject">The add-in instance to register.</param>
        /// <param name="assemblyPath">The add-in assembly path.</param>
        /// <param name="typeName">The fully qualified add-in type name.</param>
        public void Register(object addInObject, string assemblyPath, string typeName)
        {
            AddIn addIn;
            string key = AddIn.GetKey(assemblyPath, typeName);
            if (!this.addInKeyToAddIn.TryGetValue(key, out addIn))
            {
                string assembly = Path.GetFileName(assemblyPath);
                addIn = new AddIn(string.Empty, "Banana", "Bananas are yellow!", assembly, assemblyPath, typeName, AddInHost.NewProcess, true, false, false, string.Empty);
                this.addInKeyToAddIn.Add(key, addIn);
            }

            ThreadHelper.StartBackgroundThread(new Task(
                delegate
                {
                    addIn.Register(addInObject);
                    addIn.InitializeUICommands();
                    InvokeHelper.BeginInvoke(new Task(delegate
                       {
                           addIn.InitializeRibbon();
                       }));
                }));
        }

        /// <summary>
        /// Loads add-ins.
        /// </summary>
        public void LoadAddIns()
        {
            try
            {
                if (!CommandLine.Instance.CommandLineAddInsOnly)
                {
                    //Create all of the installed add-ins.
                    this.CreateAddInsFromDirectory(AddInManager.ExecutableFolder, false);
                    this.CreateAddInsFromDirectory(AddInManager.ExecutableAddInsFolder, true);

                    using (RegistryKey addIns = ApplicationHelper.Instance.IsDisco ? 
                        Registry.LocalMachine.OpenSubKey(@"Software\Discovery\AddIns", false) : Registry.LocalMachine.OpenSubKey(@"Software\OblaLio\AddIns", false))
                    {
                        if (addIns != null)
                        {
                            foreach (string path in addIns.GetValueNames())
                            {
                                string expanded = RegistryHelper.ExpandPath(addIns, path);
                                if (expanded != null)
                                {
                                    if (File.Exists(expanded))
                                    {
                                        this.CreateAddIns(expanded);
                                        continue;
                                    }
                                    if (Directory.Exists(expanded))
                                    {
                                        this.CreateAddInsFromDirectory(expanded, false);
                                        continue;
                                    }
                                }
                                if (File.Exists(path))
                                {
                                    this.CreateAddIns(path);
                                }
                                else if (Directory.Exists(path))
                                {
                                    this.CreateAddInsFromDirectory(path, false);
                                }
                            }
                        }
                    }
                    //Create all of the centrally installed add-ins.
                    //This has to happen after the normal add-in directory creation because they will override an existing add-in dll.
                    if(ApplicationHelper.Instance.IsDisco)
                    {
                        this.CreateAddInsFromDirectory(AddInManager.DiscoAddInsFolder, true);
                    }
                    else
                    {
                        this.CreateAddInsFromDirectory(AddInManager.CentralAddInsFolder, true);
                    }

                    
                }
                //Create the ToolBox add-in.
                if (!String.IsNullOrEmpty(CommandLine.Instance.AddInManifestFileName))
                {
                    this.CreateAddIns(CommandLine.Instance.AddInManifestFileName);
                }

                //Initialize the created add-ins.
                this.InitializeAddIns();
            }
            catch (IOException exc)
            {
                Trace.WriteLine(exc);
            }
        }

        private static string ExecutableFolder
        {
            get
            {
                if(ApplicationHelper.Instance.IsDisco)
                {
                    return Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                }
                else
                {
                    return global::OblaLio.Application.ExecutableFolder;
                }
            }
        }

        private static string ExecutableAddInsFolder
        {
            get { return Path.Combine(AddInManager.ExecutableFolder, "AddIns"); }
        }

        private static string CentralAddInsFolder
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"OblaLio\AddIns");
            }
        }

        private static string DiscoAddInsFolder
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Discovery\AddIns");
            }
        }

        /// <summary>
        /// Creates the add-ins found in the specified directory.
        /// </summary>
        /// <param name="directory">The directory to search.</param>
        /// <param name="deep">True to search recursively for add-in files.</param>
        private void CreateAddInsFromDirectory(string directory, bool deep)
        {
            if (!Directory.Exists(directory))
            {
                return;
            }

            DirectoryInfo directoryInfo = new DirectoryInfo(directory);

            //If this is a deep search, options needs to be set to search all subdirectories
            SearchOption options = deep ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;

            //Ensure we include only files that actually exist.  NOTE: GetFiles has been spec'ed to only return files only, no directories
            //Get a list of files with XML extension.  Make it case insensitive.
            //String comparisions were not optomized for performance
            var lstFiles = directoryInfo.GetFiles("*.xml", options).Where(item => { return item.Extension.ToLower() == ".xml"; });
            
            foreach (FileInfo file in lstFiles)
            {
                this.CreateAddIns(file.FullName);
            }
        }

        /// <summary>
        /// Disconnects the add-ins.
        /// </summary>
        public void DisconnectAddIns()
        {
            foreach (AddIn addIn in this.AddIns)
            {
                if (addIn.IsEnabled && addIn.IsConnected)
                {
                    addIn.Disconnect();
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Creates the add-ins described in the specifed file.
        /// </summary>
        /// <param name="fileName">The file to load for add-in information.</param>
        private void CreateAddIns(string fileName)
        {
            try
            {
                foreach (XmlNode addInNode in GetAddInNodes(fileName))
                {
                    this.CreateAddIn(fileName, addInNode);
                }
            }
            catch (XmlException exc)
            {
                Trace.WriteLine(exc.ToString());
            }
            catch (FileNotFoundException exc)
            {
                Trace.WriteLine(exc.ToString());
            }
        }

        /// <summary>
        /// Creates the add-ins described in the specifed document.
        /// </summary>
        /// <param name="doc">The document to load for add-in information.</param>
        private void CreateAddIns(XmlDocument doc)
        {
            try
            {
                foreach (XmlNode addInNode in GetAddInNodes(doc))
                {
                    this.CreateAddIn(string.Empty, addInNode);
                }
            }
            catch (XmlException exc)
            {
                Trace.WriteLine(exc.ToString());
            }
            catch (FileNotFoundException exc)
            {
                Trace.WriteLine(exc.ToString());
            }
        }

        /// <summary>
        /// Creates an add-in for the given XML node.
        /// </summary>
        /// <param name="manifestPath">The path to the manifest that added the add-in.</param>
        /// <param name="node">The add-in node.</param>
        private void CreateAddIn(string manifestPath, XmlNode node)
        {
            string name = ReadAttribute(node, AttributeName.Name);
            string description = ReadAttribute(node, AttributeName.Description);
            string assembly = ReadAttribute(node, AttributeName.Assembly);
            string typeName = ReadAttribute(node, AttributeName.TypeName);

            if (License.Instance.IsELMEVIK && !IsValidELMEVIKAddIn(assembly, description))
            {
                return;
            }

            if (License.Instance.IsTorbeFen && !IsValidDSMAddIn(assembly, description))
            {
                return;
            }

            if (License.Instance.IsSYRIRA && !IsValidSYRIRAAddIn(assembly, description))
            {
                return;
            }


            string lastError = string.Empty;

            ValidateAttribute(manifestPath, AttributeName.Name, name, ref lastError);
            ValidateAttribute(manifestPath, AttributeName.Description, description, ref lastError);
            ValidateAttribute(manifestPath, AttributeName.Assembly, assembly, ref lastError);
            ValidateAttribute(manifestPath, AttributeName.TypeName, typeName, ref lastError);

            string assemblyPath = GetAssemblyPath(assembly, manifestPath);
            if (!File.Exists(assemblyPath))
            {
                lastError = string.Format("Add-in file '{0}' not found.", assembly);
                WriteStatusMessage(lastError);
                return;
            }

            string key = AddIn.GetKey(assemblyPath, typeName);
            if (!string.IsNullOrEmpty(key) && this.addInKeyToAddIn.ContainsKey(key))
            {
                if (string.IsNullOrEmpty(manifestPath))
                {
                    return;
                }
                
                //Skip the message if we are in a "Launcher" exe for Discovery and we are loading 
                //a second copy of the add-in because we also load an "OblaLio.exe" add-in for
                //the closed OblaLio.exe state.
                if (ApplicationHelper.Instance.IsDisco)
                {
                    return;
                }

                key = null;
                lastError = string.Format(Resources.AddInAlreadyLoaded, name, assembly);
                WriteStatusMessage(lastError);
            }

            string hostValue = ReadAttribute(node, AttributeName.Host);

            //Use the value from UserSettings if one exists.
            string enabledValue;
            if (key == null || !UserSettings.Default.AddIns.TryGetValue(key, out enabledValue))
            {
                enabledValue = null;
            }

            bool enabled;
            bool.TryParse(enabledValue ?? ReadAttribute(node, AttributeName.Enabled) ?? bool.TrueString, out enabled);

            //Update the UserSettings enabled value if we actually use the one read from the file.
            if (key != null)
            {
                UserSettings.Default.AddIns[key] = enabled.ToString();
            }

            bool isInternal;
            bool.TryParse(ReadAttribute(node, AttributeName.Internal) ?? bool.FalseString, out isInternal);

            bool allowEmbedded;
            bool.TryParse(ReadAttribute(node, AttributeName.AllowEmbedded) ?? bool.TrueString, out allowEmbedded);

            bool allowOnDemandLoad;
            bool.TryParse(ReadAttribute(node, AttributeName.AllowOnDemandLoad) ?? bool.FalseString, out allowOnDemandLoad);

            string enableKeyword = ReadAttribute(node, AttributeName.EnableKeyword);

            Trace.WriteLine("Loading add-in:");
            Trace.WriteLine("  name = " + (name ?? string.Empty));
            Trace.WriteLine("  description = " + (description ?? string.Empty));
            Trace.WriteLine("  assembly = " + (assembly ?? string.Empty));
            Trace.WriteLine("  typeName = " + (typeName ?? string.Empty));
            Trace.WriteLine("  host = " + (hostValue ?? string.Empty));
            Trace.WriteLine("  assemblyPath = " + assemblyPath);
            Trace.WriteLine("  enabled = " + enabled.ToString());
            Trace.WriteLine("  enableKeyword = " + enableKeyword);
            Trace.WriteLine("  allowOnDemandLoad = " + allowOnDemandLoad.ToString());
            Trace.WriteLine("  internal = " + isInternal.ToString());
            Trace.WriteLine("  allowEmbedded = " + allowEmbedded.ToString());
            Trace.WriteLine("  lastError = " + lastError);

            bool keywordEnabled = true;
            if (!string.IsNullOrEmpty(enableKeyword) && !ApplicationHelper.Instance.IsAIM)
            {
                keywordEnabled = StringHelper.Tokenize(CommandLine.Instance.EnabledAddIns, ',').Contains(enableKeyword);
            }

            if ((!ApplicationHelper.Instance.IsEmbedded || (ApplicationHelper.Instance.IsEmbedded & allowEmbedded)) && keywordEnabled)
            {
                AddIn addIn = new AddIn(manifestPath, name, description, Path.GetFileName(assembly), assemblyPath, typeName, GetHost(hostValue), enabled, isInternal, allowOnDemandLoad, lastError);
                if (string.IsNullOrEmpty(key))
                {
                    this.problemAddIns.Add(addIn);
                }
                else
                {
                    this.addInKeyToAddIn.Add(key, addIn);
                }
            }
        }

        private static void ValidateAttribute(string manifestPath, string name, string value, ref string lastError)
        {
            if (string.IsNullOrEmpty(value))
            {
                string manifestName = (string.IsNullOrEmpty(manifestPath)) ? "Journal File" : Path.GetFileName(manifestPath);
                lastError = string.Format(Resources.AddInManifestMissingRequiredAttribute, manifestName, name);
                WriteStatusMessage(lastError);
            }
        }

        /// <summary>
        /// Gets the full path of the assembly from the specified assembly path.
        /// </summary>
        /// <param name="assembly">A relative or full path to the assembly.</param>
        /// <param name="manifestPath">The path of the manifest relative to the assembly.</param>
        /// <returns>The fully specified assembly path.</returns>
        /// <remarks>Assemblies relative to the manifest file will be checked first, then the executable directory.</remarks>
        private static string GetAssemblyPath(string assembly, string manifestPath)
        {
            if (string.IsNullOrEmpty(assembly))
            {
                return string.Empty;
            }

            assembly = Environment.ExpandEnvironmentVariables(assembly);
            return AddInManager.DoGetAssemblyPath(assembly, manifestPath);
        }

        private static string DoGetAssemblyPath(string assembly, string manifestPath)
        {
            if (Path.IsPathRooted(assembly))
            {
                return assembly;
            }

            // Check the dll relative to the add-ins folder.
            if (string.IsNullOrEmpty(manifestPath))
            {
                //If an assembly path was specified, use it relative to the AddIns folder.
                if (!String.IsNullOrEmpty(Path.GetDirectoryName(assembly)))
                {
                    string assemblyPath = Path.Combine(AddInManager.ExecutableAddInsFolder, assembly);
                    if (File.Exists(assemblyPath))
                    {
                        return assemblyPath;
                    }

                    //Check the centrally installed AddIns folder.
                    assemblyPath = Path.Combine(AddInManager.CentralAddInsFolder, assembly);
                    if (File.Exists(assemblyPath))
                    {
                        return assemblyPath;
                    }
                }
            }
            else
            {
                //If the manifest path was specified, use it relative to this AddIn manifest.
                string assemblyPath = Path.Combine(Path.GetDirectoryName(manifestPath), assembly);
                if (File.Exists(assemblyPath))
                {
                    return assemblyPath;
                }
            }

            // Else check the DLL itself (relative to the executable)
            string filePath = Path.Combine(AddInManager.ExecutableFolder, Path.GetFileName(assembly));
            if (File.Exists(filePath))
            {
                return filePath;
            }

            //We could not find it.
            return string.Empty;
        }

        /// <summary>
        /// Checks to see whether the specified assembly belongs to a valid ELMEVIK add-in.
        /// </summary>
        /// <param name="assembly">Path to the 'valdano' add-in assembly file.</param>
        /// <param name="description">Description of the 'valdano' add-in.</param>
        /// <returns>True if valid, False otherwise.</returns>
        private static bool IsValidELMEVIKAddIn(string assembly, string description)
        {
            return IsValidOEMAddIn(assembly, description, "valdano");
        }

        /// <summary>
        /// Checks to see whether the specified assembly belongs to a valid TorbeFen add-in.
        /// </summary>
        /// <param name="assembly">Path to the 'dsmaddin' add-in assembly file.</param>
        /// <param name="description">Description of the 'dsmaddin' add-in .</param>
        /// <returns>True if valid, False otherwise.</returns>
        private static bool IsValidDSMAddIn(string assembly, string description)
        {
            return IsValidOEMAddIn(assembly, description, "dsmaddin");
        }

        /// <summary>
        /// Checks for SYRIRA specific add-ins that we want to prevent from
        /// loading, namely the Electronics Database.
        /// </summary>
        /// <param name="assembly">Path to the add-in assembly file.</param>
        /// <param name="description">Description of the add-in.</param>
        /// <returns>True if valid, False otherwise.</returns>
        private static bool IsValidSYRIRAAddIn(string assembly, string description)
        {
            if (License.Instance.IsSYRIRAFeatureEnabled(SYRIRAFeatures.PSExplorer))
            {
                // Skip loading the Electronics Database add-in.
                if (!string.IsNullOrEmpty(description) && description.ToLower().Contains("electronics") && description.ToLower().Contains("database"))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks to see whether the specified assembly belongs to a valid OEM add-in.
        /// </summary>
        /// <param name="assembly">Path to the 'oem' add-in assembly file.</param>
        /// <param name="description">Description of the 'oem' add-in.</param>
        /// <param name="oemNameMatch">Substring in the filename to check for 'oem'.</param>
        /// <returns>True if valid, False otherwise.</returns>
        private static bool IsValidOEMAddIn(string assembly, string description, string oemNameMatch)
        {
            if ((string.IsNullOrEmpty(description)) || (string.IsNullOrEmpty(assembly)))
            {
                return false;
            }

            string assemblyFileName = Path.GetFileNameWithoutExtension(assembly);
            if (string.IsNullOrEmpty(assemblyFileName))
            {
                return false;
            }

            //Turns out we now have two OEM users.
            if (assemblyFileName.ToLower(CultureInfo.InvariantCulture).Contains(oemNameMatch))
            {
                return true;
            }

            //If we get here, we couldn't verify that the assembly was from an OEM add-in.
            return false;
        }

        //SYCODE was separated out into their own DLLs that we 
        //will always load in lieu of our own copies.
        private static readonly string[] SycodeDLLs =
        {
            "3DMExport.dll",
            "3DMImport.dll",
            "3DSExport.dll",
            "3DSImport.dll",
            "DWGExport.dll",
            "DXFExport.dll",
            "OBJExport.dll",
            "OBJImport.dll",
            "SKPExport.dll",
            "SKPImport.dll",
            "STLImport.dll",
            "Print3D.dll",
            "DWGImport.dll",
            "DXFImport.dll"
        };

        private static bool IsSycodeAddIn(string assembly)
        {
            foreach (string dll in SycodeDLLs)
            {
                if (dll.EndsWith(assembly, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        private static AddInHost GetHost(string value)
        {
            if (value == null)
            {
                return AddInHost.SameAppDomain;
            }

            switch (value.ToLower())
            {
                case "sameappdomain":
                default:
                    return AddInHost.SameAppDomain;
                case "newappdomain":
                    return AddInHost.NewAppDomain;
                case "newprocess":
                    return AddInHost.NewProcess;
            }
        }

        /// <summary>
        /// Initializes the add-ins.
        /// </summary>
        private void InitializeAddIns()
        {
            AddInCustomObjectForwarder customObjectForwarder = new AddInCustomObjectForwarder();
            AddInImplicitCustomObjectForwarder implicitCustomObjectForwarder = new AddInImplicitCustomObjectForwarder();

            foreach (AddIn addIn in this.AddIns)
            {
                if (addIn.IsEnabled && string.IsNullOrEmpty(addIn.LastError))
                {
                    addIn.Initialize();
                    if (addIn.IsConnected)
                    {
                        customObjectForwarder.RegisterAddIn(addIn);
                        implicitCustomObjectForwarder.RegisterAddIn(addIn);
                    }
                }
            }

            // The custom object forwarders implement the custom objects, so their implementations need to be set after the
            // add-ins have been loaded and their Connect methods are run.
            CustomObject.Initialize(customObjectForwarder);
            ImplicitCustomObject.Initialize(implicitCustomObjectForwarder);
        }

        /// <summary>
        /// Called after the add-ins have been initialized.
        /// </summary>
        public void OnInitializedAddIns()
        {
            foreach (AddIn addIn in this.AddIns)
            {
                if (addIn.IsEnabled && addIn.IsConnected)
                {
                    addIn.OnInitialized();
                }
            }
        }

        /// <summary>
        /// Sets the Default tool for the client.
        /// </summary>
        /// <returns>True if default tool has been set by an add-in.</returns>
        public bool SetDefaultTool()
        {
            return (from addIn in AddIns where addIn.IsEnabled && addIn.IsConnected select addIn).Any(addIn => addIn.SetDefaultTool());
        }

        /// <summary>
        /// Initialize Ribbon Tab Items
        /// </summary>
        public void InitializeRibbon()
        {
            foreach (AddIn addIn in this.AddIns)
            {
                if (addIn.IsEnabled && addIn.IsConnected)
                {
                    addIn.InitializeRibbon();
                }
            }
        }

        /// <summary>
        /// Called to allow add-ins to initialize their custom UI.
        /// </summary>
        public List<XmlDocument> InitializeCustomUI()
        {
            List<XmlDocument> customUIDocs = new List<XmlDocument>();
            foreach (AddIn addIn in this.AddIns)
            {
                if (addIn.IsEnabled && addIn.IsConnected)
                {
                    customUIDocs.AddRange(addIn.InitializeCustomUI());
                }
            }
            return customUIDocs;
        }

        /// <summary>
        /// Called to allow add-ins to initialize their OverlayHelp
        /// </summary>
        /// <returns></returns>
        public List<string> InitializeOverlayHelp()
        {
            List<string> overlayHelp = new List<string>();
            foreach (AddIn addIn in this.AddIns)
            {
                string htmOverlayHelp = addIn.InitializeOverlayHelp();
                if (addIn.IsEnabled && addIn.IsConnected && !string.IsNullOrEmpty(htmOverlayHelp))
                {
                    overlayHelp.Add(htmOverlayHelp);
                }
            }
            return overlayHelp;
        }

        /// <summary>
        /// Called to allow add-ins to initialize their Resources TypeNames
        /// </summary>
        /// <returns></returns>
        public Dictionary<Assembly, string> InitializeResourcesTypeNames()
        {
            Dictionary<Assembly, string> resources = new Dictionary<Assembly, string>();
            foreach (AddIn addIn in AddIns)
            {
                KeyValuePair<Assembly, string> typeName = addIn.InitializeResourcesTypeName();
                if (addIn.IsEnabled && addIn.IsConnected && !string.IsNullOrEmpty(typeName.Value))
                {
                    resources[typeName.Key] = typeName.Value;
                }
            }
            return resources;
        }

        /// <summary>
        /// Called to allow add-ins to InitializeUICommands
        /// </summary>
        public void InitializeUICommands()
        {
            try
            {
                foreach (AddIn addIn in this.AddIns)
                {
                    if (addIn.IsEnabled && addIn.IsConnected)
                    {
                        addIn.InitializeUICommands();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }

        /// <summary>
        /// Scans all the XmlNodes in a file
        /// </summary>
        /// <param name="fileName">Full file path</param>
        /// <returns>XmlNodes</returns>
        private static IEnumerable<XmlNode> GetAddInNodes(string fileName)
        {
            try
            {
                string manifestText = File.ReadAllText(fileName);

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(manifestText);

                return GetAddInNodes(doc);
            }
            catch (XmlException exc)
            {
                Trace.WriteLine(exc.ToString());
                return EmptyCollection<XmlNode>.Default;
            }
            catch (FileNotFoundException exc)
            {
                Trace.WriteLine(exc.ToString());
                return EmptyCollection<XmlNode>.Default;
            }
            catch (Exception exc)
            {
                Trace.WriteLine(exc.ToString());
                return EmptyCollection<XmlNode>.Default;
            }
        }

        /// <summary>
        /// Scans all the XmlNodes in a file
        /// </summary>
        /// <param name="doc">XML Document</param>
        /// <returns>XmlNodes</returns>
        private static IEnumerable<XmlNode> GetAddInNodes(XmlDocument doc)
        {
            try
            {
                XmlNode documentElement = doc.DocumentElement;
                if (documentElement == null || documentElement.Name != "AddIns")
                {
                    return EmptyCollection<XmlNode>.Default;
                }

                List<XmlNode> addInNodes = new List<XmlNode>();
                foreach (XmlNode node in documentElement.ChildNodes)
                {
                    if (node.Name == "AddIn")
                    {
                        addInNodes.Add(node);
                    }
                }
                return addInNodes;
            }
            catch (XmlException exc)
            {
                Trace.WriteLine(exc.ToString());
                return EmptyCollection<XmlNode>.Default;
            }
            catch (FileNotFoundException exc)
            {
                Trace.WriteLine(exc.ToString());
                return EmptyCollection<XmlNode>.Default;
            }
        }

        /// <summary>
        /// Reads an attribute on a node by name
        /// </summary>
        /// <param name="node">Node to be read</param>
        /// <param name="attributeName">The attribute name</param>
        /// <returns>The attribute value</returns>
        private static string ReadAttribute(XmlNode node, string attributeName)
        {
            if (node.Attributes[attributeName] != null)
            {
                return node.Attributes[attributeName].Value;
            }
            return null;
        }

        /// <summary>
        /// Writes a string to the status bar and the trace log.
        /// </summary>
        /// <param name="message">The string to write.</param>
        private static void WriteStatusMessage(string message)
        {
            Session.Current.StatusQueue.ReportStatus(message, StatusMessageType.Information);

            Trace.WriteLine(message);
        }
        #endregion

        #region JournalCommand handling

        private JournalExecutableAction loadAddInJournalAction;
        private JournalExecutableAction disableAddInJournalAction;
        private static List<string> addinDescriptions = new List<string>();

        public static List<string> AddinDescriptions
        {
            get { return addinDescriptions; }
            set { addinDescriptions = value; }
        }

        public void RegisterJournalCommands()
        {
            if (loadAddInJournalAction == null)
            {
                loadAddInJournalAction = new JournalExecutableAction("LOAD_ADDIN_CMD", false);
                loadAddInJournalAction.Execute += loadAddInJournalAction_Execute;
                JournalManager.Instance.JournalActionManager.Add(loadAddInJournalAction);
            }

            if (disableAddInJournalAction == null)
            {
                disableAddInJournalAction = new JournalExecutableAction("DISABLE_ADDIN_CMD", false);
                disableAddInJournalAction.Execute += disableAddInJournalAction_Execute;
                JournalManager.Instance.JournalActionManager.Add(disableAddInJournalAction);
            }
        }

        public void RegisterScriptingCommands(ICollection<string> assemblies, string commandNamespace, string addInNamespce, int version)
        {
            if (version < ScriptHelper.MinApiVersion) return;
            if (version > ScriptHelper.MaxApiVersion) return;
            ICollection<UserInterface.APICommandInfo> commandInfos;
            if (!APICommandInfos.TryGetValue(version, out commandInfos))
            {
                commandInfos = APICommandInfos[version] = new List<UserInterface.APICommandInfo>();
            }
            commandInfos.Add(new UserInterface.APICommandInfo(assemblies, commandNamespace, addInNamespce));
        }

        private void loadAddInJournalAction_Execute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length < 1)
            {
                throw new ArgumentException(string.Format(Resources.NumberArgumentsException, 1, e.Parameters.Length));
            }

            string fileText = e.Parameters[0];
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(fileText);
            this.CreateAddIns(doc);
            this.InitializeAddIns();
            this.InitializeUICommands();
            this.InitializeRibbon();
            MainForm.Instance.UpdateRibbonTabItemHandlersForJournalLoadedAddIns();
        }

        public void LoadAddIn(string manifestPath)
        {
            CreateAddIns(manifestPath);
            InitializeAddIns();
            InitializeUICommands();
            if(!ApplicationHelper.Instance.IsDisco)
            {
                InitializeRibbon();
            }
        }

        private void disableAddInJournalAction_Execute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length < 2)
            {
                throw new ArgumentException(string.Format(Resources.NumberArgumentsException, 2, e.Parameters.Length));
            }
        }

        #endregion

        #region Fields and constants

        private readonly Dictionary<string, AddIn> addInKeyToAddIn = new Dictionary<string, AddIn>();
        private readonly List<AddIn> problemAddIns = new List<AddIn>();

        private static class AttributeName
        {
            public const string Name = "name";
            public const string Description = "description";
            public const string Assembly = "assembly";
            public const string TypeName = "typename";
            public const string Host = "host";
            public const string Enabled = "enabled";
            public const string Internal = "internal";
            public const string AllowEmbedded = "allowEmbedded";
            public const string EnableKeyword = "enableKeyword";
            public const string AllowOnDemandLoad = "allowOnDemandLoad";
        }

        #endregion
    }
}
