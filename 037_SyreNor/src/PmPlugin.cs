/*
 * Implements the plug-in interface that the host calls to initialize, transfer, selectively update
 * and convert assemblies. Each interface call wraps the host's storage object in a StorageWrapper,
 * which is disposed when the call returns, and hands the work to the single TransferManager
 * created in the constructor. Errors, warnings and progress flow back the other way through the
 * plug-in server passed to the constructor, and progress reports are dropped when nothing changed.
 */
using System;
using Ans.ComponentSystem.Interop;
using Melmedex.Common.Interop.WBPlugInPM;
using Melmedex.Common.Interop.ActivePIMgrClient;
using Melmedex.Common.Interop.AnsCoreObjects;
using System.Runtime.InteropServices;
using OblaLio.Api.V23;
using OblaLio.Collections;
using System.Diagnostics;
using SyreNor.Utilities;
using SyreNor;
using OblaLio.Api.V23.Modeler;

namespace SyreNor
{
    /// <summary>
    /// COM registration uses this GUID and ProgId, and ClassInterfaceType.None exposes only the
    /// implemented interfaces, not a generated class interface.
    /// </summary>
    [Guid("F69B3701-934E-4276-8025-94272DF8F825")]
    [ProgId("OblaLio.SyreNor.222")]
    [ClassInterface(ClassInterfaceType.None)]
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

        #region IPmPlugIn Methods
        void IPmPlugIn.Initialize(object piOtherPM, object piInitStorage)
        {
            using (StorageWrapper inputStorage = new StorageWrapper(piInitStorage))
            {
                _transferManager.Initialize(inputStorage);
            }

            // Settings are reloaded only after the transfer manager has read its preferences from
            // the initialization storage.
            AnalysisSettings.Default.Reload();
        }

        void IPmPlugIn.Terminate()
        {
            _transferManager.Terminate();
        }

        void IPmPlugIn.GetAssembly(string bsDocName, object piInputStorage)
        {
            using (StorageWrapper inputStorage = new StorageWrapper(piInputStorage))
            {
                _transferManager.GetAssembly(bsDocName, inputStorage);
            }
        }

        void IPmPlugIn.SelectiveUpdate(string bsDocName, IAnsBSTRColl piPartNames, object piInputStorage)
        {
            // Reads items 1 through Count, so the host collection is indexed from one; names that
            // do not parse as unsigned integers are dropped without a message.
            Set<uint> partIds = new Set<uint>((int)piPartNames.Count);

            for (uint i = 0; i < piPartNames.Count; i++)
            {
                uint partId;
                if (uint.TryParse(piPartNames[i+1], out partId))
                {
                    partIds.Add(partId);
                }
            }

            using (StorageWrapper inputStorage = new StorageWrapper(piInputStorage))
            {
                _transferManager.SelectiveUpdate(bsDocName, partIds, inputStorage);
            }
        }

        public void ConvertAssembly(string bsDocName, eOutputFileType file, out string bsOutputFile)
        {
            // Relies on eOutputFileType having the same numeric values as eConvertFormat; the
            // transfer manager accepts only the PMDB and SAT values and throws for any other.
            bsOutputFile = _transferManager.ConvertAssembly(bsDocName, (TransferManager.eConvertFormat)file);
        }

        string IPmPlugIn.ActiveDocument
        {
            get
            {
                Window wnd = Window.ActiveWindow;
                if (wnd == null)
                {
                    return Properties.Resources.NoActiveDocument;
                }
                string path = wnd.Document.Path;
                // An unsaved document has an empty path, so the main part's name is reported
                // instead.
                return !string.IsNullOrEmpty(path) ? path : wnd.Document.MainPart.Name;
            }
        }

        #endregion

        #region IPmPlugIn Properties

        public int IsAlive
        {
            get { return 1; }
        }

        public ulong ProcessId
        {
            // The process ID is narrowed to uint and then widened to ulong; this value is also the
            // key used when the active-document attribute is added and removed.
            get { return (uint) Process.GetCurrentProcess().Id; }
        }

        public IActivePlugInServer PlugInServer
        {
            get { return _plugInServer; }
        }
        #endregion

        #region IPmPlugIn Custom Methods
        public void PostErrorMessage(string message)
        {
            Fire_OnError(message);
        }

        public void PostWarningMessage (string message)
        {
            Fire_OnWarning(message);
        }

        public void SetProgress(int overallProgress, int phaseProgress, string phaseMessage)
        {
            // Forwards to the server only when one of the three values differs from the last
            // report, so repeated identical calls send a single event.
            if (_lastProgressData.SetIfChanged(overallProgress, phaseProgress, phaseMessage))
            {
                Fire_OnProgress((uint)overallProgress, (uint)phaseProgress, phaseMessage);
            }
        }

        public void ResetProgress()
        {
            // Stores values that no real report uses and fires no event, so the next real
            // SetProgress call is forwarded even if it repeats the report sent before the reset.
            _lastProgressData.SetIfChanged(-1, -1, null);
        }
        #endregion

        public void SaveAssembly(string docName, string filePath) {
            _transferManager.SaveAssembly(docName, filePath);
        }

        #region Fire_On Methods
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
}
