/*
 * Drives a plugin library loaded at runtime through reflection. LoadAssembly loads the DLL at
 * Constants.PluginPath and resolves each wrapper method once, by name, into a MethodInfo field. It
 * then builds one wrapper object from the static ServerURL and certificate file. The public
 * methods forward to that object with Invoke and return its integer codes, which the code treats
 * as success when 0. One static instance is shared: the Get overloads replace it, and Instance
 * creates it lazily once ServerURL is set. Each forwarding call wraps its work in Start/End to
 * keep IsBusy, and Login/Logout set IsLoggedIn from their codes.
 */
using System;
using System.Collections.Generic;
using System.Reflection; 

namespace MELMEDEX.CAD.Teamcenter
{
    public class Connection
    {
        /// <summary>
        /// The shared instance that Instance returns and that every Get overload replaces.
        /// </summary>
        private static Connection instance = null;
        private Assembly tcAssembly;
        private object tcObject;
        /// <summary>
        /// LoadAssembly reads this when it builds the wrapper object, so it must be set before the
        /// first read of Instance, or be passed through a Get overload.
        /// </summary>
        public static string ServerURL;
        public static string SSLCACertificateFile;
        /// <summary>
        /// These flags are static, so whichever instance is current shares them; each constructor
        /// that goes on to load resets both to false.
        /// </summary>
        private static bool isLoggedIn = false;
        private static bool isBusy = false;

        /// <summary>
        /// Each of these is resolved once, by name, in LoadAssembly; each public method below calls
        /// through one of them on tcObject.
        /// </summary>
        private System.Reflection.MethodInfo tcLogin;
        private System.Reflection.MethodInfo tcLogout;
        private System.Reflection.MethodInfo tcCheckIn;
        private System.Reflection.MethodInfo tcCheckInWithPreview;
        private System.Reflection.MethodInfo tcCheckInWithJTPreview;
        private System.Reflection.MethodInfo tcGetErrorMessage;
        private System.Reflection.MethodInfo tcGetDetailedErrorMessage;
        private System.Reflection.MethodInfo tcSetFolder;
        private System.Reflection.MethodInfo tcFindItem;
        private System.Reflection.MethodInfo tcFindRevision;
        private System.Reflection.MethodInfo tcFindItemRevision;
        private System.Reflection.MethodInfo tcFindItemRevisionByID;
        private System.Reflection.MethodInfo tcFindItemRevisionCreated;
        private System.Reflection.MethodInfo tcCreateRevision;
        private System.Reflection.MethodInfo tcCreateItemRevision;
        private System.Reflection.MethodInfo tcGetItemUID;
        private System.Reflection.MethodInfo tcGetRevisionUID;
        private System.Reflection.MethodInfo tcAddChildRevision;
        private System.Reflection.MethodInfo tcFindDataset;
        private System.Reflection.MethodInfo tcCreateDataset;
        private System.Reflection.MethodInfo tcCreateNamedReference;
        private System.Reflection.MethodInfo tcCreateBomViewRevision;
        private System.Reflection.MethodInfo tcDeleteBomViewRevision;
        private System.Reflection.MethodInfo tcClearRevisions;
        private System.Reflection.MethodInfo tcClearChildRevisions;
        private System.Reflection.MethodInfo tcClearDatasets;
        private System.Reflection.MethodInfo tcReleaseRevision;
        private System.Reflection.MethodInfo tcReleaseItem;
        private System.Reflection.MethodInfo tcReleaseDataset;

        public static Connection Instance
        {
            get
            {
                // Created lazily and only once ServerURL is non-empty, so until then Instance
                // returns null. An existing instance is returned even if ServerURL has changed
                // since it was built.
                if ((instance == null) && (!String.IsNullOrEmpty(ServerURL)))
                {
                    instance = new Connection();
                }
                return instance;
            }
        }

        private Connection()
        {
            // With an empty ServerURL the constructor returns before loading anything, so
            // tcAssembly and tcObject stay null.
            if (String.IsNullOrEmpty(ServerURL))
                return;

            isLoggedIn = false;
            isBusy = false;
            LoadAssembly();
        }
        private Connection(string TCServerURL, string TCSSLCACertificateFile)
        {
            if (String.IsNullOrEmpty(TCServerURL))
                return;

            // The statics are written before LoadAssembly because the wrapper constructor receives
            // ServerURL and SSLCACertificateFile from these fields, not from the parameters.
            ServerURL = TCServerURL;
            SSLCACertificateFile = TCSSLCACertificateFile;
            isLoggedIn = false;
            isBusy = false;
            LoadAssembly();
        }
        private void LoadAssembly()
        {
            // The assembly and the wrapper object are created only when this instance does not
            // hold them yet.
            if (tcAssembly == null)
            {
                Utilities.ProxyDomain loaderProxy = new Utilities.ProxyDomain();
                tcAssembly = loaderProxy.GetAssembly(Utilities.Constants.PluginPath);
            }

            if (tcObject == null)
            {
                // The type is found by its full name. GetMethod(string) returns null for a name
                // the type lacks and throws AmbiguousMatchException when the name is overloaded.
                Type tcType = tcAssembly.GetType("Teamcenter.MELMEDEX.WBPlugInTCWrapper");

                tcLogin = tcType.GetMethod("Login");
                tcCheckIn = tcType.GetMethod("CheckIn");
                tcCheckInWithPreview = tcType.GetMethod("CheckInWithPreview");
                tcCheckInWithJTPreview = tcType.GetMethod("CheckInWithJTPreview");
                tcLogout = tcType.GetMethod("Logout");

                tcGetErrorMessage = tcType.GetMethod("GetErrorMessage");
                tcGetDetailedErrorMessage = tcType.GetMethod("GetDetailedErrorMessage");
                tcSetFolder = tcType.GetMethod("SetFolder");
                tcFindItem = tcType.GetMethod("FindItem");
                tcFindRevision = tcType.GetMethod("FindRevision");
                tcFindItemRevision = tcType.GetMethod("FindItemRevision");
                tcFindItemRevisionByID = tcType.GetMethod("FindItemRevisionByID");
                tcFindItemRevisionCreated = tcType.GetMethod("FindItemRevisionCreated");
                tcCreateRevision = tcType.GetMethod("CreateRevision");
                tcCreateItemRevision = tcType.GetMethod("CreateItemRevision");
                tcGetItemUID = tcType.GetMethod("GetItemUID");
                tcGetRevisionUID = tcType.GetMethod("GetRevisionUID");

                tcAddChildRevision = tcType.GetMethod("AddChildRevision");
                tcFindDataset = tcType.GetMethod("FindDataset");
                tcCreateDataset = tcType.GetMethod("CreateDataset");
                tcCreateNamedReference = tcType.GetMethod("CreateNamedReference");
                tcCreateBomViewRevision = tcType.GetMethod("CreateBomViewRevision");
                tcDeleteBomViewRevision = tcType.GetMethod("DeleteBomViewRevision");
                tcClearRevisions = tcType.GetMethod("ClearRevisions");
                tcClearChildRevisions = tcType.GetMethod("ClearChildRevisions");
                tcClearDatasets = tcType.GetMethod("ClearDatasets");
                tcReleaseItem = tcType.GetMethod("ReleaseItem");
                tcReleaseRevision = tcType.GetMethod("ReleaseRevision");
                tcReleaseDataset = tcType.GetMethod("ReleaseDataset");

                // The wrapper is built with a two-argument constructor taking the server URL and
                // the certificate file; every later Invoke targets this object.
                tcObject = Activator.CreateInstance(tcType, new Object[] { ServerURL, SSLCACertificateFile });
            }
        }
        /// <summary>
        /// Checks only the static ServerURL, so it gives the same answer for every instance.
        /// </summary>
        public bool IsValid()
        {
            return !String.IsNullOrEmpty(ServerURL);
        }

        public static Connection Get(Configuration.Server tcServer, string certificateFile)
        {
            // The URL is read before the server's Start hook runs; the new connection then
            // replaces any previous shared instance.
            string url = tcServer.URL;
            tcServer.Start();
            instance = new Connection(url, certificateFile);

            return instance;
        }
        public static Connection Get(Configuration.Installation installInfo, string serverURL, string certificateFile)
        {
            // Returns null when there is no installation, or when FindServer finds no server for
            // serverURL.
            if (null == installInfo)
            {
                return null;
            }
            Configuration.Server server = null;
            if (null == server)
            {
                server = installInfo.FindServer(serverURL);
            }

            if (null == server)
            {
                return null;
            }
            string url = server.URL;
            server.Start();
            instance = new Connection(url, certificateFile);
            return instance;
        }

        public static Connection Get(string installDir, string serverURL, string certificateFile)
        {
            // The install directory is assigned before Installation.Instance is read.
            Configuration.Installation.InstallDirectory = installDir;
            return Connection.Get(Configuration.Installation.Instance, serverURL, certificateFile);
        }
         
        public static Connection Get(string serverURL, string certificateFile)
        {
            // Replaces the shared instance unconditionally; with an empty URL the new instance has
            // no wrapper loaded.
            instance = new Connection(serverURL, certificateFile);

            return instance;
        }

        public static bool IsLoggedIn
        {
            get
            {
                // Both properties report false while no instance exists, whatever the static flags
                // hold.
                return ((instance != null) && (isLoggedIn));
            }
        }

        public static bool IsBusy
        {
            get
            {
                return ((instance != null) && (isBusy));
            }
        }

        /// <summary>
        /// The flag is not counted: a nested call's End clears it while an outer operation is still
        /// running. That is why CheckIn(List) calls Start again after each nested CheckIn.
        /// </summary>
        private void Start()
        {
            isBusy = true;
        }

        private void End()
        {
            isBusy = false;
        }

        public int Login(DataStructure.User user)
        {
            return Login(user.UserName, user.Password, user.Group, user.Role, user.Locale, user.Discriminator);
        }
        /// <summary>
        /// A return code of 0 sets the logged-in flag and any other code clears it; the code itself
        /// is returned unchanged.
        /// </summary>
        public int Login(string UserName, string Password, string Group, string Role, string Locale, string Discriminator)
        {
            Start();
            int rc = (int)tcLogin.Invoke(tcObject, new Object[] { UserName, Password, Group, Role, Locale, Discriminator });
            if (rc == 0)
            {
                isLoggedIn = true;
            }
            else
            {
                isLoggedIn = false;
            }
            End();
            return rc;
        }

        public int Logout()
        {
            Start();
            // A successful logout (0) clears the flag; any failure code leaves the user counted as
            // logged in.
            int rc = (int)tcLogout.Invoke(tcObject, new Object[] { });

            if (rc == 0)
            {
                isLoggedIn = false;
            }
            else
            {
                isLoggedIn = true;
            }
            End();
            return rc;
        }

        public int FindItem(string name)
        {
            Start();
            int rc = (int)tcFindItem.Invoke(tcObject, new Object[] { name });
            End();
            return rc;
        }
        public int FindRevision(string name)
        {
            Start();
            int rc = (int)tcFindRevision.Invoke(tcObject, new Object[] { name });
            End();
            return rc;
        }

        /// <summary>
        /// The revision is looked up only when the item was found, and the first nonzero code is
        /// returned. Example: if the item is missing, FindItem's code comes back and FindRevision
        /// never runs.
        /// </summary>
        public int FindItemAndRevision(string name, string revision)
        {
            Start();
            int rc = 0;
            rc = (int)tcFindItem.Invoke(tcObject, new Object[] { name });
            if (rc == 0)
            {
                rc = (int)tcFindRevision.Invoke(tcObject, new Object[] { revision });
            }
            End();
            return rc;
        }

        public int FindRevisionCreated(string uid)
        {
            Start();
            int rc = (int)tcFindItemRevisionCreated.Invoke(tcObject, new Object[] { uid });
            End();
            return rc;
        }

        public int AddChildRevision()
        {
            Start();
            int rc = (int)tcAddChildRevision.Invoke(tcObject, new Object[] { });
            End();
            return rc;
        }
        public int CreateBomViewRevision()
        {
            Start();
            int rc = (int)tcCreateBomViewRevision.Invoke(tcObject, new Object[] { });
            End();
            return rc;
        }
        public int DeleteBomViewRevision()
        {
            Start();
            int rc = (int)tcDeleteBomViewRevision.Invoke(tcObject, new Object[] { });
            End();
            return rc;
        }
        public int ClearChildRevisions()
        {
            Start();
            int rc = (int)tcClearChildRevisions.Invoke(tcObject, new Object[] { });
            End();
            return rc;
        }

        /// <summary>
        /// Finds or creates the item and its revision and records their UIDs on the item passed in.
        /// It then creates every dataset and its named references, stopping at the first nonzero
        /// code.
        /// </summary>
        public int CheckIn(DataStructure.Item item)
        {
            Start();
            int rc = 0;

            rc = (int)tcFindItem.Invoke(tcObject, new Object[] { item.Name });
            // Three cases. Item and revision both found: rc is 0 and nothing is created. Item
            // found but revision missing: the revision is created. Item missing: rc stays nonzero
            // and the block below creates item and revision together.
            if (rc == 0)
            {
                rc = (int)tcFindRevision.Invoke(tcObject, new Object[] { item.Revision.Name });
                if (rc != 0)
                {
                    rc = (int)tcCreateRevision.Invoke(tcObject, new Object[] { item.Revision.Name, item.Revision.Description });
                    if (rc != 0)
                    {
                        End();
                        return rc;
                    }
                }
            }

            // rc is still nonzero here only when FindItem failed; a failed revision lookup
            // followed by a successful CreateRevision leaves rc at 0.
            if (rc != 0)
            {
                rc = (int)tcCreateItemRevision.Invoke(tcObject, new Object[] { item.Name, item.Revision.Name, item.Description });
                if (rc != 0)
                {
                    End();
                    return rc;
                }
            }
            // The UID getters take no arguments, so they read whatever the wrapper holds after the
            // find/create calls above. The item object is updated in place.
            item.UID = (string)tcGetItemUID.Invoke(tcObject, new Object[] { });
            item.Revision.UID = (string)tcGetRevisionUID.Invoke(tcObject, new Object[] { });

            // Each dataset is created before its named references, which also take no dataset
            // argument. With no datasets, rc stays 0.
            foreach (DataStructure.Dataset dataset in item.Revision.Datasets)
            {
                rc = (int)tcCreateDataset.Invoke(tcObject, new Object[] { dataset.Name, dataset.Description, dataset.Type, dataset.ToolUsed });
                if (rc != 0)
                {
                    End();
                    return rc;
                }
                foreach (DataStructure.NamedReference namedRef in dataset.NamedReferences)
                {
                    rc = (int)tcCreateNamedReference.Invoke(tcObject, new Object[] { namedRef.FileName, namedRef.FullPath, namedRef.Type, namedRef.IsText, namedRef.AllowReplace });
                    if (rc != 0)
                    {
                        End();
                        return rc;
                    }
                }
            }

            End();
            return rc;
        }

        /// <summary>
        /// Checks in a whole structure: each non-root item is checked in and attached as a child,
        /// then the root is checked in. Next a BOM view revision is created and the dataset and
        /// child lists are cleared, and finally the dataset and revision are released. Example [A,
        /// R(root), B]: A, AddChild, B, AddChild, R, CreateBomViewRevision, ClearDatasets,
        /// ClearChildRevisions, ReleaseDataset, ReleaseRevision.
        /// </summary>
        public int CheckIn(List<DataStructure.Item> items)
        {
            Start();
            int rc = 0;

            DataStructure.Item root = null;
            foreach (DataStructure.Item item in items)
            {
                // The root is held back so it is checked in after its children; if several items
                // are flagged IsRoot, only the last one is kept.
                if (item.IsRoot)
                {
                    root = item;
                    continue;
                }

                rc = CheckIn(item);
                // The nested CheckIn ended with End(), so Start() sets the busy flag again for the
                // rest of this batch.
                Start();

                if (rc != 0)
                {
                    End();
                    return rc;
                }

                rc = (int)tcAddChildRevision.Invoke(tcObject, new Object[] { });
                if (rc != 0)
                {
                    End();
                    return rc;
                }
            }

            if (root != null)
            {
                rc = CheckIn(root);
                Start();
                if (rc != 0)
                {
                    End();
                    return rc;
                }
            }

            // An empty list skips the BOM and clear steps but still reaches the two release calls.
            if (items.Count > 0)
            {
                rc = (int)tcCreateBomViewRevision.Invoke(tcObject, new Object[] { });
                if (rc != 0)
                {
                    End();
                    return rc;
                }
                rc = (int)tcClearDatasets.Invoke(tcObject, new Object[] { });
                if (rc != 0)
                {
                    End();
                    return rc;
                }
                rc = (int)tcClearChildRevisions.Invoke(tcObject, new Object[] { });
                if (rc != 0)
                {
                    End();
                    return rc;
                }
            }

            rc = (int)tcReleaseDataset.Invoke(tcObject, new Object[] { });
            if (rc != 0)
            {
                End();
                return rc;
            }

            // The release-revision code becomes the final result.
            rc = (int)tcReleaseRevision.Invoke(tcObject, new Object[] { });

            End();
            return rc;
        }

        /// <summary>
        /// The three lists are parallel: entry i of namedRefs and namedPreviewRefs belongs to
        /// datasets[i], so each must hold at least datasets.Count entries or indexing throws. The
        /// loop stops at the first nonzero code and returns it.
        /// </summary>
        public int CheckInWithPreview(DataStructure.Item item, List<DataStructure.Dataset> datasets, List<DataStructure.NamedReference> namedRefs, List<DataStructure.NamedReference> namedPreviewRefs, bool revOption)
        {
            Start();
            int rc = 0;

            for (int i = 0; i < datasets.Count; i++)
            {
                DataStructure.Dataset ds = datasets[i];
                DataStructure.NamedReference namedRef = namedRefs[i];
                DataStructure.NamedReference namedPreviewRef = namedPreviewRefs[i];
                rc = this.CheckInWithPreview(item.Name, item.UID, item.Revision.Name, item.Revision.UID, ds.Name, ds.Description, ds.Type, ds.ToolUsed, revOption, namedRef.Type, namedRef.FileName, namedRef.Directory, namedRef.IsText, namedRef.AllowReplace, namedPreviewRef.Type, namedPreviewRef.FileName, namedPreviewRef.Directory, namedPreviewRef.IsText, namedPreviewRef.AllowReplace);

                // The per-dataset call has already cleared the busy flag; the End below runs on
                // both success and failure.
                if (rc != 0) break;

            }


            End();
            return rc;
        }
        public int CheckIn(DataStructure.Item item, List<DataStructure.Dataset> datasets, List<DataStructure.NamedReference> namedRefs, bool revOption)
        {
            Start();
            int rc = 0;

            for (int i = 0; i < datasets.Count; i++)
            {
                DataStructure.Dataset ds = datasets[i];
                DataStructure.NamedReference namedRef = namedRefs[i];
                rc = this.CheckIn(item.Name, item.UID, item.Revision.Name, item.Revision.UID, ds.Name, ds.Description, ds.Type, ds.ToolUsed, revOption, namedRef.Type, namedRef.FileName, namedRef.Directory, namedRef.IsText, namedRef.AllowReplace);

                // This early return skips End, but the per-dataset call has just run End, so
                // IsBusy is already false.
                if (rc != 0) return rc;
            }

            End();
            return rc;
        }


        /// <summary>
        /// There is no Start/End here, because the overload it calls sets and clears the busy flag.
        /// The named reference's Directory is passed, not its FullPath.
        /// </summary>
        public int CheckIn(DataStructure.Item item, DataStructure.Dataset dataset, bool revOption, DataStructure.NamedReference namedRef)
        {
            return this.CheckIn(item.Name, item.UID, item.Revision.Name, item.Revision.UID, dataset.Name, dataset.Description, dataset.Type, dataset.ToolUsed, revOption, namedRef.Type, namedRef.FileName, namedRef.Directory, namedRef.IsText, namedRef.AllowReplace);
        }


        public int CheckIn(string ItemName,
                            string ItemUID,
                            string ItemRevision,
                            string ItemRevisionUID,
                            string DatasetName,
                            string DatasetDescription,
                            string DatasetType,
                            string DatasetToolUsed,
                            bool DatasetRevisionOption,
                            string NamedReference,
                            string FileName,
                            string FileDirectoryName,
                            bool NamedReferenceIsText,
                            bool NamedReferenceAllowReplace)
        {
            Start();
            // Arguments are passed by position, so their order must match the wrapper's CheckIn
            // parameters exactly; Invoke rejects a count or type mismatch.
            int rc = (int)tcCheckIn.Invoke(tcObject, new Object[] {
                                                                ItemName,
                                                                ItemUID,
                                                                ItemRevision,
                                                                ItemRevisionUID,
                                                                DatasetName,
                                                                DatasetDescription,
                                                                DatasetType,
                                                                DatasetToolUsed,
                                                                DatasetRevisionOption,
                                                                NamedReference,
                                                                FileName,
                                                                FileDirectoryName,
                                                                NamedReferenceIsText,
                                                                NamedReferenceAllowReplace });
            End();
            return rc;
        }

        public int CheckInWithPreview(string ItemName,
                                    string ItemUID,
                                    string ItemRevision,
                                    string ItemRevisionUID,
                                    string DatasetName,
                                    string DatasetDescription,
                                    string DatasetType,
                                    string DatasetToolUsed,
                                    bool DatasetRevisionOption,
                                    string NamedReference,
                                    string FileName,
                                    string FileDirectoryName,
                                    bool NamedReferenceIsText,
                                    bool NamedReferenceAllowReplace,
                                    string NamedReferencePreview,
                                    string FileNamePreview,
                                    string FileDirectoryNamePreview,
                                    bool NamedReferencePreviewIsText,
                                    bool NamedReferencePreviewAllowReplace)
        {
            Start();
            // The same arguments as CheckIn, followed by five more for a preview named reference
            // in the same order.
            int rc = (int)tcCheckInWithPreview.Invoke(tcObject, new Object[] {
                                                                            ItemName,
                                                                            ItemUID,
                                                                            ItemRevision,
                                                                            ItemRevisionUID,
                                                                            DatasetName,
                                                                            DatasetDescription,
                                                                            DatasetType,
                                                                            DatasetToolUsed,
                                                                            DatasetRevisionOption,
                                                                            NamedReference,
                                                                            FileName,
                                                                            FileDirectoryName,
                                                                            NamedReferenceIsText,
                                                                            NamedReferenceAllowReplace,
                                                                            NamedReferencePreview,
                                                                            FileNamePreview,
                                                                            FileDirectoryNamePreview,
                                                                            NamedReferencePreviewIsText,
                                                                            NamedReferencePreviewAllowReplace });
            End();
            return rc;
        }

        public int CheckInWithJTPreview(string ItemName,
                            string ItemUID,
                            string ItemRevision,
                            string ItemRevisionUID,
                            string DatasetName,
                            string DatasetDescription,
                            string DatasetType,
                            string DatasetToolUsed,
                            bool DatasetRevisionOption,
                            string NamedReference,
                            string FileName,
                            string FileDirectoryName,
                            bool NamedReferenceIsText,
                            bool NamedReferenceAllowReplace,
                            string NamedReferencePreview,
                            string FileNamePreview,
                            string FileDirectoryNamePreview,
                            bool NamedReferencePreviewIsText,
                            bool NamedReferencePreviewAllowReplace,
                            string NamedReferenceJTPreview,
                            string FileNameJTPreview,
                            string FileDirectoryNameJTPreview,
                            bool NamedReferenceJTPreviewIsText,
                            bool NamedReferenceJTPreviewAllowReplace)
        {
            Start();
            // A third set of five named-reference arguments comes after the preview set.
            int rc = (int)tcCheckInWithJTPreview.Invoke(tcObject, new Object[] {
                                                                            ItemName,
                                                                            ItemUID,
                                                                            ItemRevision,
                                                                            ItemRevisionUID,
                                                                            DatasetName,
                                                                            DatasetDescription,
                                                                            DatasetType,
                                                                            DatasetToolUsed,
                                                                            DatasetRevisionOption,
                                                                            NamedReference,
                                                                            FileName,
                                                                            FileDirectoryName,
                                                                            NamedReferenceIsText,
                                                                            NamedReferenceAllowReplace,
                                                                            NamedReferencePreview,
                                                                            FileNamePreview,
                                                                            FileDirectoryNamePreview,
                                                                            NamedReferencePreviewIsText,
                                                                            NamedReferencePreviewAllowReplace,
                                                                            NamedReferenceJTPreview,
                                                                            FileNameJTPreview,
                                                                            FileDirectoryNameJTPreview,
                                                                            NamedReferenceJTPreviewIsText,
                                                                            NamedReferenceJTPreviewAllowReplace});
            End();
            return rc;
        }

        public string GetErrorMessage()
        {
            // Reads the wrapper's message without changing the busy flag.
            return (string)tcGetErrorMessage.Invoke(tcObject, new Object[] { });
        }

        public string GetDetailedErrorMessage()
        {
            return (string)tcGetDetailedErrorMessage.Invoke(tcObject, new Object[] { });
        }
    }
}
