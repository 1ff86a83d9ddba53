/*
 * Transfers an assembly from the open geometry document into a DSPartMgr part manager and saves
 * the result to a file, for full loads, selective updates and PMDB conversions. Initialize reads
 * the preferences and creates the refresh state. Each transfer then registers the document with
 * the plug-in server and runs on a single-threaded apartment. On that thread it resolves the root
 * part, loads any refresh data from the input storage, applies parameters, collects transfer
 * components, hands them to AssemblyTransferer and saves. Errors inside a transfer are posted
 * through PmPlugin rather than thrown. The finally block resets the part manager, drops the
 * refresh data and reports completion. SelectiveUpdate runs the same transfer with a preferences
 * flag set only for its duration.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Threading;

using OblaLio.Collections;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Unsupported;

using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.DSPartMgrTypes;

using SyreNor.Utilities;
using SyreNor.Processing;
using SyreNor.Transfer;

using SyreNor.TransferComponents;

using RenbeNo;
using SyreNor;
using SyreNor.Progress;
using static SyreNor.TransferManager;

namespace SyreNor
{
    class TransferManager
    {
        private PmPlugin _pmPlugIn = null;
        private Preferences _preferences = null;
        private IPmPartMgr _partManager = null;
        private string _documentName = null;
        private Part _rootPart = null;
        private TransferComponentCollection _transferComponentsCollection = null;
        private AssemblyRefreshData _assyRefreshData = null;
        private ProgressMonitor _progressMonitor = null;
        private ParameterUpdateManager _parameterUpdateManager;

        public bool USELEGACYFLATTEN = true;

        /// <summary>
        /// PmPlugin.ConvertAssembly casts these from the host's eOutputFileType. Only PMDBFormat
        /// and SATFormat are accepted.
        /// </summary>
        public enum eConvertFormat
        {
            DefaultFormat = 0,
            PMDBFormat = 1,
            SATFormat = 2,
            XMLFormat = 3
        }

        /// <summary>
        /// Holds the part IDs of the current selective update. Initialize sets it to a new empty
        /// set, SelectiveUpdate replaces it, and nothing here clears it after the update.
        /// </summary>
        public Set<uint> SelectiveUpdatePartIds;

        public TransferManager(PmPlugin pmPlugIn)
        {
            _pmPlugIn = pmPlugIn;
            _progressMonitor = new ProgressMonitor(this);
            _parameterUpdateManager = new ParameterUpdateManager(this);
        }

        public PmPlugin PlugIn
        {
            get
            {
                return _pmPlugIn;
            }
        }

        public IPmPartMgr PartManager
        {
            get
            {
                return _partManager;
            }
        }

        public ProgressMonitor ProgressMonitor
        {
            get
            {
                return _progressMonitor;
            }
        }

        public AssemblyRefreshData AssyRefreshData
        {
            get
            {
                return _assyRefreshData;
            }
        }

        public ParameterUpdateManager ParameterUpdateManager
        {
            get
            {
                return _parameterUpdateManager;
            }
        }

        public void Initialize(StorageWrapper inputStorage)
        {
            // The progress monitor starts before the stream is read. Any failure while reading the
            // "Initialize2" stream is posted as an error instead of being thrown. That leaves
            // _preferences, _assyRefreshData or SelectiveUpdatePartIds unset, depending on where
            // the failure happened.
            _progressMonitor.Initialize(Properties.Resources.InitializeOblaLioGeometryText);

            try
            {
                using (StreamWrapper inputStream = inputStorage.OpenStreamForRead("Initialize2"))
                {
                    // preferences uses the AnalysisSettings.Default property.  In MBD scenarios, the preferences can be
                    // invoked multiple times per process open.  Make sure to Reload the settings to accommodate that
                    // scenario.
                    _preferences = new Preferences(inputStream);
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
            // Writes to the temporary file named in the preferences.
            ExecuteAssemblyTransfer(documentName, inputStorage, _preferences.TempFileForSave);
        }

        public void SelectiveUpdate(string documentName, Set<uint> partIds, StorageWrapper inputStorage)
        {
            // The part IDs are stored before the transfer starts so the transfer code can read
            // them. The disposer keeps IsSelectiveUpdate true only while the transfer runs,
            // including when it throws.
            SelectiveUpdatePartIds = partIds;

            using (new SelectiveUpdateDisposer(_preferences))
            {
                ExecuteAssemblyTransfer(documentName, inputStorage, _preferences.TempFileForSave);
            }
        }

        public string ConvertAssembly(string documentName, eConvertFormat convertFormat)
        {
            // Both formats write a fixed file name in the TEMP folder, so each conversion
            // overwrites the previous one. PMDB runs a full transfer with no input storage, which
            // gives an empty ID table. SAT exports the active window's main part as ACIS inside a
            // write block and does not use documentName.
            if (convertFormat != eConvertFormat.PMDBFormat && convertFormat != eConvertFormat.SATFormat)
            {
                throw new InvalidOperationException(Properties.Resources.InvalidConvertAssemblyFormat);
            }
            string tempFolder = System.Environment.GetEnvironmentVariable("TEMP");
            string convertFilePath = string.Empty;

            if (convertFormat == eConvertFormat.PMDBFormat)
            {
                convertFilePath = Path.Combine(tempFolder, "ConvertAssembly.pmdb");
                ExecuteAssemblyTransfer(documentName, null, convertFilePath);
            }
            else if (convertFormat == eConvertFormat.SATFormat)
            {
                convertFilePath = Path.Combine(tempFolder, "ConvertAssembly.sat");
                Part rootPart = Window.ActiveWindow.Document.MainPart;
                WriteBlock.ExecuteTask("Export Part", () =>
                {
                    rootPart.Export(PartExportFormat.ACIS, convertFilePath, true, null);
                });
            }
            return convertFilePath;
        }

        public Preferences Preferences
        {
            get
            {
                return _preferences;
            }
        }

        private void ExecuteAssemblyTransfer(string documentName, StorageWrapper inputStorage, string saveFileLocation)
        {
            // The lambda finishes before this method returns, because
            // ExecuteInSingleThreadedApartment either calls it directly or joins the thread it
            // starts.
            _documentName = documentName;
            // This registration is undone in the finally block, so it is removed even when the
            // import fails or returns early.
            _pmPlugIn.PlugInServer.AddActiveDocAttribute(_documentName, unchecked((uint)_pmPlugIn.ProcessId));

            // Exit any lingering selection mode so that curves use their internal selection behavior rather than the long-lived
            // selection mode behavior from teh Workbench Design Modeler implementation.
            Command.Execute("Select");

            ThreadStart threadMethod = () =>
            {
                // A new DSPartMgr is created for each transfer and released in the finally block,
                // so PartManager is null outside a transfer.
                _partManager = new DSPartMgr();
                _partManager.Initialize();

                try
                {
                    // Check that there is at least one part type we are supposed to import.
                    if (!_preferences.ImportSolidBodies &&
                        !_preferences.ImportSurfaceBodies &&
                        !_preferences.ImportWireBodies)
                    {
                        _pmPlugIn.PostErrorMessage(Properties.Resources.InvalidPartDimensionsError);
                        // This return still runs the finally block, so the host is told the
                        // translation is complete even though nothing was transferred.
                        return;
                    }
                    // The root part has to be resolved before UpdateRefreshData, which reads
                    // _rootPart.Document.
                    _rootPart = PartUtilities.GetTopLevelPart(_documentName);

                    UpdateRefreshData(inputStorage);

                    TransferAssemblyComponents();
                    this._partManager.SaveToFile(saveFileLocation, 0, eEntityState.STATE_MODIFIED);

                }
                catch (Exception ex)
                {
                    // The message goes to the host, while the stack trace goes only to the trace
                    // listeners.
                    _pmPlugIn.PostErrorMessage(Properties.Resources.FailedToImportAssemblyError + " " + ex.Message);
                    System.Diagnostics.Trace.Write(Properties.Resources.FailedToImportAssemblyError + " " + ex.StackTrace);

                }
                finally
                {
                    // Initialize is called on the part manager once more before the reference is
                    // dropped, and the refresh data is cleared. Progress is set to 100 in every
                    // outcome.
                    this._partManager.Initialize();
                    this._partManager = null;
                    _assyRefreshData = null;

                    _pmPlugIn.SetProgress(100, 100, Properties.Resources.GeometryTranslationCompleteText);
                    _pmPlugIn.PlugInServer.RemoveActiveDocAttribute(unchecked((uint)_pmPlugIn.ProcessId));
                }
            };
            ExecuteInSingleThreadedApartment(threadMethod);
        }

        /// <summary>
        /// Runs the task on a single-threaded apartment. If the caller is already on one, the task
        /// is called directly. Otherwise it runs on a new STA thread that is started and joined, so
        /// the caller blocks until the task ends in both cases. A null task does nothing.
        /// </summary>
        private static void ExecuteInSingleThreadedApartment(ThreadStart task)
        {
            if (task == null)
                return;

            // If we are already running in a single threaded apartment
            // just invoke the method otherwise go ahead and do the threading
            if (System.Threading.Thread.CurrentThread.GetApartmentState() == System.Threading.ApartmentState.STA)
            {
                task();
                return;
            }

            System.Threading.Thread thread = new System.Threading.Thread(task);
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            thread.Join();
        }

        private void UpdateRefreshData(StorageWrapper inputStorage)
        {
            // With no storage, or a wrapper that holds nothing, the refresh data gets an empty ID
            // table and no per-part data. Otherwise the "Assembly" stream initializes it first,
            // because UnpackRefreshData depends on UsePartIds and the ID table that this step sets
            // up.
            if ((inputStorage == null) || inputStorage.IsNull)
            {
                _assyRefreshData.AssyRefreshIdTable = new IdTable();
                return;
            }

            _assyRefreshData.Initialize(inputStorage, "Assembly");
            UnpackRefreshData(inputStorage, _rootPart.Document);
        }

        private void ProcessAssemblyComponents()
        {
            // The collected components are kept in a field that TransferAssemblyComponents passes
            // on to the transferer.
            AssemblyProcessor assemblyProcessor = new AssemblyProcessor(this);
            assemblyProcessor.Process(_rootPart);
            _transferComponentsCollection = assemblyProcessor.TransferComponentCollection;
        }

        /// <summary>
        /// The order is: update states are initialized, replay parameters are applied outside the
        /// write block, then one write block applies parameters, collects and transfers components,
        /// and cleans up. The finally block lifts the configuration suppression even when the
        /// transfer throws, but Cleanup is skipped in that case.
        /// </summary>
        private void TransferAssemblyComponents()
        {
            // Initialize the maps that keeps track of any discrepancies b/n file update state & file object.
            _parameterUpdateManager.InitializeUpdateStates(_rootPart);

            // State replay must be done at the top level assembly.  This provides the top-level [mainPart] object with
            // information so that it can determine some additional context information when forwarding parameter
            // information down to components under itself.
            _parameterUpdateManager.ApplyReplayParametersToAssembly();

            WriteBlock.ExecuteTask("TransferAssembly", () =>
            {
                try
                {
                    // We'll suppress the active configuration in the top-level part while the assembly is transferred.
                    PartMethods.SuppressActiveConfiguration(_rootPart, true);

                    // All parameters must be applied to the mainPart and any subassemblies (which stems from the mainPart).
                    WriteBlock.ExecuteTask("Apply parameters from MELMEDEX Workbench", () =>
                    {
                        _parameterUpdateManager.ApplyParametersToAssembly();
                    });

                    ProcessAssemblyComponents();
                    AssemblyTransferer assemblyTransferer = new AssemblyTransferer(this);
                    assemblyTransferer.Transfer(_rootPart, _transferComponentsCollection);

                    // Perform any necessary cleanup of leftover state.
                    _parameterUpdateManager.Cleanup();
                }
                finally
                {
                    // Reset the suppression for the active configuration.
                    PartMethods.SuppressActiveConfiguration(_rootPart, false);
                }
            });
        }

        private void UnpackRefreshData(StorageWrapper refreshStorage, Document doc)
        {
            // The "StreamNames" stream holds a part count, a subnode count, and then one pair of
            // strings per subnode: a part name and the name of the stream holding that part's
            // refresh data.
            using (StreamWrapper streamWrapper = refreshStorage.OpenStreamForRead("StreamNames"))
            {
                SyreNor.Utilities.StreamReader reader = new SyreNor.Utilities.StreamReader(streamWrapper);
                try
                {
                    reader.ReadInt32(); // part count; only used in case of multipart support

                    // numSubnodes is used to refresh both nodes and bodies within a part
                    int numSubnodes = reader.ReadInt32();

                    for (int n = 0; n < numSubnodes; n++)
                    {
                        string partName = reader.ReadString();
                        string streamName = reader.ReadString();

                        IPart iPart;
                        uint partId;

                        bool idRequired = false;
                        // Once a name fails to parse as an ID, UsePartIds is turned off, and every
                        // later name is resolved as a moniker, numeric or not.
                        if (_assyRefreshData.UsePartIds && uint.TryParse(partName, out partId))
                        {
                            // Missing IDs are skipped.
                            if (!_assyRefreshData.AssyRefreshIdTable.TryGetObject<IPart>(doc, partId, out iPart))
                                continue;

                            // Store only IDs that are respecified.
                            idRequired = partId < 50000u;
                        }
                        else
                        {
                            _assyRefreshData.UsePartIds = false;

                            // stream name => nodeName
                            try
                            {
                                // The moniker path never sets idRequired, so parts found this way
                                // are passed over by the block below and get no refresh data.
                                iPart = Moniker<IPart>.FromString(partName).Resolve(doc);
                                if (iPart == null) continue; // doesn't exist anymore
                            }
                            catch (ArgumentException)
                            {
                                // Names that are not monikers are skipped
                                continue;
                            }
                        }

                        if (idRequired)
                        {
                            PartRefreshData refreshData = new PartRefreshData();

                            refreshData.Initialize(refreshStorage, streamName, iPart);

                            // Multiple streams can refresh the same part; store them all
                            // This builds a map of parts to refresh data.
                            List<PartRefreshData> refreshDataList;
                            // A part's list is created on its first stream, and later streams
                            // append to it in the order they are read.
                            if (!_assyRefreshData.PartToRefreshData.TryGetValue(iPart, out refreshDataList))
                            {
                                refreshDataList = new List<PartRefreshData>();
                                _assyRefreshData.PartToRefreshData.Add(iPart, refreshDataList);
                            }
                            refreshDataList.Add(refreshData);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and rethrown, so the transfer lambda's catch posts
                    // it as a failed import.
                    OblaLio.Error.DumpException(ex, "Exception caught in UnpackPartRefreshData.");
                    throw;
                }
            }
        }

        public eUnitType GetTransferUnit()
        {
            // Length symbols that are exactly "µm", "nm" or "mil" map to inches. Every other unit,
            // such as "mm", maps to meters, and so does any call made before a root part is
            // resolved.
            if (_rootPart != null)
            {
                Units units = _rootPart.Document.Units;
                if (units.Length.Symbol.Equals("µm") || units.Length.Symbol.Equals("nm") || units.Length.Symbol.Equals("mil"))
                {
                    return eUnitType.UNITTYPE_INCHES;
                }
            }
            return eUnitType.UNITTYPE_METERS;
        }
    }

    /// <summary>
    /// Sets IsSelectiveUpdate on construction and clears it on Dispose. It writes false rather than
    /// restoring an earlier value, so with two nested instances the flag is cleared when the inner
    /// one ends.
    /// </summary>
    class SelectiveUpdateDisposer : IDisposable
    {
        private Preferences _preferences = null;

        public SelectiveUpdateDisposer(Preferences preferences)
        {
            _preferences = preferences;
            _preferences.IsSelectiveUpdate = true;
        }

        public void Dispose()
        {
            _preferences.IsSelectiveUpdate = false;
        }
    }
}
