/*
 * Runs one assembly import from the modeling document into a part manager file. Initialize reads
 * the preferences from the "Initialize2" stream. GetAssembly, SelectiveUpdate and the PMDB case of
 * ConvertAssembly all go through ExecuteAssemblyTransfer, which works on a single-threaded
 * apartment thread: it creates the part manager, finds the top-level part, loads refresh data from
 * the input storage, applies parameters, processes and transfers the components, and saves the
 * result. The part manager, root part and refresh data are shared fields that the helpers read
 * during one transfer. The part manager and refresh data are reset when the transfer ends, while
 * the root part stays set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Unsupported;
using OblaLio.Collections;
using OblaLio.Api.V18.Extensibility;
using Melmedex.Common.Interop.WBPlugInPM;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.AnsXMLPrefTreeObjs;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.DSPartMgrTypes;
using Melmedex.Common.Interop.AnsStructuredStorage;
using Melmedex.Common.Interop.AFTPhysicsObjects;
using Melmedex.Common.Interop.AFTPhysicsObjectsExt;
using Melmedex.Common.Interop.EnumsAndUnits;
using RenbeNo;
using SyreNor.Utilities;
using SyreNor.TransferComponents;
using SyreNor.Processing;
using SyreNor.Transfer;
using SyreNor.Progress;
using SyreNor;
using SyreNor.TransformableEntities;
using Surface = OblaLio.Api.V18.Modeler.Surface;
using Body = OblaLio.Api.V18.Modeler.Body;
using Topology = OblaLio.Api.V18.Modeler.Topology;
using Edge = OblaLio.Api.V18.Modeler.Edge;
using Vertex = OblaLio.Api.V18.Modeler.Vertex;
using Task = OblaLio.Api.V18.Task;
using Face = OblaLio.Api.V18.Modeler.Face;

namespace SyreNor
{
  class TransferManager
  {
    #region Public methods and data

    public TransferManager(PmPlugin pmPlugIn)
    {
      this.pmPlugIn = pmPlugIn;
      this.progressMonitor = new ProgressMonitor(this);
      this.parameterUpdateManager = new ParameterUpdateManager(this);
    }

    /// <summary>
    /// The numbering must match the eOutputFileType values that the plug-in casts from.
    /// ConvertAssembly handles only PMDBFormat and SATFormat.
    /// </summary>
    public enum eConvertFormat
    {
      DefaultFormat = 0,
      PMDBFormat,
      SATFormat,
      XMLFormat,
    }

    public PmPlugin PlugIn
    {
      get { return pmPlugIn; }
    }

    public IPmPartMgr PartManager
    {
      get { return partManager; }
    }

    public ProgressMonitor ProgressMonitor
    {
      get { return progressMonitor; }
    }

    public AssemblyRefreshData AssyRefreshData
    {
      get { return assyRefreshData; }
    }

    public ParameterUpdateManager ParameterUpdateManager
    {
      get { return parameterUpdateManager; }
    }

    public void Initialize(StorageWrapper inputStorage)
    {
      progressMonitor.Initialize(Properties.Resources.InitializeOblaLioGeometryText);
      try
      {
        using (StreamWrapper initStream = inputStorage.OpenStreamForRead(@"Initialize2"))
        {
          // Any failure in this block is posted to the server and not rethrown. The preferences
          // then keep their earlier value, which is null before the first success.
          preferences = new Preferences(initStream);
        }
        this.assyRefreshData = new AssemblyRefreshData();
        // Starts with an empty selection of part ids, which SelectiveUpdate replaces.
        this.SelectiveUpdatePartIds = new Set<uint>();
      }
      catch (Exception e)
      {
        pmPlugIn.PostErrorMessage(Properties.Resources.FailedToInitializeRenbeNoError + @" " + e.Message);
      }
    }

    public void Terminate()
    {

    }

    public void GetAssembly(string documentName, StorageWrapper inputStorage)
    {
      this.ExecuteAssemblyTransfer(documentName, inputStorage, preferences.TempFileForSave);
    }

    public void SelectiveUpdate(string documentName, Set<uint> partIds, StorageWrapper inputStorage)
    {
      // The ids stay assigned after the call returns. SelectiveUpdateDisposer marks the
      // preferences as a selective update only while the transfer runs.
      this.SelectiveUpdatePartIds = partIds;
      using (new SelectiveUpdateDisposer(this.preferences))
      {
        ExecuteAssemblyTransfer(documentName, inputStorage, preferences.TempFileForSave);
      }
    }

    public string ConvertAssembly(string documentName, eConvertFormat convertFormat)
    {
      // XML and default formats are refused with an InvalidOperationException before anything is
      // written.
      if (convertFormat != eConvertFormat.PMDBFormat && convertFormat != eConvertFormat.SATFormat)
        throw new InvalidOperationException(Properties.Resources.InvalidConvertAssemblyFormat);

      // Output goes to fixed file names in the folder given by the TEMP variable, so each
      // conversion overwrites the previous one of the same format.
      string tempFolder = Environment.GetEnvironmentVariable(@"TEMP");
      string saveFileLocation = string.Empty;

      if (convertFormat == eConvertFormat.PMDBFormat)
      {
        saveFileLocation = Path.Combine(tempFolder, @"ConvertAssembly.pmdb");
        // No input storage is passed, so UpdateRefreshData starts from an empty id table and no
        // earlier refresh data is used.
        this.ExecuteAssemblyTransfer(documentName, null, saveFileLocation);
      }
      else if (convertFormat == eConvertFormat.SATFormat)
      {
        saveFileLocation = Path.Combine(tempFolder, @"ConvertAssembly.sat");
        // The SAT case bypasses the part manager. It exports the active window's main part as ACIS
        // text inside its own write task, whatever documentName is.
        Part rootPart = Window.ActiveWindow.Document.MainPart;
        WriteBlock.ExecuteTask(@"Export Part", () => rootPart.Export(PartExportFormat.AcisText, saveFileLocation, true));
      }
      return saveFileLocation;
    }

    public Preferences Preferences
    {
      get { return preferences; }
    }
    #endregion

    #region Private methods and data

    void ExecuteAssemblyTransfer(string documentName, StorageWrapper inputStorage, string saveFileLocation)
    {
      this.documentName = documentName;
      // The document is flagged on the server as active for this process. The flag is removed in
      // the finally block inside the task.
      this.pmPlugIn.PlugInServer.AddActiveDocAttribute(this.documentName, (uint)this.pmPlugIn.ProcessId);
      Command.Execute(@"Select");
      // Exceptions are caught inside the task, so none escapes the apartment thread. An unhandled
      // exception on a separate thread would end the process.
      ExecuteInSingleThreadedApartment(() =>
    {
      // A new part manager is created for each transfer, inside the apartment thread that goes on
      // to use it.
      partManager = new DSPartMgr();
      partManager.Initialize();

      try
      {
        // With every body type switched off there is nothing to import. The error is posted, and
        // the finally block still resets state, reports 100% and clears the active flag.
        if (!preferences.ImportSolidBodies && !preferences.ImportSurfaceBodies && !preferences.ImportWireBodies)
        {
          pmPlugIn.PostErrorMessage(Properties.Resources.InvalidPartDimensionsError);
          return;
        }

        // rootPart has to be set before UpdateRefreshData, which resolves stored identifiers
        // against its document.
        rootPart = PartUtilities.GetTopLevelPart(documentName);

        UpdateRefreshData(inputStorage);

        TransferAssemblyComponents();

        // Saving is reached only when every earlier step succeeded. A failure posts an error and
        // no file is written.
        partManager.SaveToFile(saveFileLocation, 0, eEntityState.UNMEASHED);
      }
      catch (Exception e)
      {
        pmPlugIn.PostErrorMessage(Properties.Resources.FailedToImportAssemblyError + @" " + e.Message);
        Trace.Write(Properties.Resources.FailedToImportAssemblyError + @" " + e.StackTrace);
      }
      finally
      {
        // The part manager is initialized again and then dropped, and the refresh data is
        // replaced, so the next transfer starts without this one's part data.
        partManager.Initialize();
        partManager = null;
        assyRefreshData = new AssemblyRefreshData();
        pmPlugIn.SetProgress(100, 100, Properties.Resources.GeometryTranslationCompleteText);
        this.PlugIn.PlugInServer.RemoveActiveDocAttribute((uint)pmPlugIn.ProcessId);
      }
    });
    }

    static void ExecuteInSingleThreadedApartment(ThreadStart task)
    {
      // A null task is ignored.
      if (task == null)
        return;

      // On an STA thread the task runs inline. Otherwise a new STA thread runs it and Join blocks
      // the caller until it ends, so the method returns only after the task finishes.
      if (System.Threading.Thread.CurrentThread.GetApartmentState() == System.Threading.ApartmentState.STA)
      {
        task();
      }
      else
      {
        System.Threading.Thread thread = new System.Threading.Thread(task);
        thread.SetApartmentState(System.Threading.ApartmentState.STA);
        thread.Start();
        thread.Join();
      }
    }

    void UpdateRefreshData(StorageWrapper inputStorage)
    {
      // Without input storage the transfer uses a new, empty id table and no part refresh data is
      // read.
      if (inputStorage == null || inputStorage.IsNull)
      {
        assyRefreshData.AssyRefreshIdTable = new IdTable();
        return;
      }

      // The assembly data from the "Assembly" stream is read first, because UnpackRefreshData
      // relies on its UsePartIds flag and id table.
      assyRefreshData.Initialize(inputStorage, @"Assembly");
      UnpackRefreshData(inputStorage, rootPart.Document);
    }

    void ProcessAssemblyComponents()
    {
      AssemblyProcessor assemblyProcessor = new AssemblyProcessor(this);
      // The collection built here is what AssemblyTransferer transfers next.
      assemblyProcessor.Process(rootPart);

      transferComponentsCollection = assemblyProcessor.TransferComponentCollection;
    }

    void TransferAssemblyComponents()
    {
      parameterUpdateManager.InitializeUpdateStates(rootPart);

      // The getters for assembly parameters will require some uncommitted changes
      parameterUpdateManager.ApplyReplayParametersToAssembly();

      WriteBlock.ExecuteTask(@"TransferAssembly", () =>
      {
        try
        {
          // The active configuration is suppressed for the whole transfer and restored in the
          // finally block, even when a step throws.
          rootPart.SuppressActiveConfiguration(true);
          WriteBlock.ExecuteTask(@"Apply parameters from MELMEDEX Workbench", () => parameterUpdateManager.ApplyParametersToAssembly());
          // Components are processed after the workbench parameters are applied, within the same
          // outer write task.
          ProcessAssemblyComponents();
          AssemblyTransferer assemblyTransferer = new AssemblyTransferer(this);
          assemblyTransferer.Transfer(rootPart, transferComponentsCollection);
          // Cleanup runs only when the transfer returns normally.
          this.parameterUpdateManager.Cleanup();
        }
        finally
        {
          rootPart.SuppressActiveConfiguration(false);
        }
      });
    }

    private void UnpackRefreshData(StorageWrapper refreshStorage, Document doc)
    {
      using (StreamWrapper streamNames = refreshStorage.OpenStreamForRead(@"StreamNames"))
      {
        Utilities.StreamReader streamReader = new Utilities.StreamReader(streamNames);
        try
        {
          // Stream layout: an Int32 version that is read and ignored, an Int32 count, then that
          // many pairs of strings. Each pair is an identifier name followed by the name of the
          // stream holding that object's refresh data.
          streamReader.ReadInt32(); // version
          int numStreamNames = streamReader.ReadInt32();
          for (int i = 0; i < numStreamNames; ++i)
          {
            string monikerName = streamReader.ReadString();
            string streamName = streamReader.ReadString();

            IPart part;
            uint partId;
            bool isPart = false;

            // Numeric names are part ids looked up in the id table, and unknown ids are skipped.
            // Only ids below 50000 count as parts, so "12" gets refresh data while "60000" is
            // passed over after the lookup.
            if (assyRefreshData.UsePartIds && UInt32.TryParse(monikerName, out partId))
            {
              if (!assyRefreshData.AssyRefreshIdTable.TryGetObject(doc, partId, out part))
                continue;
              isPart = partId < 50000;
            }
            else
            {
              // Handle legacy refresh data that didn't save uints for object identifiers
              this.assyRefreshData.UsePartIds = false;
              // UsePartIds is cleared for the rest of the loop and for later readers, so once one
              // name fails to parse, every following name takes this branch. isPart stays false
              // here, so entries resolved this way add no refresh data.
              try
              {
                part = Moniker<IPart>.FromString(monikerName).Resolve(doc);
                if (part == null)
                  continue;
              }
              catch (System.ArgumentException)
              {
                // If the token is not found, it is likely assembly based PID selection
                continue;
              }
            }

            if (isPart)
            {
              PartRefreshData partRefreshData = new PartRefreshData();
              partRefreshData.Initialize(refreshStorage, streamName, part);

              // One part can appear under several stream names, and each adds its own entry to
              // that part's list.
              List<PartRefreshData> list;
              if (!assyRefreshData.PartToRefreshData.TryGetValue(part, out list))
              {
                list = new List<PartRefreshData>();
                assyRefreshData.PartToRefreshData.Add(part, list);
              }

              list.Add(partRefreshData);
            }
          }
        }
        catch (Exception e)
        {
          // The exception is logged and rethrown. It reaches ExecuteAssemblyTransfer's handler,
          // which posts it and skips saving.
          OblaLio.Error.DumpException(e, "Exception caught in UnpackPartRefreshData.");
          throw;
        }
      }
    }

    public eUnitType GetTransferUnit()
    {
      // rootPart is set only once a transfer has started and is not cleared afterwards, so the
      // default unit is returned before any transfer. Lengths in µm, nm and mil map to NanoMetre,
      // and any other symbol maps to the default.
      if (this.rootPart != null)
      {
        Units units = this.rootPart.Document.Units;
        if (units.Length.Symbol.Equals("µm") || units.Length.Symbol.Equals("nm") || units.Length.Symbol.Equals("mil"))
          return eUnitType.NanoMetre;
      }
      return eUnitType.DefaultUnit;
    }
    private PmPlugin pmPlugIn;
    private Preferences preferences;

    /// <summary>
    /// Holds a part manager only while a transfer runs. It is null before the first transfer and
    /// after each one.
    /// </summary>
    private IPmPartMgr partManager;
    private string documentName;
    private Part rootPart;
    private TransferComponentCollection transferComponentsCollection;
    private AssemblyRefreshData assyRefreshData;

    private ProgressMonitor progressMonitor;
    private ParameterUpdateManager parameterUpdateManager;

    public Set<uint> SelectiveUpdatePartIds;
    public bool USELEGACYFLATTEN = true;
    #endregion
  }

  /// <summary>
  /// Marks the preferences as a selective update from construction until Dispose, so a using block
  /// clears the flag even when the transfer throws.
  /// </summary>
  class SelectiveUpdateDisposer : IDisposable
  {
    private Preferences _preferences;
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
