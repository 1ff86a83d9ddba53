/*
 * Exposes the assembly import as a COM plug-in. Each IPmPlugIn call wraps the storage object it is
 * given in a StorageWrapper, passes it to the TransferManager built in the constructor, and
 * disposes the wrapper when the call returns. Error, warning and progress reports come back
 * through the public report methods and go to the IActivePlugInServer given at construction, with
 * ProgressData holding back repeated identical progress reports. Initialize has to run before
 * GetAssembly or SelectiveUpdate, because the transfer manager reads its preferences there.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using OblaLio.Api.V18;
using OblaLio.Collections;
using Melmedex.Common.Interop.WBPlugInPM;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.DSPartMgrTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.AnsStructuredStorage;
using Melmedex.Common.Interop.ActivePIMgrClient;
using SyreNor.Utilities;
using SyreNor;

namespace SyreNor
{
  [ProgIdAttribute("OblaLio.SyreNor.193")]
  [GuidAttribute("499A4E95-2DBE-4E6A-B440-A74EF5DF006D")]
  [ClassInterface(ClassInterfaceType.None)]
  [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClassesAttribute", Justification = "COM")]
  public class PmPlugin : IPmPlugIn
  {
    #region IPmPlugIn Members

    void IPmPlugIn.Initialize(object piOtherPM, object piInitStorage)
    {
      using (StorageWrapper storage = new StorageWrapper(piInitStorage))
      {
        transferManager.Initialize(storage);
      }
      AnalysisSettings.Default.Reload();
    }

    void IPmPlugIn.Terminate()
    {
      transferManager.Terminate();
    }

    void IPmPlugIn.GetAssembly(string bsDocName, object piInputStorage)
    {
      using (StorageWrapper storage = new StorageWrapper(piInputStorage))
      {
        transferManager.GetAssembly(bsDocName, storage);
      }
    }

    void IPmPlugIn.SelectiveUpdate(string bsDocName, IAnsBSTRColl piPartNames, object piInputStorage)
    {
      // The part names carry decimal part ids. The collection is indexed from 1, which is why i +
      // 1 is used. Names that don't parse as a UInt32 are dropped, so the set can hold fewer ids
      // than Count, and duplicate ids collapse into one.
      Set<uint> partIds = new Set<uint>((int)piPartNames.Count);
      for (uint i = 0; i < piPartNames.Count; i++)
      {
        uint partId;
        if (UInt32.TryParse(piPartNames[i + 1], out partId))
          partIds.Add(partId);
      }
      using(StorageWrapper storage = new StorageWrapper(piInputStorage))
      {
        transferManager.SelectiveUpdate(bsDocName, partIds, storage);
      }
    }

    #endregion

    /// <summary>
    /// The output file type is cast by numeric value to the eConvertFormat with the same number, so
    /// the two enums must keep matching values. The manager accepts only the PMDB and SAT cases.
    /// </summary>
    public void ConvertAssembly(string bsDocName, eOutputFileType file, out string bsOutputFile)
    {
      bsOutputFile = transferManager.ConvertAssembly(bsDocName, (TransferManager.eConvertFormat)file);
    }

    #region IPmPlugIn Properties

    string IPmPlugIn.ActiveDocument
    {
      get
      {
        // With no active window a resource text is returned instead of a path. A saved document
        // gives its file path, and an unsaved one gives the name of its main part.
        Window activeWindow = Window.ActiveWindow;
        if (activeWindow == null)
          return Properties.Resources.NoActiveDocument;

        string path = activeWindow.Document.Path;
        if (!String.IsNullOrEmpty(path))
          return path;

        // Otherwise, the document might be unsaved. Try and return the part name.
        return activeWindow.Document.MainPart.Name;
      }
    }

     // This is fairly meaningless as both C++ and .Net invisible plugins run in the same process
     public int IsAlive
    {
      get { return (int)eAnsBool.eAnsTRUE; }
    }

    public ulong ProcessId
    {
      get { return (uint)Process.GetCurrentProcess().Id; }
    }

    public IActivePlugInServer PlugInServer
    {
      get { return plugInServer; }
    }
    #endregion

    #region IPlugInParent Members

    public void PostErrorMessage(string message)
    {
      Fire_OnError(message);
    }

    public void PostWarningMessage(string message)
    {
      Fire_OnWarning(message);
    }

    public void SetProgress(int overallProgress, int phaseProgress, string phaseMessage)
    {
      // A report reaches the server only when at least one of the three values differs from the
      // last one forwarded. Repeating the same overall progress, phase progress and message sends
      // nothing.
      if (lastProgressData.SetIfChanged(overallProgress, phaseProgress, phaseMessage))
        Fire_OnProgress((uint)overallProgress, (uint)phaseProgress, phaseMessage);
    }

    public void ResetProgress()
    {
      // Storing -1, -1 and a null message means the next SetProgress with real values differs from
      // the stored state, so it is forwarded. Nothing is sent to the server by this call.
      lastProgressData.SetIfChanged(-1, -1, null);
    }
    #endregion

    #region Private methods and data

    void Fire_OnError(string bsErrorMessage)
    {
      plugInServer.ProcessError(bsErrorMessage);
    }

    void Fire_OnWarning(string bsErrorMessage)
    {
      plugInServer.ProcessWarning(bsErrorMessage);
    }

    void Fire_OnProgress(uint ulTotalProgress, uint ulPhaseProgress, string bsPhaseMessage)
    {
      plugInServer.ProcessProgress(ulTotalProgress, ulPhaseProgress, bsPhaseMessage);
    }
    #endregion

    #region PmPlugin

    /// <summary>
    /// The transfer manager is given this plug-in and reaches the server through it, by way of
    /// PlugInServer and the report methods.
    /// </summary>
    public PmPlugin(IActivePlugInServer plugInServer)
    {
      this.plugInServer = plugInServer;
      this.transferManager = new TransferManager(this);
    }

    #endregion

    private IActivePlugInServer plugInServer;
    private TransferManager transferManager;

    private ProgressData lastProgressData = new ProgressData();
  }

  /// <summary>
  /// Remembers the last progress values forwarded to the server. It starts at 0, 0 and null, so a
  /// first report of exactly 0, 0 with a null message is not sent.
  /// </summary>
  class ProgressData
  {
    public int OverallProgress { get; set; }
    public int PhaseProgress { get; set; }
    public string PhaseMessage { get; set; }

    public bool SetIfChanged(int overallProgress, int phaseProgress, string phaseMessage)
    {
      if (OverallProgress == overallProgress && PhaseProgress == phaseProgress && PhaseMessage == phaseMessage)
        return false;

      OverallProgress = overallProgress;
      PhaseProgress = phaseProgress;
      PhaseMessage = phaseMessage;
      return true;
    }
  }
}
