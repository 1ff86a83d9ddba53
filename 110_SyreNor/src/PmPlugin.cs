/*
 * Acts as the COM-visible plug-in object that a host drives through IPmPlugIn, and passes each
 * call on to one TransferManager built in the constructor. Each entry point wraps the host's
 * storage object in a StorageWrapper, which is disposed when the call ends, and hands the work
 * over. The TransferManager reports back through PostErrorMessage, PostWarningMessage and
 * SetProgress, which forward to the IActivePlugInServer given at construction. Progress goes
 * through a ProgressData record so that repeated identical updates are not forwarded. Initialize
 * has to run before GetAssembly or SelectiveUpdate, because it gives the TransferManager the
 * preferences those calls read.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

using OblaLio.Api.V18;
using OblaLio.Api.V18.Geometry;
using OblaLio.Collections;

using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.DSPartMgrTypes;
using Melmedex.Common.Interop.ActivePIMgrClient;
using Melmedex.Common.Interop.WBPlugInPM;

using SyreNor.Utilities;
using SyreNor;

namespace SyreNor
{
    [Guid("49CB0E03-E35F-4FBB-981C-AF1EACB4E377")]
    [ProgId("OblaLio.SyreNor.194")]
    [ClassInterface(ClassInterfaceType.None)]
    public class PmPlugin : IPmPlugIn
    {
        private IActivePlugInServer _plugInServer = null;
        private TransferManager _transferManager = null;

        /// <summary>
        /// Holds the last progress triple forwarded to the host. It starts at 0, 0 and null, so a
        /// first SetProgress(0, 0, null) is suppressed.
        /// </summary>
        private ProgressData _lastProgressData = new ProgressData();

        public PmPlugin(IActivePlugInServer plugInServer)
        {
            _plugInServer = plugInServer;
            _transferManager = new TransferManager(this);
        }

        #region IPmPlugIn implementation
        void IPmPlugIn.Initialize(object piOtherPM, object piInitStorage)
        {
            // The storage is disposed as soon as TransferManager.Initialize returns, so everything
            // needed from it has to be read during that call.
            using (StorageWrapper storage = new StorageWrapper(piInitStorage))
            {
                _transferManager.Initialize(storage);
            }
            // This ensures that the settings are reloaded when DX/MBD switches between geometry systems within
            // the same process.
            AnalysisSettings.Default.Reload();
        }

        void IPmPlugIn.Terminate()
        {
            _transferManager.Terminate();
        }

        void IPmPlugIn.GetAssembly(string bsDocName, object piInputStorage)
        {
            using (StorageWrapper storage = new StorageWrapper(piInputStorage))
            {
                _transferManager.GetAssembly(bsDocName, storage);
            }
        }

        void IPmPlugIn.SelectiveUpdate(string bsDocName, Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl piPartNames, object piInputStorage)
        {
            // The host's name collection is indexed from 1, hence i + 1. Names that do not parse
            // as an unsigned integer, such as "Body1" or "-3", are skipped, so partIds can hold
            // fewer entries than the collection.
            Set<uint> partIds = new Set<uint>((int)piPartNames.Count);
            for (uint i = 0; i < piPartNames.Count; i++)
            {
                uint partId;
                if (uint.TryParse(piPartNames[i + 1], out partId))
                {
                    partIds.Add(partId);
                }
            }
            using (StorageWrapper storage = new StorageWrapper(piInputStorage))
            {
                _transferManager.SelectiveUpdate(bsDocName, partIds, storage);
            }
        }

        /// <summary>
        /// The host's file type is cast straight to eConvertFormat, so the two enums must keep the
        /// same numeric values. TransferManager accepts only PMDB and SAT and throws
        /// InvalidOperationException for the rest.
        /// </summary>
        public void ConvertAssembly(string bsDocName, eOutputFileType file, out string bsOutputFile)
        {
            bsOutputFile = _transferManager.ConvertAssembly(bsDocName, (TransferManager.eConvertFormat)file);
        }

        string IPmPlugIn.ActiveDocument
        {
            // Falls back in steps: with no active window it returns a resource message, a document
            // with a non-empty path returns that path, and a document without a path returns its
            // main part's name.
            get
            {
                Window activeWindow = Window.ActiveWindow;
                if (activeWindow == null)
                {
                    return SyreNor.Properties.Resources.NoActiveDocument;
                }

                string activeDocument = activeWindow.Document.Path;
                if (!string.IsNullOrEmpty(activeDocument))
                {
                    return activeDocument;
                }

                return activeWindow.Document.MainPart.Name;
            }
        }
        #endregion

        #region ICoRoutinAlive implementation
        public int IsAlive
        {
            // Reports 1 whatever state the plug-in is in.
            get { return 1; }
        }
        #endregion

        #region ICoRoutinePerfInfo implementation
        public ulong ProcessId
        {
            // The int process id is reinterpreted as uint without overflow checking, then widened
            // to ulong.
            get { return unchecked((uint)(Process.GetCurrentProcess().Id)); }
        }
        #endregion

        public IActivePlugInServer PlugInServer
        {
            get
            {
                return _plugInServer;
            }
        }

        public void PostErrorMessage(string message)
        {
            Fire_OnError(message);
        }

        public void PostWarningMessage(string message)
        {
            Fire_OnWarning(message);
        }

        /// <summary>
        /// Forwards only changes: SetProgress(40, 10, "Meshing") called twice in a row reaches the
        /// host once. Negative values would wrap to large uint values in the unchecked casts.
        /// </summary>
        public void SetProgress(int overallProgress, int phaseProgress, string phaseMessage)
        {
            if (!_lastProgressData.SetIfChanged(overallProgress, phaseProgress, phaseMessage))
                return;

            Fire_OnProgress(unchecked((uint)overallProgress), unchecked((uint)phaseProgress), phaseMessage);
        }

        public void ResetProgress()
        {
            // Stores -1, -1 and null without notifying the host, so the next call with
            // non-negative percentages is forwarded even when it repeats the last reported values.
            _lastProgressData.SetIfChanged(-1, -1, null);
        }

        #region Private Methods
        private void Fire_OnError(string bsErrorMessage)
        {
            _plugInServer.ProcessError(bsErrorMessage);
        }

        private void Fire_OnWarning(string bsErrorMessage)
        {
            _plugInServer.ProcessWarning(bsErrorMessage);
        }

        private void Fire_OnProgress(uint ulTotalProgress, uint ulPhaseProgress, string bsPhaseMessage)
        {
            _plugInServer.ProcessProgress(ulTotalProgress, ulPhaseProgress, bsPhaseMessage);
        }
        #endregion
    }

    /// <summary>
    /// Remembers one progress triple and tells callers whether a new one differs. Messages are
    /// compared with string equality, so equal text held in different string objects counts as
    /// unchanged.
    /// </summary>
    class ProgressData
    {
        public int OverallProgress { get; set; }
        public int PhaseProgress { get; set; }
        public string PhaseMessage { get; set; }

        public bool SetIfChanged(int overallProgress, int phaseProgress, string phaseMessage)
        {
            if (OverallProgress == overallProgress &&
                PhaseProgress == phaseProgress &&
                PhaseMessage == phaseMessage)
            {
                return false;
            }
            OverallProgress = overallProgress; PhaseProgress = phaseProgress; PhaseMessage = phaseMessage;
            return true;
        }
    }
}
