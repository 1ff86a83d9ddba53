/*
 * COM-registered plug-in that a host drives through IPmPlugIn. Each call is handed to a single
 * TransferManager, which is constructed with this object so it holds a reference back to the
 * plug-in. Storage objects from the host are wrapped, and each wrapper is disposed as soon as its
 * call returns. Errors, warnings, problem geometry and progress go back to the host through the
 * IActivePlugInServer given to the constructor, and ProgressData filters progress so that repeated
 * identical updates are sent only once.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

using Melmedex.Common.Interop;
using Melmedex.Common.Interop.ActivePIMgrClient;
using Melmedex.Common.Interop.DSPartMgrTypes;
using Melmedex.Common.Interop.WBPlugInPM;
using SyreNor.Utilities;
using SyreNor;
using OblaLio.Api.V23;

using Window = OblaLio.Api.V23.Window;

namespace SyreNor
{
    /// <summary>
    /// The fixed GUID and ProgId identify the class to COM; ClassInterfaceType.None exposes only
    /// the interfaces the class implements.
    /// </summary>
    [Guid("75C4BAC3-5E5F-4BC7-AFC9-5412ABB7C8FA"), ProgId("OblaLio.SyreNor.231"), ClassInterface(ClassInterfaceType.None)]
    public class PmPlugin : IPmPlugIn
    {
        private IActivePlugInServer _plugInServer;
        private TransferManager _transferManager;
        private ProgressData _lastProgressData = new ProgressData();

        public PmPlugin(IActivePlugInServer plugInServer)
        {
            _plugInServer = plugInServer;
            _transferManager = new TransferManager(this);
        }

        #region IPmPlugIn Members

        void IPmPlugIn.Initialize(object piOtherPM, object piInitStorage)
        {
            using (var storage = new StorageWrapper(piInitStorage))
            {
                _transferManager.Initialize(storage);
            }
            // Settings are reloaded only after the transfer manager has been initialized and the
            // storage wrapper disposed.
            AnalysisSettings.Default.Reload();
        }

        void IPmPlugIn.Terminate()
        {
            _transferManager.Terminate();
        }

        void IPmPlugIn.GetAssembly(string bsDocName, object piInputStorage)
        {
            using (var storage = new StorageWrapper(piInputStorage))
            {
                _transferManager.GetAssembly(bsDocName, storage);
            }
        }

        void IPmPlugIn.SelectiveUpdate(string bsDocName, Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl piPartNames, object piInputStorage)
        {
            // Part names arrive as text. Each name that parses as an unsigned integer becomes a
            // part id, and any other name is silently dropped, so for the names "12" and "abc"
            // only 12 is added.
            var set = new OblaLio.Collections.Set<uint>((int)piPartNames.Count);
            for (uint ii = 0; ii < piPartNames.Count; ++ii)
            {
                uint partId;
                // The collection is read with indices 1 to Count, so the loop's zero-based counter
                // is shifted up by one.
                if (uint.TryParse(piPartNames[ii + 1], out partId))
                {
                    set.Add(partId);
                }
            }
            using (var storage = new StorageWrapper(piInputStorage))
            {
                _transferManager.SelectiveUpdate(bsDocName, set, storage);
            }
        }

        public void ConvertAssembly(string bsDocName, eOutputFileType file, out string bsOutputFile)
        {
            bsOutputFile = _transferManager.ConvertAssembly(bsDocName, file);
        }

        /// <summary>
        /// Falls back in order: resource text when no window is active, then the document's file
        /// path when it has one, and otherwise the main part name for a document whose path is
        /// empty.
        /// </summary>
        string IPmPlugIn.ActiveDocument
        {
            get
            {
                Window window = Window.ActiveWindow;
                if (window == null)
                {
                    return Properties.Resources.NoActiveDocument;
                }

                string fileName = window.Document.Path;
                if (!string.IsNullOrEmpty(fileName))
                {
                    return fileName;
                }

                return window.Document.MainPart.Name;
            }
        }
        #endregion

        #region IWBPlugIn.exe members
        public int IsAlive
        {
            get { return 1; }
        }

        public ulong ProcessId
        {
            get
            {
                // The process id is narrowed to uint and then widened to the ulong that the
                // interface returns.
                return (uint)Process.GetCurrentProcess().Id;
            }
        }

        public IActivePlugInServer PlugInServer
        {
            get
            {
                return _plugInServer;
            }
        }
        #endregion

        #region Event firing methods

        public void PostErrorMessage(string message)
        {
            Fire_OnError(message);
        }

        public void PostWarningMessage(string message)
        {
            Fire_OnWarning(message);
        }

        /// <summary>
        /// Sends one event per topology id, repeating the part id for each; an empty dictionary
        /// sends nothing.
        /// </summary>
        public void PostProblematicGeometry(Dictionary<eProblematicGeometryType, List<uint>> problematicGeometryDict, uint partId)
        {
            foreach (var current in problematicGeometryDict)
            {
                foreach (var currentTopoId in current.Value)
                {
                    Fire_OnProblematicGeometry(current.Key, partId, currentTopoId);
                }
            }
        }

        /// <summary>
        /// Fires only when at least one of the three values differs from the last values stored;
        /// calling SetProgress(10, 50, "Load") twice, for example, reaches the host once.
        /// </summary>
        public void SetProgress(int overallProgress, int phaseProgress, string phaseMessage)
        {
            if (_lastProgressData.SetIfChanged(overallProgress, phaseProgress, phaseMessage))
            {
                Fire_OnProgress((uint)overallProgress, (uint)phaseProgress, phaseMessage);
            }
        }

        public void ResetProgress()
        {
            // Stores -1, -1 and null without firing, so the next update with non-negative values
            // is seen as a change and sent. Because the stored values start at 0, 0 and null, a
            // first SetProgress(0, 0, null) is not sent.
            _lastProgressData.SetIfChanged(-1, -1, null);
        }
        #endregion

        #region Utility Functions
        public void SaveAssembly(string docName, string filePath)
        {
            _transferManager.SaveAssembly(docName, filePath);
        }
        #endregion

        #region call to SDK
        void Fire_OnError(string bsErrorMessage)
        {
            _plugInServer.ProcessError(bsErrorMessage);
        }

        void Fire_OnWarning(string bsErrorMessage)
        {
            _plugInServer.ProcessWarning(bsErrorMessage);
        }

        void Fire_OnProgress(uint ulTotalProgress, uint ulPhaseProgress, string bsPhaseMessage)
        {
            _plugInServer.ProcessProgress(ulTotalProgress, ulPhaseProgress, bsPhaseMessage);
        }

        void Fire_OnProblematicGeometry(eProblematicGeometryType type, uint partId, uint topoId)
        {
            _plugInServer.ProcessProblematicGeometry(type, partId, topoId);
        }

        #endregion
    }

    /// <summary>
    /// Remembers the last progress values sent to the host, so that duplicates can be suppressed.
    /// </summary>
    class ProgressData
    {
        public int OverallProgress { get; set; }

        public int PhaseProgress { get; set; }

        public string PhaseMessage { get; set; }

        public bool SetIfChanged(int overallProgress, int phaseProgress, string phaseMessage)
        {
            // Strings are compared by value, so a new but equal message text does not count as a
            // change.
            if (OverallProgress == overallProgress && PhaseProgress == phaseProgress && PhaseMessage == phaseMessage)
            {
                return false;
            }
            OverallProgress = overallProgress;
            PhaseProgress = phaseProgress;
            PhaseMessage = phaseMessage;
            return true;
        }
    }
}
