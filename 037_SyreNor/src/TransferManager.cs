/*
 * Drives every assembly transfer for the plug-in: Initialize reads the preferences once, then
 * GetAssembly, SelectiveUpdate, ConvertAssembly's PMDB branch and SaveAssembly all funnel into
 * ExecuteAssemblyTransfer. That method marks the document active on the plug-in server and runs
 * the work on a single-threaded apartment thread with a fresh part manager. It loads any refresh
 * data from the host storage, applies parameters, processes and transfers the components, and
 * saves the part manager's contents to a file. Afterwards the part manager is released and the
 * refresh data reset, so that state lasts for one transfer only. Helpers receive this object in
 * their constructors.
 */
using System;
using SyreNor.Transfer;
using OblaLio.Api.V23;
using OblaLio.Collections;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.DSPartMgrTypes;
using SyreNor.Utilities;
using SyreNor.Progress;
using RenbeNo;
using SyreNor.Processing;
using SyreNor;
using System.Threading;
using SyreNor.TransferComponents;
using System.Diagnostics;
using System.Collections.Generic;

namespace SyreNor
{
    internal class TransferManager
    {
        /// <summary>
        /// Holds the part IDs of the last selective update; SelectiveUpdate and SaveAssembly
        /// replace it, Initialize resets it to an empty set, and it is not cleared after a
        /// transfer.
        /// </summary>
        public Set<uint> SelectiveUpdatePartIds;

        /// <summary>
        /// PmPlugin casts the host's output file type to this enum, so the numbers must match;
        /// ConvertAssembly accepts only PMDBFormat and SATFormat.
        /// </summary>
        public enum eConvertFormat
        {
            DefaultFormat = 0,
            PMDBFormat = 1,
            SATFormat = 2,
            XMLFormat = 3
        }

        #region Class Members
        private PmPlugin _pmPlugIn;
        private Preferences _preferences;
        private IPmPartMgr _partManager;
        private string _documentName;
        private Part _rootPart;
        private TransferComponentCollection _transferComponentsCollection;
        private AssemblyRefreshData _assyRefreshData;
        private ProgressMonitor _progressMonitor;
        private ParameterUpdateManager _parameterUpdateManager;
        public bool USELEGACYFLATTEN = true;
        #endregion

        #region Constructors
        public TransferManager(PmPlugin pmPlugIn)
        {
            _pmPlugIn = pmPlugIn;
            _progressMonitor = new ProgressMonitor(this);
            _parameterUpdateManager = new ParameterUpdateManager(this);
        }
        #endregion

        #region Properties
        public PmPlugin PlugIn
        {
            get { return _pmPlugIn; }
        }

        /// <summary>
        /// Non-null only while a transfer is running; ExecuteAssemblyTransfer creates it and sets
        /// it back to null at the end.
        /// </summary>
        public IPmPartMgr PartManager
        {
            get { return _partManager; }
        }

        public ProgressMonitor ProgressMonitor
        {
            get { return _progressMonitor; }
        }

        public AssemblyRefreshData AssyRefreshData
        {
            get { return _assyRefreshData; }
        }

        public ParameterUpdateManager ParameterUpdateManager
        {
            get { return _parameterUpdateManager; }
        }
        #endregion

        #region IPmPlugIn Interface Methods
        /// <summary>
        /// Must run before GetAssembly or SelectiveUpdate, which read _preferences. A failure is
        /// posted as an error instead of being thrown, and any fields not yet assigned keep their
        /// earlier values.
        /// </summary>
        public void Initialize(StorageWrapper inputStorage)
        {
            _progressMonitor.Initialize(Properties.Resources.InitializeOblaLioGeometryText);
            
            try
            {
                using (StreamWrapper preferenceStream = inputStorage.OpenStreamForRead("Initialize2"))
                {                    
                    _preferences = new Preferences(preferenceStream);
                }                

                _assyRefreshData = new AssemblyRefreshData();

                SelectiveUpdatePartIds = new Set<uint>();
            }
            catch (Exception ex)
            {
                _pmPlugIn.PostErrorMessage(Properties.Resources.FailedToInitializeRenbeNoError + " " + ex.Message);
            }
        }

        public void Terminate()
        {
        }

        public void GetAssembly(string documentName, StorageWrapper inputStorage)
        {
            ExecuteAssemblyTransfer(documentName, inputStorage, _preferences.TempFileForSave);
        }

        public void SelectiveUpdate(string documentName, Set<uint> partIds, StorageWrapper inputStorage)
        {
            SelectiveUpdatePartIds = partIds;
            // The disposer is created from the preferences before the transfer and disposed after
            // it, even when the transfer returns early.
            using (SelectiveUpdateDisposer su = new SelectiveUpdateDisposer(_preferences))
            {
                ExecuteAssemblyTransfer(documentName, inputStorage, _preferences.TempFileForSave);
            }
        }

        public string ConvertAssembly(string documentName, eConvertFormat convertFormat)
        {
            if (convertFormat != eConvertFormat.PMDBFormat && convertFormat != eConvertFormat.SATFormat)
            {
                throw new InvalidOperationException(Properties.Resources.InvalidConvertAssemblyFormat);
            }

            // Output goes to a fixed file name in the TEMP folder, so each conversion overwrites
            // the earlier file of the same format.
            string tempPath = Environment.GetEnvironmentVariable(@"TEMP");

            string convertFilePath = string.Empty;

            if (convertFormat == eConvertFormat.PMDBFormat)
            {
                convertFilePath = System.IO.Path.Combine(tempPath, @"ConvertAssembly.pmdb");
                // With null storage, UpdateRefreshData starts from an empty ID table.
                ExecuteAssemblyTransfer(documentName, null, convertFilePath);
            }
            else if (convertFormat == eConvertFormat.SATFormat)
            {
                convertFilePath = System.IO.Path.Combine(tempPath, @"ConvertAssembly.sat");

                // The SAT export takes the active window's main part; documentName is not used in
                // this branch.
                Part rootPart = Window.ActiveWindow.Document.MainPart;
                WriteBlock.ExecuteTask("Export Part", () =>
                {
                    rootPart.Export(PartExportFormat.AcisText, convertFilePath, true, null);
                });
            }

            return convertFilePath;
        }

        public void SaveAssembly(string docName, string filePath) {
            // Builds its own preferences and refresh state, so this works without Initialize, and
            // it replaces the preferences that later GetAssembly calls will use.
            _preferences = new SyreNor.Preferences("ExportPMDB");
            _assyRefreshData = new AssemblyRefreshData();
            SelectiveUpdatePartIds = new Set<uint>();
            ExecuteAssemblyTransfer(docName, null, filePath);
        }

        #endregion

        public Preferences Preferences
        {
            get { return _preferences; }
        }
        #region ExecuteAssemblyTransfer Methods
        private void ExecuteAssemblyTransfer(string documentName, StorageWrapper inputStorage, string saveFileLocation)
        {
            _documentName = documentName;
            // The process ID registered here is removed in the finally block below, whatever the
            // outcome of the transfer.
            this._pmPlugIn.PlugInServer.AddActiveDocAttribute(_documentName, (uint)this._pmPlugIn.ProcessId);

            // Deselect all items because the MELMEDEX framework requires selections to do refresh.
            Command.Execute("Select");
            // The whole transfer runs inside this delegate, and the caller is blocked until it
            // finishes even when a separate thread is used.
            ExecuteInSingleThreadedApartment(() =>
            {
                _partManager = new DSPartMgr();
                _partManager.Initialize();

                try
                {
                    // With all three body types turned off there is nothing to import; the error
                    // is posted, and the finally block still reports full progress and removes the
                    // active-document attribute.
                    if (!(_preferences.ImportSolidBodies || _preferences.ImportSurfaceBodies || _preferences.ImportWireBodies))
                    {
                        _pmPlugIn.PostErrorMessage(Properties.Resources.InvalidPartDimensionsError);
                        return;
                    }

                    // The root part must be set before UpdateRefreshData, which resolves stored
                    // parts against its document.
                    _rootPart = PartUtilities.GetTopLevelPart(_documentName);
                    UpdateRefreshData(inputStorage);
                    TransferAssemblyComponents();
                    _partManager.SaveToFile(saveFileLocation, 0, eEntityState.OnlyLayoutRelated);
                }
                catch (Exception ex)
                {
                    // Exceptions from this block are reported to the host and traced, not
                    // rethrown.
                    _pmPlugIn.PostErrorMessage(Properties.Resources.FailedToImportAssemblyError + " " + ex.Message);
                    Trace.Write(Properties.Resources.FailedToImportAssemblyError + " " + ex.StackTrace);
                }
                finally
                {
                    // The part manager is initialized again and then released, and fresh refresh
                    // data is created, so nothing carries over into the next transfer.
                    _partManager.Initialize();
                    _partManager = null;

                    _assyRefreshData = new AssemblyRefreshData();
                    _pmPlugIn.SetProgress(100, 100, Properties.Resources.GeometryTranslationCompleteText);
                    _pmPlugIn.PlugInServer.RemoveActiveDocAttribute((uint)this._pmPlugIn.ProcessId);
                }
            });
        }

        /// <summary>
        /// Does nothing for a null task, runs it inline when the caller is already in a
        /// single-threaded apartment, and otherwise starts an STA thread and joins it, so the part
        /// manager is always created on an STA thread.
        /// </summary>
        private static void ExecuteInSingleThreadedApartment(ThreadStart task)
        {
            if (task is null)
            {
                return;
            }

            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                task();
            }
            else
            {
                Thread thread = new Thread(task);
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                thread.Join();
            }
        }


        private void UpdateRefreshData(StorageWrapper inputStorage)
        {
            if (inputStorage == null || inputStorage.IsNull)
            {
                _assyRefreshData.AssyRefreshIdTable = new IdTable();
            }
            else
            {
                _assyRefreshData.Initialize(inputStorage, "Assembly");
                UnpackRefreshData(inputStorage, _rootPart.Document);
            }
        }

        private void ProcessAssemblyComponents()
        {
            AssemblyProcessor assyProcessor = new AssemblyProcessor(this);
            assyProcessor.Process(_rootPart);

            _transferComponentsCollection = assyProcessor.TransferComponentCollection;
        }

        private void TransferAssemblyComponents()
        {
            // Parameter states are set up and replay parameters applied before the write block;
            // the steps inside must keep their order, because Transfer reads the collection that
            // ProcessAssemblyComponents stores.
            _parameterUpdateManager.InitializeUpdateStates(_rootPart);

            // update the items preference settings and set AnsIcmsRPC variable 
            _parameterUpdateManager.ApplyReplayParametersToAssembly();

            // Update Generative Shape, etc.
            WriteBlock.ExecuteTask("TransferAssembly", () =>
            {
                try
                {
                    // The active configuration stays suppressed for the whole transfer and is
                    // restored in finally even if a step throws; Cleanup is skipped when an
                    // earlier step throws.
                    OblaLio.Api.V23.Unsupported.PartMethods.SuppressActiveConfiguration(_rootPart, true);

                    // Iterate through the assembly tree and load any parameters from MELMEDEX Workbench.
                    WriteBlock.ExecuteTask("Apply parameters from MELMEDEX Workbench", () =>
                    {
                        _parameterUpdateManager.ApplyParametersToAssembly();
                    });

                    ProcessAssemblyComponents();
                    AssemblyTransferer assyTransferer = new AssemblyTransferer(this);
                    assyTransferer.Transfer(_rootPart, _transferComponentsCollection);

                    _parameterUpdateManager.Cleanup();
                }
                finally
                {
                    OblaLio.Api.V23.Unsupported.PartMethods.SuppressActiveConfiguration(_rootPart, false); 
                }
            });

        }

        /// <summary>
        /// Reads a version number that is not used and a part count, then one pair of part path and
        /// stream name per part. Each part found gets a PartRefreshData read from its stream, and
        /// these are grouped in one list per part.
        /// </summary>
        private void UnpackRefreshData(StorageWrapper refreshStorage, Document doc)
        {
            List<uint> unpackPartIds = new List<uint>();
            using (StreamWrapper nameStream = refreshStorage.OpenStreamForRead("StreamNames"))
            {
                StreamReader nameReader = new StreamReader(nameStream);
                try
                {
                    nameReader.ReadInt32(); // version
                    int partCount = nameReader.ReadInt32();

                    for (int i = 0; i < partCount; ++i)
                    {
                        string partPath = nameReader.ReadString();
                        string streamName = nameReader.ReadString();
                        bool foundPart = false;
                        IPart part;
                        uint partId;

                        // While IDs are in use, numeric paths are looked up in the ID table; any
                        // other path is resolved as a moniker and turns UsePartIds off for the
                        // remaining entries.
                        if (_assyRefreshData.UsePartIds && uint.TryParse(partPath, out partId))
                        {
                            // OblaLio can occasionally have multiple items with the same ID. We find
                            // the unique items to detect these conflicts, and store them in the list. We
                            // store refresh data for non-unique IDs, because we still need to know whether
                            // to transfer new part data in AssemblyTransferer.TransferRefreshPart
                            if (unpackPartIds.Contains(partId))
                            {
                                // A repeated ID is skipped, so only its first entry is looked up.
                                continue;
                            }
                            else 
                            {
                                unpackPartIds.Add(partId);
                                if (_assyRefreshData.AssyRefreshIdTable.TryGetObject(doc, partId, out part))
                                {
                                    // For example, ID 1200 found in the table is kept, while an ID
                                    // of 50000 or more counts as not found even when the table has
                                    // it.
                                    foundPart = partId < 50000;
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                part = Moniker<IPart>.FromString(partPath).Resolve(doc);
                                _assyRefreshData.UsePartIds = false;
                                if (part == null)
                                {
                                    // Paths that resolve to nothing, or that are rejected with
                                    // ArgumentException, are skipped without a message.
                                    continue;
                                }
                            }
                            catch (ArgumentException)
                            {
                                continue;
                            }
                        }

                        if (foundPart)
                        {
                            PartRefreshData partRefreshData = new PartRefreshData();
                            partRefreshData.Initialize(refreshStorage, streamName, part);

                            List<PartRefreshData> partRefreshDataList;

                            if (!_assyRefreshData.PartToRefreshData.TryGetValue(part, out partRefreshDataList))
                            {
                                partRefreshDataList = new List<PartRefreshData>();
                                _assyRefreshData.PartToRefreshData.Add(part, partRefreshDataList);
                            }
                            partRefreshDataList.Add(partRefreshData);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and rethrown, so ExecuteAssemblyTransfer posts it as
                    // an import error.
                    OblaLio.Error.DumpException(ex, @"Exception caught in UnpackPartRefreshData.");
                    throw;
                }
            }
        }


        #endregion

        /// <summary>
        /// Millimetres when the root part's document uses small units, metres otherwise, including
        /// before any transfer has set the root part.
        /// </summary>
        public eUnitType GetTransferUnit()
        {
            if (null != _rootPart && _rootPart.Document.Units.IsSmallUnitType)
            {
                return eUnitType.eMillimeter;
            }
            
            return eUnitType.eMeter;            
        }
    }
}
