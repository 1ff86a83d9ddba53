/*
 * Lets a host process drive this modeler from outside. Start boots the application headless and
 * registers the return commands. DetachAll then moves the ribbon, tool panels, status bar and
 * active design window into one FullEmbeddedWindow container and installs thread mouse and
 * keyboard hooks. ShowWindow swaps design windows into that container. The other methods open,
 * save, rename and re-unit documents, push driven parameter values, record journals, and map
 * solution part and surface ids to topology references, replacing enclosure bodies along the way.
 * All state is static, so there is one embedding per process, and CompleteLiveTransfer clears the
 * enclosure caches between transfers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using Unity;
using Unity.Injection;
using Melmedex.Common.Interop.DSPartMgr;
using RalvoLio.ViewModels;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Ribbon;
using OblaLio.Sketch;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Overlay;
using OblaLio.Win32;
using DocManager = OblaLio.DocManager;
using IoC = OblaLio.IoC;
using Numeric = OblaLio.Numeric;
using ProgressTrackerTask = OblaLio.ProgressTrackerTask;
using Session = OblaLio.UserInterface.Session;
using IPart = OblaLio.IPart;
using IBodyForm = OblaLio.IBodyForm;
using IEnclosure = OblaLio.Commands.IEnclosure;
using IEnclosureCushion = OblaLio.IEnclosureCushion;
using EnclosureInteriorTreatment = OblaLio.EnclosureInteriorTreatment;
using StatusMessageType = OblaLio.StatusMessageType;
using AngularUnits = OblaLio.Numeric.AngularUnits;
using IMelmedexModelingQueryHelper = OblaLio.ElroNia.IMelmedexModelingQueryHelper;
using ICyroTra = OblaLio.ElroNia.ICyroTra;
using LengthScale = OblaLio.Numeric.LengthScale;
using LengthType = OblaLio.Numeric.LengthType;
using UnitsType = OblaLio.Numeric.UnitsType;
using UnitsHelper = OblaLio.Numeric.UnitsHelper;
using Box = OblaLio.Geometry.Box;
using Direction = OblaLio.Geometry.Direction;
using IMelmedexNativeConfiguration = global::ElroNia.IMelmedexNativeConfiguration;
using ILine = OblaLio.Geometry.ILine;
using IMesh = OblaLio.IMesh;
using INominalBody = OblaLio.INominalBody;
using INominalFace = OblaLio.INominalFace;
using ISketch = OblaLio.Sketch.ISketch;
using Line = OblaLio.Geometry.Line;
using Matrix = OblaLio.Geometry.Matrix;
using NamedSelection = OblaLio.NamedSelection;
using IDesign = OblaLio.IDesign;
using IDocument = OblaLio.IDocument;
using IEvalContext = OblaLio.IEvalContext;
using IEvaluation = OblaLio.IEvaluation;
using IHasName = OblaLio.IHasName;

namespace OblaLio
{
  /// <summary>
  /// Every member is static, and the fields below are shared by every caller. Calls must come in
  /// order: Start sets mainForm, and DetachAll creates container. ShowWindow, ScriptEditorVisible
  /// and Stop need container.
  /// </summary>
  public static class FullEmbedding
  {
    /// <summary>
    /// Next journal file number. StartJournal advances it past any existing
    /// oblalio&lt;N&gt;.scjournal files in baseJournalDir, so a restart never overwrites an
    /// earlier journal.
    /// </summary>
    private static int journalCounter = 1;
    /// <summary>
    /// Stays null until the user picks a journal file through the command added by
    /// AddJournalingToDebugMenu. While it is null, StartJournal and StopJournal return at once and
    /// do nothing.
    /// </summary>
    private static string baseJournalDir = null;
    /// <summary>
    /// Set by StartJournal to the journal being written. StopJournal reads it to build the replay
    /// script and to derive that script's .wbjn path.
    /// </summary>
    private static string currentJournalPath = null;
    /// <summary>
    /// Version number used in the generated Python script, for the "OblaLio.Api.V{n}" assembly
    /// reference and import. The script's reference has to match the API assembly the host loads.
    /// </summary>
    private const int EmbeddedApiVersion = 17;

    /// <summary>
    /// Holds the old-to-new enclosure body and face maps. Always read it through NewEnclosureData,
    /// which creates a fresh instance whenever this one is null or disposed.
    /// </summary>
    private static ReplacementEnclosureData replacementEnclosureData = null;

    /// <summary>
    /// Keyed by solution id. GetRhSolutionDomainEvals keeps the enum value that is largest by
    /// declaration order, so one failed body marks the whole solution Failed. CompleteLiveTransfer
    /// empties it.
    /// </summary>
    public static IDictionary<uint, CreateEnclosureResult> EnclosureCreationResults =
        new Dictionary<uint, CreateEnclosureResult>();
    /// <summary>
    /// Cache of the document last seen by GetTopologyReferencesFromRhLocations. When a different
    /// document arrives, enclosureBodyId is reset.
    /// </summary>
    private static IDocument currentDoc = null;
    /// <summary>
    /// Solution id last seen by GetTopologyReferencesFromRhLocations. A different id resets
    /// enclosureBodyId so the enclosure is looked up again.
    /// </summary>
    private static uint? currentSolutionId = null;
    /// <summary>
    /// Body table id of the first body in the current solution that has an enclosure aspect. It
    /// forms the second half of every (body id, enclosure id) key used to look up replacement
    /// bodies and faces.
    /// </summary>
    private static uint? enclosureBodyId = null;

    /// <summary>
    /// Pairs two direction arrays. The constructor keeps the array references it is given, and
    /// QuatToFrameXY fills each one with three components.
    /// </summary>
    public struct FrameXY
    {
      public double[] XDirection { get; private set; }
      public double[] YDirection { get; private set; }

      public FrameXY(double[] x, double[] y)
      {
        XDirection = x;
        YDirection = y;
      }
    }

    /// <summary>
    /// Registers a UICommand that lets the user choose a journal location, hooks its handler, and
    /// places it in the main form's debug menu. mainForm must already be set, so Start calls this
    /// only after assigning it.
    /// </summary>
    private static void AddJournalingToDebugMenu()
    {
      UICommand uiCommand = new UICommand
      {
        CommandName = "AimStartJournaling",
        Text = "Set up AIM journaling",
        Hint = "Set up AIM embedded journaling.",
        Journal = false
      };
      // The command is added to the manager before the Execute handler and the menu entry are
      // wired, so later lookups by CommandName find it.
      UICommandManager.Instance.UICommands.Add(uiCommand);
      uiCommand.Execute += AimStartJournaling_Execute;
      mainForm.AddAimJournalingToDebugMenu(uiCommand);
    }

    /// <summary>
    /// Derives the journal root from a chosen .wbjn file: a folder named after the file, without
    /// its extension, next to it. For example, picking dir\run.wbjn gives dir\run. Cancelling, or
    /// choosing a file that no longer exists, leaves the previous journal setup as it was.
    /// </summary>
    private static void AimStartJournaling_Execute(object sender, UICommandEventArgs e)
    {
      OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
      dlg.Filter = "Workbench Journal Files|*.wbjn";
      if (dlg.ShowDialog() != DialogResult.OK) return;
      string outputFilePath = dlg.FileName;
      if (!System.IO.File.Exists(outputFilePath)) return;

      string outputDirectory = System.IO.Path.GetDirectoryName(outputFilePath);
      string outputFileNameWithOutExtension = System.IO.Path.GetFileNameWithoutExtension(outputFilePath);
      // The folder itself is created further down, once a name that is not already in use has been
      // found.
      baseJournalDir = Path.Combine(outputDirectory, outputFileNameWithOutExtension);

      // Make baseJournalDir unique in case the user pick a file that has previously been used for journaling.
      // An error will happen if the file already exists.
      if(System.IO.Directory.Exists(baseJournalDir))
      {
        int journalDirCounter = 1;
        // The suffix is appended with no separator. If dir\run and dir\run1 both exist, the loop
        // stops at 2 and the folder becomes dir\run2.
        while(System.IO.Directory.Exists(string.Format("{0}{1}", baseJournalDir, journalDirCounter)))
        {
          journalDirCounter++;
        }

        baseJournalDir = string.Format("{0}{1}", baseJournalDir, journalDirCounter);
      }

      System.IO.Directory.CreateDirectory(baseJournalDir);
      // Publishes the chosen folder through the process environment, so code that reads
      // SC_AIM_JOURNAL_LOCATION later in this process sees the new root.
      Environment.SetEnvironmentVariable("SC_AIM_JOURNAL_LOCATION", baseJournalDir);
      // Recording starts at once in the new folder rather than waiting for the embedded window to
      // be shown.
      StartJournal();
    }

    /// <summary>
    /// Opens the next free oblalio&lt;N&gt;.scjournal in baseJournalDir and restarts the journal
    /// manager on it. It writes the header, then the graphics view size and maximized state when a
    /// view exists. EmbeddedWindowVisible calls it on every show, so each show session gets its own
    /// numbered file.
    /// </summary>
    private static void StartJournal()
    {
      if (baseJournalDir == null) return;

      // journalCounter is never reset, so numbering continues across calls. With oblalio1 and
      // oblalio2 already on disk, the counter stops at 3.
      while (System.IO.File.Exists(System.IO.Path.Combine(baseJournalDir, string.Format("oblalio{0}.scjournal", journalCounter))))
      {
        journalCounter++;
      }
      currentJournalPath = System.IO.Path.Combine(baseJournalDir, string.Format("oblalio{0}.scjournal", journalCounter));
      JournalManager.Instance.Restart(currentJournalPath);

      // The header goes first so that the window size record written next follows it in the file.
      JournalManager.Instance.CreateJournalHeader();
      if (InteractionWindow.ActiveWindow.ActiveView != null && !GraphicsWindow.IgnoreJournalResize)
      {
        // Reads the style bits of the embedded process window and tests the maximize flag by
        // masking. The flag is true only when that exact bit is set.
        bool windowIsMaximized = (UnsafeNativeMethods.GetWindowLong(ApplicationHelper.Instance.EmbeddedProcessWindowHandle, UnsafeNativeMethods.GWL_STYLE) & UnsafeNativeMethods.WS_MAXIMIZE) == UnsafeNativeMethods.WS_MAXIMIZE;
        GraphicsWindow gw = (GraphicsWindow) InteractionWindow.ActiveWindow;
        // Records the size of the child view area computed from the window's outer width and
        // height, not the outer size itself.
        Size gSize = gw.GetChildViewSize(gw.Width, gw.Height);
        JournalManager.Instance.WriteJournalWindowSize(gSize.Width, gSize.Height, windowIsMaximized);
      }
    }

    /// <summary>
    /// Stops the current journal. When a host is attached, it also writes a Python replay script
    /// beside the journal, named like it but with a .wbjn extension, and passes it to
    /// host.InsertScriptText. The script switches the host to modeling view, loads the API assembly
    /// for EmbeddedApiVersion, replays the journal and reports the outcome.
    /// </summary>
    private static void StopJournal()
    {
      if (baseJournalDir == null) return;
      JournalManager.Instance.Stop();

      // Without a host, the journal is still stopped; only the replay script is skipped.
      if (host == null) return;
      StringBuilder sb = new StringBuilder();
      sb.AppendLine("# Switch to Modeling view");
      sb.AppendLine("clr.AddReference(\"Melmedex.Study.DataAccessObject.Addin\")");
      sb.AppendLine("from Melmedex.Study.Addin.Gui.Navigation import ModelingViewHelper");
      sb.AppendLine("ModelingViewHelper.SwitchToModelingView(geometryModelingComponent1.GetTask())");
      sb.AppendLine("\n");
      sb.AppendLine("# Run a journal inside OblaLio.");
      // The version is interpolated into both the assembly reference and the import, so both
      // always name the same API version.
      sb.AppendFormat("clr.AddReference(\"OblaLio.Api.V{0}\")\n", EmbeddedApiVersion);
      sb.AppendFormat("from OblaLio.Api.V{0}.Unsupported import JournalMethods, JournalResultType\n", EmbeddedApiVersion);
      // The path is written as a Python raw string, so the backslashes in a Windows path are not
      // read as escape sequences.
      sb.AppendFormat("results = JournalMethods.RunJournal(r\"{0}\", False)\n", currentJournalPath);
      // Builds "Pass" on success. Otherwise it builds the result type, the failing step, the file
      // and the description into one line for reporting.
      sb.AppendLine("resultString = \"Pass\" if results.ResultType == JournalResultType.Success else str(results.ResultType) + \" at step \" + str(results.Step) + \" in File '\" + results.File + \"' : \" + results.Description");
      sb.AppendLine("# If not running under ARM, AIMQueries will not be defined. The try/except eliminates a runtime error in that case.");
      // When AIMQueries exists, the result is checked against the expected "Pass". Otherwise the
      // except branch only prints the result string.
      sb.AppendLine("try:");
      sb.AppendLine("	AIMQueries.validateTestData(description=\"Validate OblaLio Journal\", value=resultString, expected=\"Pass\")");
      sb.AppendLine("except:");
      sb.AppendLine("	print resultString");
      if (host != null)
      {
        string inputDirectory = System.IO.Path.GetDirectoryName(currentJournalPath);
        string inputFileNameWithOutExtension = System.IO.Path.GetFileNameWithoutExtension(currentJournalPath);
        // For example, dir\run\oblalio3.scjournal gets its replay script at dir\run\oblalio3.wbjn.
        string scriptFilePath = System.IO.Path.Combine(inputDirectory, string.Format("{0}.wbjn", inputFileNameWithOutExtension));
        host.InsertScriptText(scriptFilePath, sb.ToString());
      }
    }

    /// <summary>
    /// Converts a rotation matrix to a four-value quaternion array by delegating to
    /// NominalBoundaryCondition with its flag set to true.
    /// </summary>
    public static double[] MatrixToQuat(Matrix m)
    {
      return NominalBoundaryCondition.MatrixToQuat(m, true);
    }

    /// <summary>
    /// Inverse of MatrixToQuat: rebuilds a Matrix from a four-value quaternion through the same
    /// helper class.
    /// </summary>
    public static Matrix QuatToMatrix(double[] quat)
    {
      return NominalBoundaryCondition.QuatToMatrix(quat);
    }
    /// <summary>
    /// Given a quaternion, find the rotated X and Y direction.
    /// </summary>
    /// <param name="quat">Input array of 4 values representing quaternion.</param>
    /// <returns>Struct with X and Y Directions stored in separate arrays representing X and Y direction.</returns>
    public static FrameXY QuatToFrameXY(double[] quat)
    {
      // The quaternion becomes a matrix, and the world frame is transformed by it. The rotated
      // frame's X and Y axes are the result. A quaternion that yields the identity matrix gives X
      // = (1,0,0) and Y = (0,1,0).
      Matrix m = NominalBoundaryCondition.QuatToMatrix(quat);
      IFrame frame = Frame.World.CreateTransformedCopy(m);
      Direction xDirection = frame.DirX;
      Direction yDirection = frame.DirY;

      return new FrameXY(
          new[] {xDirection.X, xDirection.Y, xDirection.Z},
          new[] {yDirection.X, yDirection.Y, yDirection.Z});
    }

    /// <summary>
    /// The query helper is fetched when this is called, but the Select is deferred, so each moniker
    /// is resolved only when the result is enumerated. References that come back null are passed
    /// through, not filtered out.
    /// </summary>
    public static IEnumerable<IMelmedexTopologyReference> GetTopologyReferencesFromMonikerStrings(IDocument document,
        IEnumerable<string> monikerStrings)
    {
      IMelmedexModelingQueryHelper modelingQueryHelper = GetModelingQueryHelper(document);
      return monikerStrings.Select(m => modelingQueryHelper.GetTopologyReferenceFromEvaluation(m));
    }

    /// <summary>
    /// Resets everything one live transfer built up: the cached document, solution and enclosure
    /// id, the replacement enclosure maps, and the per-solution results. The next transfer then
    /// creates replacement enclosures from scratch.
    /// </summary>
    public static void CompleteLiveTransfer()
    {
      currentDoc = null;
      currentSolutionId = null;
      enclosureBodyId = null;

      ClearReplacementEnclosureMapping();

      EnclosureCreationResults.Clear();
    }

    /// <summary>
    /// Lazily creates the mapping container, and creates a new one after disposal. Callers
    /// therefore never reach the dictionaries that Dispose has set to null.
    /// </summary>
    private static ReplacementEnclosureData NewEnclosureData
    {
      get
      {
        if (replacementEnclosureData == null ||
          replacementEnclosureData.IsDisposed)
        {
          replacementEnclosureData = new ReplacementEnclosureData();
        }
        return replacementEnclosureData;
      }
    }

    /// <summary>
    /// Disposes the data, then nulls the field, so this path disposes an instance only once and the
    /// next NewEnclosureData access builds a fresh one.
    /// </summary>
    private static void ClearReplacementEnclosureMapping()
    {
      if (replacementEnclosureData == null) return;
      replacementEnclosureData.Dispose();
      replacementEnclosureData = null;
    }

    /// <summary>
    /// Declaration order matters: GetRhSolutionDomainEvals compares values with &gt;, so later
    /// members count as worse. Failed outranks PartialFailure, which outranks
    /// MultipleRegionWarning, then NotRequired, NotEnclosure and Success.
    /// </summary>
    public enum CreateEnclosureResult
    {
      Success,
      NotEnclosure,
      NotRequired,
      MultipleRegionWarning,
      PartialFailure,
      Failed,
    }

    /// <summary>
    /// Both maps are keyed by (body id, enclosure body id). The enclosure itself uses (its id, its
    /// id), and a contributing body uses (its id, old enclosure id). BodyIdToNewEnclosure gives the
    /// new body's id and object. BodyToEnclFaceMapping maps each source face id to (new body id,
    /// new face id).
    /// </summary>
    public class ReplacementEnclosureData : IDisposable
    {
      /// <summary>
      /// Map enclosure body id (old) to new enclosure body
      /// </summary>
      public IDictionary<Pair<uint, uint>, Pair<uint, INominalBody>> BodyIdToNewEnclosure { get; set; }


      /// <summary>
      /// Key: trimmed body id, enclosure body id
      /// Value: Mapping from trimmed body face ids to enclosed body face ids
      /// </summary>
      public IDictionary<Pair<uint, uint>, IDictionary<uint, Pair<uint, uint>>> BodyToEnclFaceMapping { get; set; }

      /// <summary>
      /// Both dictionaries start empty and are filled by TryCreateBodiesSubtractedEnclosure and
      /// UpdateEnclosureInternalFaceMap.
      /// </summary>
      public ReplacementEnclosureData()
      {
        BodyIdToNewEnclosure = new Dictionary<Pair<uint, uint>, Pair<uint, INominalBody>>();
        BodyToEnclFaceMapping = new Dictionary<Pair<uint, uint>, IDictionary<uint, Pair<uint, uint>>>();
      }

      /// <summary>
      /// Empties and drops both maps and marks the instance disposed. NewEnclosureData checks that
      /// mark and swaps in a new instance instead of using this one.
      /// </summary>
      public void Dispose()
      {
        BodyIdToNewEnclosure.Clear();
        BodyIdToNewEnclosure = null;

        BodyToEnclFaceMapping.Clear();
        BodyToEnclFaceMapping = null;

        IsDisposed = true;
      }

      public bool IsDisposed { get; private set; }
    }

    /// <summary>
    /// Builds, at most once per old enclosure body per transfer, a replacement enclosure with the
    /// contributing bodies subtracted, and records body and face id maps in NewEnclosureData. It
    /// hides and suppresses the old body. A repeat call returns the cached body with Success. Fill
    /// interiors return the old body with NotRequired. The out value stays null for non-enclosures
    /// or when the body has no table id.
    /// </summary>
    public static CreateEnclosureResult TryCreateBodiesSubtractedEnclosure(INominalBody oldEnclosureBody, out INominalBody replacementEnclosureBody)
    {
      replacementEnclosureBody = null;

      IEnclosureBodyAspect oldEnclosureAspect;
      // Bodies without an enclosure aspect return NotEnclosure before anything is created or
      // recorded.
      if (!EnclosureBodyHelper.TryGetEnclosureAspect(oldEnclosureBody, out oldEnclosureAspect))
      {
        return CreateEnclosureResult.NotEnclosure;
      }

      IDocument document = oldEnclosureBody.Context.Document;
      IPart rootPart = GetRootPartFromDocument(document);

      uint oldEnclosureBodyId;
      // The old body's table id is the cache key and the value every later lookup uses, so without
      // it nothing can be mapped and the call reports Failed.
      if (!SpecialResultsBodyTable.TryGetBodyId(rootPart.Definition, oldEnclosureBody, out oldEnclosureBodyId))
      {
        Trace.WriteLine(string.Format("Create New Enclosure: Unable to find Body ID for enclosure body {0}", oldEnclosureBody));
        return CreateEnclosureResult.Failed;
      }

      Pair<uint,INominalBody> replacementEnclosure;
      // The (id, id) key marks the enclosure's own entry. Finding it means this enclosure was
      // already replaced in this transfer, so the same body is returned instead of building a
      // second one.
      if(NewEnclosureData.BodyIdToNewEnclosure.TryGetValue(
        new Pair<uint, uint>(oldEnclosureBodyId, oldEnclosureBodyId), 
        out replacementEnclosure))
      {
        replacementEnclosureBody = replacementEnclosure.Second;
        Trace.WriteLine(string.Format("Create New Enclosure: Already created replacement enclosure body {0} for {1}", replacementEnclosureBody, oldEnclosureBody));
        return CreateEnclosureResult.Success;
      }

      // With a Fill interior the old body is kept. Only the contributing bodies' faces are mapped,
      // with old and new enclosure ids both equal to the old id, and NotRequired is returned.
      if (oldEnclosureAspect.InteriorTreatment == EnclosureInteriorTreatment.Fill)
      {
        replacementEnclosureBody = oldEnclosureBody;
        UpdateEnclosureInternalFaceMap(oldEnclosureBody, oldEnclosureAspect, oldEnclosureBodyId, oldEnclosureBodyId, rootPart);
        return CreateEnclosureResult.NotRequired;
      }

      CreateEnclosureResult result = CreateEnclosureResult.Success;
      INominalBody newEnclosureBody = null;
      uint newEnclosureBodyId = 0;

      // All creation, mapping, hiding and suppression run inside one session command named "Apply
      // Enclosure Boolean". The lambda writes result, newEnclosureBody and newEnclosureBodyId,
      // which are read after ExecuteCommand returns.
      Session.Current.ExecuteCommand("Apply Enclosure Boolean", new Task(() =>
      {
        // Starts from empty collections, so if filtering throws the NullReferenceException caught
        // below, the command still receives empty lists rather than null.
        ICollection<INominalBody> contributingBodies = EmptyCollection<INominalBody>.Default;
        ICollection<IMesh> contributingMeshes = EmptyCollection<IMesh>.Default;
        try
        {
          // Drops null entries and materializes the lists once, so the same bodies and meshes go
          // to both the test build and the create command.
          contributingBodies = oldEnclosureAspect.ContributingBodies.Where(b => b != null).ToList();
          contributingMeshes = oldEnclosureAspect.ContributingMeshes.Where(b => b != null).ToList();
        }
        catch (NullReferenceException)
        {
          // HACK: API bug with Where and NominalBody faces
        }

        IEnclosure newEnclosureCommand = null;
        // Starts true and is cleared only when a rebuilt primitive enclosure matches the old body
        // exactly in face count, bounding box and volume. While it stays true, a custom-shape
        // enclosure is used instead of the primitive.
        bool enclosureCanPreserveVolume = true;

        // Rebuilds a primitive of the same kind as the old enclosure from its cushion, cast to the
        // matching type, with 0 as the next argument. CustomShape leaves the command null.
        switch (oldEnclosureAspect.EnclosureType)
        {
          case OblaLio.EnclosureType.Box:
            newEnclosureCommand = OblaLio.Commands.BoxEnclosure.Create(contributingBodies,
                contributingMeshes, (BoxEnclosureCushion)oldEnclosureAspect.Cushion, 0, oldEnclosureAspect.Frame);
            break;
          case OblaLio.EnclosureType.Cylinder:
            // The cylinder axis comes from the old enclosure frame's origin and Z direction.
            newEnclosureCommand = CylinderEnclosure.Create(
                contributingBodies, contributingMeshes,
                (CylinderEnclosureCushion)oldEnclosureAspect.Cushion,
                0,
                new Line(oldEnclosureAspect.Frame.Origin, oldEnclosureAspect.Frame.DirZ));
            break;
          case OblaLio.EnclosureType.Sphere:
            newEnclosureCommand = OblaLio.Commands.SphereEnclosure.Create(contributingBodies, contributingMeshes,
                (SphereEnclosureCushion)oldEnclosureAspect.Cushion, 0);
            break;
          case OblaLio.EnclosureType.CustomShape:
            break;
        }

        if (newEnclosureCommand != null)
        {
          // For an occurrence, the old body's box is taken through its transform from the master,
          // so it can be compared with a test body built with the identity transform.
          Matrix occTransform = oldEnclosureBody is IOccurrence ? TransformOcc.GetTransformFromMaster(oldEnclosureBody) : Matrix.Identity;
          Box bboxModel = oldEnclosureBody.GetBoundingBox(occTransform);

          // If we can roughly preserve the volume, it'll enable faces from the enclosure to be tested, rather than just bboxes.
          using (ISolidBody testBody = newEnclosureCommand.CreateBody())
          {
            // The cheapest check runs first: face count, then box center and exact box equality,
            // then volume. Any mismatch leaves enclosureCanPreserveVolume true.
            if ((testBody.Faces.Count == oldEnclosureBody.Faces.Count))
            {
              Box bboxModeler = testBody.GetBoundingBox(Matrix.Identity);
              if (bboxModeler.Center == bboxModel.Center && bboxModeler.ExactlyEquals(bboxModel))
              {
                // GetVolume returns null for open bodies or failed mass properties. The volume
                // comparison then does not run, and the flag stays true.
                double? oldVolume = GetVolume(testBody);
                double? newVolume = GetVolume(((IBodyForm)oldEnclosureBody.Form).Body);
                if (oldVolume.HasValue && newVolume.HasValue && Accuracy.EqualVolumes(oldVolume.Value, newVolume.Value))
                {
                  enclosureCanPreserveVolume = false;
                }
              }
            }
          }
        }

        // Either a rebuild that does not match exactly, or no primitive at all (CustomShape),
        // falls back to a custom shape built from the old body itself.
        if(enclosureCanPreserveVolume || newEnclosureCommand == null)
        {
          // Create shape enclosure for either (custom shapes or) non-volume preserving.
          newEnclosureCommand = new CustomShapeEnclosure(oldEnclosureBody);
        }

        // The enclosure is created in the active window from the chosen shape and the same
        // contributing bodies and meshes, with 0 as the last argument.
        var createCommand = new CreateEnclosureCommand(ActiveWindow,
                    newEnclosureCommand, contributingBodies,
                    contributingMeshes, 0);

        // If the inner command fails, nothing is recorded or hidden, and the out body stays null.
        if (!Session.Current.ExecuteCommand(createCommand))
        {
          result = CreateEnclosureResult.Failed;
          return;
        }

        // No connected components, or a null or empty list of created bodies, counts as Failed
        // before any body is chosen.
        if (createCommand.Error == CreateEnclosureCommand.CreateEnclosureError.NoConnectedComponents
        || createCommand.CreatedBodies == null || !createCommand.CreatedBodies.Any())
        {
          result = CreateEnclosureResult.Failed;
          return;
        }

        double newEnclosureVolume = 0;

        // Keeps the created body with the largest volume; for several created bodies, for example
        // volumes 5, 12 and 3, it keeps the 12. newEnclosureVolume holds the volume of the body
        // kept so far.
        foreach (INominalBody newBody in createCommand.CreatedBodies)
        {
        double newVolumeTemp;
        if (!newBody.TryGetVolume(out newVolumeTemp))
        {
            Trace.WriteLine(string.Format("Failed to calculate volume for enclosure body {0}", newBody));
        }

        // The first created body is always taken, even if its volume could not be computed. Later
        // bodies replace it only with a strictly larger volume, so a tie keeps the earlier body.
        if (newEnclosureBody == null)
        {
            newEnclosureBody = newBody;
            newEnclosureVolume = newVolumeTemp;
        }
        else if (newVolumeTemp > newEnclosureVolume)
        {
            newEnclosureBody = newBody;
            newEnclosureVolume = newVolumeTemp;
        }
        }

        // The chosen body must carry an enclosure aspect, because UpdateEnclosureInternalFaceMap
        // maps contributing faces through that aspect's GetEnclosureFace.
        IEnclosureBodyAspect newEnclAspect = default(IEnclosureBodyAspect);
        if (!EnclosureBodyHelper.TryGetEnclosureAspect(newEnclosureBody, out newEnclAspect)
          || (newEnclAspect == null))
        {
          result = CreateEnclosureResult.Failed;
          return;
        }

        // Every map entry stores the new body's table id, so a body without an id fails here,
        // although the out value will still hold the body.
        if (!SpecialResultsBodyTable.TryGetBodyId(rootPart.Definition, newEnclosureBody, out newEnclosureBodyId))
        {
          result = CreateEnclosureResult.Failed;
          return;
        }

        // Partial is set first and multiple bodies second. A partial creation that also made two
        // bodies therefore reports MultipleRegionWarning.
        if (createCommand.Error == CreateEnclosureCommand.CreateEnclosureError.Partial)
        {
          result = CreateEnclosureResult.PartialFailure;
        }

        if (createCommand.CreatedBodies.Count > 1)
        {
          result = CreateEnclosureResult.MultipleRegionWarning;
        }

        Pair<uint, uint> oldBodyEnclBodyPair = new Pair<uint, uint>(oldEnclosureBodyId, oldEnclosureBodyId);
        Pair<uint, INominalBody> newEnclBodyPair = default(Pair<uint, INominalBody>);
        // Added only when missing. The cache check at the top returns early for this key, so in
        // normal flow the entry is new.
        if (!NewEnclosureData.BodyIdToNewEnclosure.TryGetValue(oldBodyEnclBodyPair, out newEnclBodyPair))
        {
          NewEnclosureData.BodyIdToNewEnclosure.Add(oldBodyEnclBodyPair, new Pair<uint, INominalBody>(newEnclosureBodyId, newEnclosureBody));
        }

        var newEnclosureFaceMap = new Dictionary<INominalFace, INominalFace>();

        // New faces are tried smallest area first. The query is deferred, so it is sorted again on
        // each pass of the outer loop.
        var newFaces = newEnclosureBody.Faces.OrderBy(f => f.ModelerFace.Area);

        // Each old face maps to the first new face with the same surface type, equal bounding box
        // and equal box center. Old faces with no match are left out of the map.
        foreach (INominalFace oldFace in oldEnclosureBody.Faces)
        {
          var oldModelerFace = oldFace.ModelerFace;
          foreach (INominalFace newFace in newFaces)
          {
            if (newFace.ModelerFace.SurfaceType == oldModelerFace.SurfaceType)
            {
              var oldBbox = oldFace.GetBoundingBox(Matrix.Identity);
              var newBbox = newFace.GetBoundingBox(Matrix.Identity);
              // Matching if face size and location are the same and shape is the same.
              if (oldBbox == newBbox && oldBbox.Center == newBbox.Center)
              {
                newEnclosureFaceMap.Add(oldFace, newFace);
                break;
              }
            }
          }
        }

        // Converts the face-object map to table ids. Pairs where either face has no id are traced
        // and skipped, not treated as failure.
        foreach (var enclFace in newEnclosureFaceMap)
        {
          uint oldFaceId;
          if (!SpecialResultsFaceTable.TryGetFaceId(rootPart.Definition, enclFace.Key, out oldFaceId))
          {
            Trace.Write(string.Format("Create New Enclosure: Unable to find ID for old face ({0})", enclFace.Key));
            continue;
          }

          uint newFaceId;
          if (!SpecialResultsFaceTable.TryGetFaceId(rootPart.Definition, enclFace.Value, out newFaceId))
          {
            Trace.Write(string.Format("Create New Enclosure: Unable to find ID for new face ({0})", enclFace.Value));
            continue;
          }

          // The nested map for the enclosure's (old id, old id) key is created on its first face
          // and extended for later faces. Each entry maps an old face id to (new body id, new face
          // id).
          IDictionary<uint, Pair<uint, uint>> oldBodyEnclBodyFaceMap;
          if (!NewEnclosureData.BodyToEnclFaceMapping.TryGetValue(oldBodyEnclBodyPair, out oldBodyEnclBodyFaceMap))
          {
            NewEnclosureData.BodyToEnclFaceMapping.Add(oldBodyEnclBodyPair, new Dictionary<uint, Pair<uint, uint>>()
                        {
                            {oldFaceId, new Pair<uint, uint>(newEnclosureBodyId, newFaceId)}
                        });
          }
          else
          {
            oldBodyEnclBodyFaceMap.Add(oldFaceId, new Pair<uint, uint>(newEnclosureBodyId, newFaceId));
          }
        }

        // The contributing bodies are mapped after the enclosure's own faces. A query for a
        // contributing body's face can then be redirected to the matching face of the new
        // enclosure.
        UpdateEnclosureInternalFaceMap(newEnclosureBody, newEnclAspect, oldEnclosureBodyId, newEnclosureBodyId, rootPart);

        // The old body is hidden in the active window's visual overrides and suppressed. Each
        // change is made only when it is not already in that state.
        var vo = ((IHasVisualOverrideProvider)ActiveWindow).VisualOverrides;
        if (AppearanceHelper.IsVisible(oldEnclosureBody, vo))
        {
          AppearanceHelper.SetVisible(oldEnclosureBody, false, vo);
        }

        if (!SuppressAttributeHelper.IsSuppressed(oldEnclosureBody))
        {
          SuppressAttributeHelper.SetSuppressAttribute(oldEnclosureBody, true);
        }
      }));

      // Assigned after the command has run, so it holds whatever body the lambda chose. That is
      // null if the command failed before a body was picked.
      replacementEnclosureBody = newEnclosureBody;

      return result;
    }

    /// <summary>
    /// Returns a volume only for closed bodies whose mass properties can be computed. Open bodies
    /// or a failed calculation give null, and callers treat null as "cannot compare".
    /// </summary>
    private static double? GetVolume(ISolidBody iBody)
    {
        if (!iBody.IsClosedBody)
        {
            return null;
        }

        double? ret = null;
        double volume;
        IList<Pair<double, Direction>> directions;
        Point3D centroid;
        double ixy;
        if (iBody.TryGetMassProperties(out volume, out centroid, false, out directions, out ixy))
        {
            ret = volume;
        }
        return ret;
    }

    /// <summary>
    /// For each contributing body of the new enclosure, this records under key (body id, old
    /// enclosure id) that the body now resolves to the new enclosure. It also maps each of the
    /// body's face ids to the id of the enclosure face that GetEnclosureFace returns. Existing
    /// entries are kept, and later duplicates are only traced.
    /// </summary>
    private static void UpdateEnclosureInternalFaceMap(INominalBody newEnclBody, 
      IEnclosureBodyAspect newEnclAspect, 
      uint oldEnclBodyId, uint newEnclBodyId, IPart rootPart)
    {
      foreach (var body in newEnclAspect.ContributingBodies)
      {
        uint bodyId;
        if (!SpecialResultsBodyTable.TryGetBodyId(rootPart.Definition, body, out bodyId))
        {
          Trace.Write(string.Format("Create New Enclosure: Unable to find ID for enclosure contributing body ({0})", body));
          continue;
        }

        IDictionary<uint, Pair<uint, uint>> newIdMap;
        // Keys use the old enclosure id because that is the id
        // GetTopologyReferencesFromRhLocations caches from the solution's original bodies and
        // passes back in when looking up replacements.
        Pair<uint, uint> oldBodyEnclBodyPair = new Pair<uint,uint>(bodyId, oldEnclBodyId);
        if(!NewEnclosureData.BodyToEnclFaceMapping.TryGetValue(oldBodyEnclBodyPair, out newIdMap))
        {
          newIdMap = new Dictionary<uint, Pair<uint, uint>>();
          NewEnclosureData.BodyToEnclFaceMapping.Add(oldBodyEnclBodyPair, newIdMap);
        }

        Pair<uint,INominalBody> tempNewEnclPair;
        if(!NewEnclosureData.BodyIdToNewEnclosure.TryGetValue(
          oldBodyEnclBodyPair, out tempNewEnclPair))
        {
          // Registers the contributing body itself as redirected. For example, with old enclosure
          // 12 replaced by body 40, key (5, 12) sends a request for part 5 to body 40.
          NewEnclosureData.BodyIdToNewEnclosure.Add(oldBodyEnclBodyPair, new Pair<uint,INominalBody>(newEnclBodyId, newEnclBody));
        }

        foreach (INominalFace face in body.Faces)
        {
          uint bodyFaceId;
          if (!SpecialResultsFaceTable.TryGetFaceId(rootPart.Definition, face, out bodyFaceId))
          {
            Trace.Write(string.Format("Create New Enclosure: Unable to find ID for face ({0}) of enclosure contributing body (body ID: {1})", face, bodyId));
            continue;
          }

          // Returns null when no enclosure face corresponds to this face, and such faces are
          // skipped without tracing.
          INominalFace enclFace = newEnclAspect.GetEnclosureFace(face);
          if (enclFace == null)
          {
            // If no face in the enclosure matches (e.g. containing bodies were overlapping), skip.
            continue;
          }

          uint enclFaceId;
          if (!SpecialResultsFaceTable.TryGetFaceId(rootPart.Definition, enclFace, out enclFaceId))
          {
            Trace.Write(string.Format("Create New Enclosure: Unable to find ID for face ({0}) of new enclosure body (body ID: {1})", enclFace, newEnclBodyId));
            continue;
          }

          Pair<uint, uint> tempNewIDMap;
          // The first mapping for a face id wins, so a second source for the same face cannot
          // overwrite it.
          if (!newIdMap.TryGetValue(bodyFaceId, out tempNewIDMap))
          {
            newIdMap.Add(bodyFaceId, new Pair<uint, uint>(newEnclBodyId, enclFaceId));
          }
          else
          {
            Trace.Write("Create New Enclosure: Face id already in mapping table.");
          }
        }
      }
    }

    /// <summary>
    /// An iterator, so nothing runs until it is enumerated, including building replacement
    /// enclosures in GetRhSolutionDomainEvals. A document without a model manager yields nothing,
    /// and evaluations with no topology reference are skipped.
    /// </summary>
    public static IEnumerable<IMelmedexTopologyReference> GetRhSolutionDomain(IDocument document, uint solutionId)
    {
      if (GetModelManager(document) == null)
      {
        Trace.WriteLine("No Model Manager");
        yield break;
      }

      IMelmedexModelingQueryHelper queryHelper = GetModelingQueryHelper(document);
      foreach (var eval in GetRhSolutionDomainEvals(document, solutionId))
      {
          var topoRef = queryHelper.GetTopologyReferenceFromEvaluation(eval);
          if (topoRef == null)
          {
              continue;
          }
          yield return topoRef;
      }
    }

    /// <summary>
    /// For each nominal body of the solution, this tries to build a replacement enclosure, folds
    /// the outcome into EnclosureCreationResults, and yields the replacement for Success,
    /// PartialFailure and MultipleRegionWarning. Otherwise it yields the original body. For
    /// NotRequired the two are the same body anyway.
    /// </summary>
    private static IEnumerable<IEvaluation> GetRhSolutionDomainEvals(IDocument document, uint solutionId)
    {
      foreach (INominalBody nominalBody in GetSolutionNomBodies(document, solutionId))
      {
        INominalBody replacementBody;
        var createResult = TryCreateBodiesSubtractedEnclosure(nominalBody, out replacementBody);

        CreateEnclosureResult tempResult;
        if (EnclosureCreationResults.TryGetValue(solutionId, out tempResult))
        {
          // Keeps the worst outcome. For example, Success then Failed stores Failed, and a later
          // Success does not lower it, because it is not greater.
          if(createResult > tempResult)
          {
            EnclosureCreationResults[solutionId] = createResult;
          }
        }
        else
        {
          EnclosureCreationResults.Add(solutionId, createResult);
        }

        IEvaluation domainBody = nominalBody;
        switch (createResult)
        {
          case CreateEnclosureResult.Success:
          case CreateEnclosureResult.PartialFailure:
          case CreateEnclosureResult.MultipleRegionWarning:
            domainBody = replacementBody;
            break;
          default:
            break;
        }

        yield return domainBody;
      }
      yield break;
    }

    /// <summary>
    /// Walks every solution under the root part whose CachedSolutionId matches, without stopping at
    /// the first, and yields its nominal bodies. Bodies of other kinds are traced and skipped. A
    /// missing root part yields nothing.
    /// </summary>
    private static IEnumerable<INominalBody> GetSolutionNomBodies(IDocument document, uint solutionId)
    {
      var rootPart = GetRootPartFromDocument(document);
      if (rootPart == null)
      {
        yield break;
      }

      foreach (ISpecialResultsSolution solution in rootPart.GetChildren<ISpecialResultsSolution>())
      {
        if (solution.CachedSolutionId != solutionId)
        {
          continue;
        }

        foreach (var body in solution.Bodies)
        {
          var nomBody = body as INominalBody;
          if (nomBody == null)
          {
            Trace.WriteLine(string.Format("Solution Domain: Transfer of {0} is not supported.", body));
            continue;
          }
          yield return nomBody;
        }
      }
      yield break;
    }

    /// <summary>
    /// Returns the first solution under the root part with the matching CachedSolutionId, or null
    /// when there is none or no root part.
    /// </summary>
    private static ISpecialResultsSolution GetSolutionFromId(IDocument document, uint solutionId)
    {
      IPart rootPart = GetRootPartFromDocument(document);
      if (rootPart != null)
      {
        foreach (ISpecialResultsSolution solution in rootPart.GetChildren<ISpecialResultsSolution>())
        {
          if (solution.CachedSolutionId == solutionId)
          {
            return solution;
          }
        }
      }
      return null;
    }

    public struct SolutionSettings
    {
      public double SolverEndTime { get; private set; }

      public SolutionSettings(double solverEndTime)
      {
        SolverEndTime = solverEndTime;
      }
    }

    /// <summary>
    /// Expects solutionId to name an existing solution, because the settings are read straight from
    /// the solution that GetSolutionFromId returns.
    /// </summary>
    public static SolutionSettings GetSolutionSettings(IDocument document, uint solutionId)
    {
      return new SolutionSettings(GetSolutionFromId(document, solutionId).Settings.SolverEndTime);
    }

    /// <summary>
    /// Plain value holders, so a caller can build the location interfaces from raw part and surface
    /// ids. The ids are fixed at construction.
    /// </summary>
    public class ApolloSurfaceLocationWrapper : IApolloSurfaceLocation, IApolloLocation
    {
      private uint partId;
      private uint surfaceId;

      public uint PartId
      {
        get { return partId; }
      }

      public uint SurfaceId
      {
        get { return surfaceId; }
      }

      public ApolloSurfaceLocationWrapper(uint partId, uint surfaceId)
      {
        this.partId = partId;
        this.surfaceId = surfaceId;
      }
    }

    public class ApolloPartLocationWrapper : IApolloPartLocation, IApolloLocation
    {
      private uint partId;

      public uint PartId
      {
        get { return partId; }
      }

      public ApolloPartLocationWrapper(uint partId)
      {
        this.partId = partId;
      }
    }

    /// <summary>
    /// Carries no data. Being of this type alone makes GetEvalsFromLocation treat it as a global
    /// location.
    /// </summary>
    public class ApolloGlobalLocationWrapper : IApolloGlobalLocation, IApolloLocation
    {
      public ApolloGlobalLocationWrapper()
      {
      }
    }

    /// <summary>
    /// Resolves host locations to topology references, lazily. It needs a model manager and a root
    /// part. It refreshes the cached enclosure id when the document or solution changes, then
    /// resolves each location in turn. Without a solution id, global and all-parts locations yield
    /// every body reference. Other locations go through GetEvalsFromLocation, and null references
    /// are dropped.
    /// </summary>
    public static IEnumerable<IMelmedexTopologyReference> GetTopologyReferencesFromRhLocations(IDocument document, IEnumerable<IApolloLocation> locations, uint? solutionId = null)
    {
      if (GetModelManager(document) == null)
      {
        Trace.WriteLine("No Model Manager");
        yield break;
      }

      IPart rootPart = GetRootPartFromDocument(document);
      if (rootPart == null)
      {
        yield break;
      }

      IMelmedexModelingQueryHelper queryHelper = GetModelingQueryHelper(document);
      // A new document invalidates the cached enclosure id, because body ids from another document
      // mean nothing here.
      if (currentDoc != document)
      {
        currentDoc = document;
        enclosureBodyId = null;
      }

      // Calling with solution 7 and then 7 again keeps the cache. Calling with 8 resets it. A call
      // without a solution id leaves both cached values as they were.
      if (solutionId.HasValue && !(currentSolutionId.HasValue && solutionId.Value == currentSolutionId.Value))
      {
        currentSolutionId = solutionId;
        enclosureBodyId = null;
      }

      // The search runs only while nothing is cached. If no solution body has an enclosure aspect
      // or a table id, the value stays null and the search repeats on the next call.
      if (solutionId.HasValue && !enclosureBodyId.HasValue)
      {
        var nominalBody = GetSolutionNomBodies(document, solutionId.Value).FirstOrDefault(b => b.GetChildren<IEnclosureBodyAspect>().Any());

        uint tempEnclosureBodyId;
        if (nominalBody != null
          && SpecialResultsBodyTable.TryGetBodyId(rootPart.Definition, nominalBody, out tempEnclosureBodyId))
        {
          enclosureBodyId = tempEnclosureBodyId;
        }
      }

      foreach (var location in locations)
      {
        var partLocation = location as IApolloPartLocation;

        // With a solution id, global and all-parts locations do not take this branch. They go
        // through GetEvalsFromLocation and resolve to the solution domain, with its replacement
        // enclosures, instead of every body.
        if (solutionId.HasValue == false && (location is IApolloGlobalLocation || (partLocation != null && partLocation.PartId == ApolloPartLocation.AllParts)))
        {
          foreach (var topologyRef in queryHelper.GetAllBodyTopologyReferences())
          {
            yield return topologyRef;
          }
        }
        else
        {
          foreach (IEvaluation eval in GetEvalsFromLocation(document, rootPart, solutionId, location, false))
          {
            var topoRef = queryHelper.GetTopologyReferenceFromEvaluation(eval);
            if (topoRef == null)
            {
              continue;
            }
            yield return topoRef;
          }
        }
      }

      yield break;
    }

    /// <summary>
    /// Tests the location against the global, surface and part interfaces in that order, and yields
    /// from each branch that matches. In test mode it traces instead of yielding. A global location
    /// with no solution id yields nothing here.
    /// </summary>
    private static IEnumerable<IEvaluation> GetEvalsFromLocation(IDocument document, IPart rootPart, uint? solutionId, IApolloLocation location, bool test)
    {
      var partLocation = location as IApolloPartLocation;
      var surfaceLocation = location as IApolloSurfaceLocation;

      if (location is IApolloGlobalLocation)
      {
        if (test)
        {
          Trace.WriteLine("Global Location");
          yield break;
        }

        if (solutionId.HasValue)
        {
          foreach (IEvaluation eval in GetRhSolutionDomainEvals(document, solutionId.Value))
          {
            yield return eval;
          }
        }
      }

      if (surfaceLocation != null)
      {
        uint partId = surfaceLocation.PartId;
        uint surfaceId = surfaceLocation.SurfaceId;

        // Passes the static enclosureBodyId cached by the caller. Surface lookups can then be
        // redirected to a replacement enclosure's faces.
        foreach (IEvaluation eval in GetFaceEvalFromFaceId(document, rootPart, partId, surfaceId, solutionId,
            enclosureBodyId, test))
        {
          yield return eval;
        }
      }

      if (partLocation != null)
      {
        uint partId = partLocation.PartId;
        foreach (IEvaluation eval in GetBodyEvalFromPartId(document, rootPart, partId, solutionId, enclosureBodyId, test))
        {
          yield return eval;
        }
      }
      yield break;
    }

    /// <summary>
    /// Resolves one part id to a nominal body. AllParts gives the whole solution domain (outside
    /// test mode) when a solution id is given. Otherwise, a (part id, enclosure id) entry in
    /// BodyIdToNewEnclosure redirects to the new enclosure, and failing that the body table is
    /// used. Anything that is not an INominalBody yields nothing.
    /// </summary>
    private static IEnumerable<IEvaluation> GetBodyEvalFromPartId(IDocument document, IPart rootPart, uint bodyId, uint? solutionId, uint? enclBodyId, bool test)
    {
      if (bodyId == ApolloPartLocation.AllParts)
      {
        if (test == false && solutionId.HasValue)
        {
          foreach (IEvaluation eval in GetRhSolutionDomainEvals(document, solutionId.Value))
          {
            yield return eval;
          }
        }
        else if (test)
        {
          Trace.WriteLine(string.Format("Body Reference: All bodies, BodyId = {0}", bodyId));
        }
        yield break;
      }

      IEvaluation triBody = null;

      Pair<uint, INominalBody> newEnclPair = default(Pair<uint, INominalBody>);
      // For example, with enclosure 12 replaced by body 40, part 12 (key (12, 12)) and
      // contributing part 5 (key (5, 12)) both resolve to body 40.
      if (enclBodyId.HasValue && NewEnclosureData.BodyIdToNewEnclosure.TryGetValue(
        new Pair<uint,uint>(bodyId, enclBodyId.Value), out newEnclPair))
      {
        bodyId = newEnclPair.First;
        triBody = newEnclPair.Second;
      }
      else if(!SpecialResultsBodyTable.TryGetBodyFromId(rootPart.Definition, bodyId, out triBody))
      {
        Trace.WriteLine(string.Format("Part Location Mapping - Part Location: Can't find body {0} in table.", bodyId));
        yield break;
      }

      INominalBody nomBody = triBody as INominalBody;
      if (nomBody == null)
      {
        Trace.WriteLine(string.Format("Part Location Mapping: {0} is not INominalBody.", triBody));
        yield break;
      }

      if (test == false)
      {
        yield return nomBody;
      }
      else
      {
        Trace.WriteLine(string.Format("Body Refernece: {0}, BodyId = {1}", nomBody, bodyId));
      }
    }

    /// <summary>
    /// Resolves a part id and face id to faces. If the part is replaced, requested face ids are
    /// translated through BodyToEnclFaceMapping, and the body switches to the new enclosure once at
    /// least one id translates. AllSurfaces on both ids first yields every face of every body in
    /// the root part. Faces are re-paired with the body's occurrence before being yielded.
    /// </summary>
    private static IEnumerable<IEvaluation> GetFaceEvalFromFaceId(IDocument document, IPart rootPart, uint bodyId, uint faceId, uint? solutionId, uint? enclBodyId, bool test)
    {
      if (bodyId == ApolloSurfaceLocation.AllSurfaces)
      {
        // AllSurfaces for the part is accepted only together with AllSurfaces for the face. A
        // specific face on every part is rejected with a trace.
        if (faceId != ApolloSurfaceLocation.AllSurfaces)
        {
          Trace.WriteLine("Face Location Mapping: bodyId is AllSurfaces, but faceId is not.");
          yield break;
        }

        if (test)
        {
          Trace.WriteLine(string.Format("Face Reference: All faces of all bodies, BodyId = {0}, FaceId = {1}", bodyId, faceId));
          yield break;
        }

        foreach (INominalBody bodyEval in rootPart.WalkAllBodies)
        {
          foreach (INominalFace faceEval in bodyEval.Faces)
          {
            yield return faceEval;
          }
        }
      }

      IEvaluation triBody = null;

      if (!SpecialResultsBodyTable.TryGetBodyFromId(rootPart.Definition, bodyId, out triBody))
      {
        Trace.WriteLine(string.Format("Face Location Mapping: Can't find body {0} in table.", bodyId));
        yield break;
      }

      INominalBody nomBody = triBody as INominalBody;
      if (nomBody == null)
      {
        Trace.WriteLine(string.Format("Face Location Mapping: {0} is not INominalBody.", triBody));
        yield break;
      }

      // Collects the face ids to look up on the final body, which is either the original body or
      // its replacement enclosure.
      HashSet<uint> mappedFaceIds = new HashSet<uint>();

      Pair<uint, INominalBody> newEnclPair = default(Pair<uint,INominalBody>);
      // For example, part 5 face 3 with the map entry 3 → (40, 17) resolves face 17 on body 40.
      // When no requested id translates, the body is not switched and no face is yielded.
      if(enclBodyId.HasValue && NewEnclosureData.BodyIdToNewEnclosure.TryGetValue(
        new Pair<uint,uint>(bodyId,enclBodyId.Value),out newEnclPair))
      {
        HashSet<uint> sourceFaceIds = new HashSet<uint>();
        // AllSurfaces expands to every face id of the original body, so each one can be translated
        // separately. Faces without a table id are traced and left out.
        if (faceId == ApolloSurfaceLocation.AllSurfaces)
        {
          foreach (INominalFace face in nomBody.Faces)
          {
            uint tempFaceId;
            if (!SpecialResultsFaceTable.TryGetFaceId(rootPart.Definition, face, out tempFaceId))
            {
              Trace.WriteLine(string.Format("Face Location Mapping: Can't find id for face {0}", face));
              continue;
            }
            sourceFaceIds.Add(tempFaceId);
          }
        }
        else
        {
          sourceFaceIds.Add(faceId);
        }

        IDictionary<uint, Pair<uint, uint>> newIdMap;

        if (NewEnclosureData.BodyToEnclFaceMapping.TryGetValue(new Pair<uint, uint>(bodyId, enclBodyId.Value),
          out newIdMap))
        {
          bool anyNewIdsAdded = false;
          foreach (uint sourceFaceId in sourceFaceIds)
          {
            Pair<uint, uint> newIdsResult;
            if (newIdMap.TryGetValue(sourceFaceId, out newIdsResult))
            {
              mappedFaceIds.Add(newIdsResult.Second);
              anyNewIdsAdded = true;
            }
            else
            {
              Trace.WriteLine("Can't find matching enclosure face id.");
            }
          }

          if (anyNewIdsAdded)
          {
            bodyId = newEnclPair.First;
            nomBody = newEnclPair.Second;
          }
        }
      }
      else
      {
        // With no replacement, the requested face id is used as it is. An AllSurfaces request is
        // handled by the whole-body branch just below when no enclosure id is cached.
        mappedFaceIds.Add(faceId);
      }

      if (!enclBodyId.HasValue // Transfer trimmed body normally only if an enclosure is not being transferred
        && faceId == ApolloSurfaceLocation.AllSurfaces) // and all faces are requested
      {
        if (test == false)
        {
          foreach (INominalFace faceEval in nomBody.Faces)
          {
            yield return faceEval;
          }
        }
        else
        {
          Trace.WriteLine(string.Format("Face Reference: {0}, BodyId = {1} - All Surfaces", nomBody, bodyId));
        }
        yield break;
      }

      // Ids that do not exist on the chosen body are traced and skipped, so the result can hold
      // fewer faces than were requested.
      foreach (uint tempFaceId in mappedFaceIds)
      {
        IEvaluation triFace;

        if (!SpecialResultsFaceTable.TryGetFaceFromId(rootPart.Definition, nomBody, tempFaceId, out triFace))
        {
          Trace.WriteLine(string.Format("Face Location Mapping: Can't find face {0} in {1}", tempFaceId, nomBody));
          continue;
        }
        IEvaluation pairEval = Occurrence.GetEquivalentOccurrence(nomBody, triFace);
        if (test == false)
        {
          yield return pairEval;
        }
        else
        {
          Trace.WriteLine(string.Format("Face Reference: {0}, BodyId = {1}, FaceId = {2}", pairEval, bodyId, tempFaceId));
        }
      }
    }

    /// <summary>
    /// Runs the location-mapping test for a document. ApolloDebugInfo receives the root part,
    /// GetEvalsFromLocation and a lambda that fills enclosureBodyId for a solution. Unlike
    /// GetTopologyReferencesFromRhLocations, the lambda does not reset the cache when the document
    /// or solution changes.
    /// </summary>
    public static void TestGetTopologyReferencesFromRhLocations(IDocument document)
    {
      IPart rootPart = GetRootPartFromDocument(document);
      if (rootPart == null)
      {
        return;
      }

      Action<uint?> SetEnclosureBodyId = new Action<uint?>((uint? solId) =>
      {
        if (solId.HasValue && !enclosureBodyId.HasValue)
        {
          var nominalBody = GetSolutionNomBodies(document, solId.Value).FirstOrDefault(b => b.GetChildren<IEnclosureBodyAspect>().Any());

          uint tempEnclosureBodyId;
          if (nominalBody != null
            && SpecialResultsBodyTable.TryGetBodyId(rootPart.Definition, nominalBody, out tempEnclosureBodyId))
          {
            enclosureBodyId = tempEnclosureBodyId;
          }
        }
      });

      ApolloDebugInfo.TestGetTopologyReferencesFromRhLocations(document, rootPart, GetEvalsFromLocation, SetEnclosureBodyId);
    }

    /// <summary>
    /// Setting the same value again is ignored, except for Phase3, which runs its action again on
    /// each set. Going from Phase1 to Phase2 calls SwitchToCockpitUI. Phase3 starts EditMechanical
    /// on a thread-pool task, so the setter returns without waiting for it.
    /// </summary>
    public static SimulationPhaseType SimulationPhase
    {
        get
        {
            return simulationPhase;
        }
        set
        {
            if (simulationPhase == value && SimulationPhaseType.Phase3 != simulationPhase)
                return;

            var oldPhase = simulationPhase;
            simulationPhase = value;
            if (simulationPhase == SimulationPhaseType.Phase2 && oldPhase == SimulationPhaseType.Phase1)
            {
                SwitchToCockpitUI();
            }

            if (simulationPhase == SimulationPhaseType.Phase3)
            {
                System.Threading.Tasks.Task.Factory.StartNew(EditMechanical);
            }
        }
    }

    /// <summary>
    /// Runs only when special results are present and connected and a result is shown. Both the
    /// result display and the legend are turned off.
    /// </summary>
    static void SwitchToCockpitUI()
    {
      // HACK: turn off special results display during live transfer
      if (SpecialResultsUtilities.SpecialResultsPresentAndConnected()
        && MainForm.Instance.SpecialResults.ResultShown)
      {
        MainForm.Instance.SpecialResults.TurnOffAllResultsDisplay();
        MainForm.Instance.SpecialResults.ShowLegend(false);
      }
    }

    public static bool ShowScriptEditor { get; set; }

    public static bool FacetsTabVisible { get; set; }

    /// <summary>
    /// Public flag that no code here reads or writes.
    /// </summary>
    public static bool ShowReturnPopup = true;

    /// <summary>
    /// Set by Start from the application form. Most UI methods below, and the static constructor
    /// through ScriptEditorVisible, assume it is set once they actually change anything.
    /// </summary>
    private static MainForm mainForm;
    /// <summary>
    /// Created the first time ScriptEditorVisible becomes true. command_Execute asks it for
    /// permission to close before returning to the host.
    /// </summary>
    private static ScriptEditorDockItem scriptEditor;
    private static ScriptConsoleDockItem scriptConsole;
    /// <summary>
    /// Replaced by InitializeMessaging for each OpenFile call and filled by Session_CommandStatus
    /// while that call runs.
    /// </summary>
    private static HashSet<ResultMessage> messageList;
    private static AimAppWindow aimAppWindow;

    /// <summary>
    /// Set only by the Start overload that takes a host. StopJournal writes replay scripts only
    /// when it is non-null.
    /// </summary>
    private static IFullEmbeddingHost host;

    public static bool HasJournalingHost
    {
      get { return host != null; }
    }

    /// <summary>
    /// Evaluated on every access, so the single-window or multi-window branches below follow the
    /// current option values rather than those at startup.
    /// </summary>
    public static bool IsMultiWindowPrototype
    {
      get
      {
        return ApplicationHelper.Instance.IsEmbedded && IncubatorOptions.AimEmbeddedMultiWindow;
      }
    }

    public static bool IsCockpit
    {
      get
      {
        return IncubatorOptions.ShowCockpit;
      }
    }

    private static string AimDemoWrongConfigMessage = "This is the wrong build configuration for the AIM Demo.";

    /// <summary>
    /// Starts at Phase1, so the first move to Phase2 triggers SwitchToCockpitUI.
    /// </summary>
    private static SimulationPhaseType simulationPhase = SimulationPhaseType.Phase1;

    public enum SimulationPhaseType
    {
        Phase1,
        Phase2,
        Phase3
    }

    public static void EditMechanical()
    {
      throw new NotImplementedException(AimDemoWrongConfigMessage);
    }

    public static int GetSolutionTypeFromAim()
    {
      throw new NotImplementedException(AimDemoWrongConfigMessage);
    }

    static void FindAim()
    {
      throw new NotImplementedException(AimDemoWrongConfigMessage);
    }

    static void TransferRhBcs()
    {
      throw new NotImplementedException(AimDemoWrongConfigMessage);
    }

    private static bool scriptEditorVisible = false;
    private static bool scriptEditorInitialized = false;
    private static bool embeddedWindowVisible = false;

    /// <summary>
    /// The first time it is set to true, it creates the script editor and console docks, fills the
    /// container with both, and adds them to the container. Later changes only show or hide the
    /// panel. A wait cursor is shown for the duration. Turning it on needs container to exist, so
    /// DetachAll must come first.
    /// </summary>
    public static bool ScriptEditorVisible
    {
      get { return scriptEditorVisible; }
      set
      {
        using (new SetWaitCursor())
        {
          // Returning early when the value does not change is what lets the static constructor set
          // false without touching container, which is still null then.
          if (scriptEditorVisible == value)
            return;
          scriptEditorVisible = value;

          if (scriptEditorVisible && !scriptEditorInitialized)
          {
            scriptEditor = new ScriptEditorDockItem(mainForm);
            scriptEditor.Initialize();
            Control scriptControl = scriptEditor.Control;
            scriptControl.Dock = DockStyle.Fill;
            scriptConsole = new ScriptConsoleDockItem(mainForm);
            scriptConsole.Initialize();
            Control scriptConsoleControl = scriptConsole.Control;
            scriptControl.Dock = DockStyle.Fill;
            scriptConsoleControl.Dock = DockStyle.Fill;
            container.AddScriptEditor(scriptControl, scriptConsoleControl);
            scriptEditorInitialized = true;
          }
          container.ShowScriptEditorPanel(scriptEditorVisible);
        }
      }
    }
    /// <summary>
    /// Showing grabs the 3D input device for the main form handle and opens a new journal. Hiding
    /// releases the device and stops the journal, which writes the replay script when a host
    /// exists. The input hooks act only while this is true.
    /// </summary>
    public static bool EmbeddedWindowVisible
    {
      get { return embeddedWindowVisible; }
      set
      {
        if (value == embeddedWindowVisible) return;
        embeddedWindowVisible = value;
        // Equation tool editor windows are shown or hidden together with the embedded window.
        if (MainForm.ActiveTool is EquationTool)
        {
          (MainForm.ActiveTool as EquationTool).ShowEditorWindows(value);
        }
        if (embeddedWindowVisible)
        {
          ThreeDConnexion.Attach(mainForm.Handle, MainForm.LicensedProductTitle);
          ThreeDConnexion.GrabDevice(mainForm.Handle, true);
          StartJournal();
        }
        else
        {
          ThreeDConnexion.GiveDevice(mainForm.Handle);
          ThreeDConnexion.Detach(mainForm.Handle);
          StopJournal();
        }
      }
    }

    public enum Mode
    {
      Modeling,
      Meshing
    }

    /// <summary>
    /// Switches the ribbon to the tab behind the named tab command for the mode. An unknown mode,
    /// or a command the manager cannot find, leaves the ribbon unchanged.
    /// </summary>
    public static void SetMode(Mode mode)
    {
      UICommand modeCommand = null;
      switch (mode)
      {
        case Mode.Modeling:
          modeCommand = UICommandManager.Instance.GetUICommand("DesignRibbonTab");
          break;
        case Mode.Meshing:
          modeCommand = UICommandManager.Instance.GetUICommand("Ami.ControlsRibbonTab");
          break;
        default:
          break;
      }

      if (modeCommand != null)
      {
        RibbonManager.Instance.ActivateRibbonTab(modeCommand, true, false, false);
      }
    }

    /// <summary>
    /// Raised by command_Execute once its popups are closed. The host subscribes here to learn that
    /// the user asked to go back.
    /// </summary>
    public static event EventHandler ReturnToAim;

    public class ScriptGeneratedEventArgs : EventArgs
    {
      public string Script { get; private set; }

      public ScriptGeneratedEventArgs(string script)
      {
        Script = script;
      }
    }

    /// <summary>
    /// Having any subscriber makes IsRecordScriptEnabled true.
    /// </summary>
    public static event EventHandler<ScriptGeneratedEventArgs> ScriptGenerated;
    /// <summary>
    /// Re-raised from the modeling module's own event by OnGeometryModelChanged, with a null
    /// sender.
    /// </summary>
    public static event EventHandler GeometryModelChanged;

    /// <summary>
    /// Sets the defaults before any member is used. Setting ScriptEditorVisible to false here does
    /// nothing, because the field is already false.
    /// </summary>
    static FullEmbedding()
    {
      ShowScriptEditor = false;
      ScriptEditorVisible = false;
      FacetsTabVisible = false;
    }

    /// <summary>
    /// Runs the same path as the return-to-host buttons. The sender is null, so the branch that
    /// starts a background transfer in multi-window mode does not run.
    /// </summary>
    public static void ExitMode()
    {
      command_Execute(null, null);
    }

    private static bool isMinimal = false;
    /// <summary>
    /// True when the flag was set, or when the SC_AIM_MINIMAL environment variable exists with any
    /// value. Setting the property to false cannot override the environment variable.
    /// </summary>
    public static bool IsMinimal
    {
      get
      {
        return isMinimal || Environment.GetEnvironmentVariable("SC_AIM_MINIMAL") != null;
      }
      set
      {
                isMinimal = value;
      }
    }

    /// <summary>
    /// Guards against repeated Start calls only in multi-window mode. In single-window mode every
    /// call runs the full setup.
    /// </summary>
    private static bool started = false;

    private static bool addedCommandEvent;

    /// <summary>
    /// The same as the two-argument Start, but first stores the host used later for journal replay
    /// scripts.
    /// </summary>
    public static void Start(List<string> enabledIncubators, IFullEmbeddingHost host, bool visible = false)
    {
      FullEmbedding.host = host;
      Start(enabledIncubators, visible);
    }

    /// <summary>
    /// Registers the embedded host container and runs the bootstrapper, both before the repeat
    /// guard. Then it sets up logging and incubator options, initializes the build version, license
    /// and main form, and registers the return and journaling commands. Finally it shows the form
    /// and forwards geometry-change events. The form is headless unless the multi-window option is
    /// on.
    /// </summary>
    public static void Start(List<string> enabledIncubators, bool visible = false)
    {
      IUnityContainer rootContainer = IoC.ContainerRepository.RootContainer;
      rootContainer.RegisterType<IHostContainer, Core.MainFormHostContainer>(new InjectionConstructor(EmbeddingType.Embedded));
      new Core.Bootstrapper().Run(rootContainer);
      if (IsMultiWindowPrototype)
      {
        if (started)
          return;
        else
          started = true;
      }

      // Trace listeners are set up only when SC_AIM_LOG is present in the environment.
      if (Environment.GetEnvironmentVariable("SC_AIM_LOG") != null)
        Program.SetupListeners();

      CommandLine.Instance.NewStatusBar = true;
      InitializeIncubators(enabledIncubators);

      // workaround: must set file version first to initialize learning resources
      BuildVersion.Instance.Initialize(Program.InitializeFileVersion());

      FacetsTabVisible = IncubatorOptions.FacetsEnabledForAIM;

      License.Initialize(true, false, 1, 0, false);
      // The license result is only traced. Start carries on whether it is valid or not.
      bool licenseIsValid = Program.LicenseIsValid;
      Trace.WriteLine("Embedding.Initialize license check: " + licenseIsValid);

      mainForm = Application.Instance.ApplicationForm;
      mainForm.Headless = !IsMultiWindowPrototype;
      mainForm.RibbonControl.BackgroundImage = null;
      mainForm.RibbonControl.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      // Shrinks the ribbon's tab group height by 4 pixels from whatever the form set.
      mainForm.RibbonControl.TabGroupHeight -= 4;
      mainForm.UpdateRibbonItemsForEmbedded();
      
      CreateEditGeometryCommands();
      AddJournalingToDebugMenu();
      if (IsMultiWindowPrototype)
      {
        FindAim();
        UICommandHelper.SetCommandHandlers("AimDemoSendGeometryOnly", command_Execute, null, true);
      }

      if (!IsMultiWindowPrototype)
      {
        mainForm.Width = 5000;
      }
      mainForm.Show();
      
      // In overlay mode, the resolved overlay view model is switched into embedded editing. Stop
      // switches it back.
      if (CommandLine.Instance.ModeOverlay)
      {
        IUnityContainer container = IoC.ContainerRepository.RootContainer;
        var overlayModel = container.Resolve<StandardOverlayViewModel>();
        overlayModel.EmbeddedEditingModeEnabled = true;
      }

      // Each Start call adds this subscription. Stop does not remove it.
      MelmedexModelingModule.GeometryModelChanged += OnGeometryModelChanged;
    }

    /// <summary>
    /// Enables incubator options from three sources in order: environment variables, the passed
    /// list and the ANS_MM_INCUBATORS string. Modeling integration and small-units modeling are
    /// always turned on. The special-results check runs last, so it sees options from every earlier
    /// source.
    /// </summary>
    internal static void InitializeIncubators(List<string> enabledIncubators)
    {
      if (Environment.GetEnvironmentVariable("SC_AIM_JOURNALING") != null)
        IncubatorOptions.Default.SetOption(IncubatorOptions.AIMJournalingText, true);
      IncubatorOptions.Default.SetOption(IncubatorOptions.MelmedexModelingIntegrationText, true);
      foreach (string incubator in enabledIncubators)
      {
        // This one name selects the modeler through command-line arguments instead of being set as
        // an option. Every other name is enabled as an option of that name.
        if (incubator.Equals("ModelerParasolid"))
        {
          CommandLine.Instance.ModelerArguments = "parasolid";
          Trace.WriteLine("Parasolid modeler enabled.");
        }
        else
        {
          IncubatorOptions.Default.SetOption(incubator, true);
        }
      }
      IncubatorOptions.SmallUnitsModeling = true;

      if (Environment.GetEnvironmentVariable("SC_AIM_MESH") != null)
        IncubatorOptions.Default.SetOption(IncubatorOptions.MelmedexMeshingIntegrationText, true);

      var optionsParam = Environment.GetEnvironmentVariable("ANS_MM_INCUBATORS");
      if (!String.IsNullOrEmpty(optionsParam))
      {
        // Applied after the list, so options named in this variable are set after those passed in
        // by the caller.
        IncubatorOptions.Default.SetOptionsFromString(optionsParam, true);
      }

      if (IncubatorOptions.AimSpecialResults)
      {
        CommandLine.Instance.EnableSpecialResultsFull();
      }
    }

    /// <summary>
    /// Registers three commands that all run command_Execute: the onscreen button, the
    /// application-menu entry and the plain command. DetachAll and UpdateApplicationMenu bind
    /// ribbon items to them by these names.
    /// </summary>
    private static void CreateEditGeometryCommands()
    {
      var uiCommand = new UICommand
      {
        CommandName = "ReturnToAimButton",
        Text = Resources.EmbeddedReturnToAimOnscreenButtonText,
        Hint = StringHelper.StripHtml(Resources.EmbeddedReturnToAimBeaconHint),
        HelpId = "AIMGeometryModelingGuide",
        Image = ImageResources.aimClose,
        LargeImage = ImageResources.aimClose32
      };
      UICommandManager.Instance.UICommands.Add(uiCommand);
      uiCommand.Execute += command_Execute;

      uiCommand = new UICommand
      {
        CommandName = "ModelMenuReturnToAimButton",
        Text = Resources.EmbeddedReturnToAimModelMenuText,
        Hint = StringHelper.StripHtml(Resources.EmbeddedReturnToAimModelMenuHint),
        HelpId = "AIMGeometryModelingGuide",
        Image = ImageResources.aimClose32
      };
      UICommandManager.Instance.UICommands.Add(uiCommand);
      uiCommand.Execute += command_Execute;

      uiCommand = new UICommand
      {
        CommandName = "ReturnToAim",
        Image = ImageResources.ReturnToAim
      };
      UICommandManager.Instance.UICommands.Add(uiCommand);
      uiCommand.Execute += command_Execute;
    }

    /// <summary>
    /// Handles every way of returning to the host. If the script editor is shown and cancels its
    /// closing, for example with unsaved changes, nothing else happens. Otherwise it resets
    /// multi-touch, closes the mini toolbar, status and popup windows, and raises ReturnToAim. In
    /// multi-window mode, a UICommand sender other than the send-geometry-only command also starts
    /// a background transfer task.
    /// </summary>
    private static void command_Execute(object sender, UICommandEventArgs e)
    {
      if (ShowScriptEditor && scriptEditor != null)
      {
        CancelEventArgs cancelArgs = new CancelEventArgs();
        scriptEditor.FormClosing(null, cancelArgs);
        if (cancelArgs.Cancel)
          return;
      }

      if (UserSettings.Default.MultiTouch)
      {
        ActiveWindow.ActiveView.ResetMultiTouch();
      }

      ActiveWindow.CloseMiniToolbar(null);
      MainForm main = Application.Instance.ApplicationForm;
      MainForm.StatusPopupForm.Hide();
      main.HideStatusBalloon();
      DevComponents.DotNetBar.PopupManager.CloseAllPopups();
      ReturnToAimPopup.Hide();
      SuppressForPhysicsPopup.Hide();
      if (ReturnToAim != null)
      {
        ReturnToAim(null, EventArgs.Empty);
      }
      if (IsMultiWindowPrototype && sender is UICommand && ((UICommand)sender).CommandName != "AimDemoSendGeometryOnly")
      {
        System.Threading.Tasks.Task.Factory.StartNew(() =>
        {
          TransferRhBcs();
        });
      }
    }

    /// <summary>
    /// Always returns true, so the host may close at any time.
    /// </summary>
    public static bool OkToClose()
    {
      return true;
    }

    /// <summary>
    /// Tears down in order: hidden tabs are disposed, popups hidden, and the detached design window
    /// put back into its original parent before the form closes. Failures while saving user
    /// settings are swallowed so closing still happens. Overlay embedded editing is turned off
    /// last.
    /// </summary>
    public static void Stop()
    {
      container.DisposeHiddenTabs();
      ReturnToAimPopup.Hide();
      SuppressForPhysicsPopup.Hide();
      RestoreWindow();
      try
      {
        UserSettings.Default.Save();
      }
      catch (Exception)
      {
      }
      Application.Instance.ApplicationForm.Close();

      if (CommandLine.Instance.ModeOverlay)
      {
        IUnityContainer rootContainer = IoC.ContainerRepository.RootContainer;
        var overlayModel = rootContainer.Resolve<StandardOverlayViewModel>();
        overlayModel.EmbeddedEditingModeEnabled = false;
      }
    }

    /// <summary>
    /// Lets the host, which owns the message loop, raise the WinForms Idle event on demand, so
    /// idle-time work such as command state updates runs.
    /// </summary>
    public static void RaiseIdle()
    {
      System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
    }

    public static void ExecuteCommand(string commandName)
    {
      UICommandManager.Instance.ExecuteUICommand(commandName);
    }

    /// <summary>
    /// Starts a session command under the given label. It must be paired with EndCommand.
    /// </summary>
    public static void BeginCommand(string label)
    {
      Session.Current.StartCommand(label, true, false, false);
    }

    public static void EndCommand()
    {
      Session.Current.EndCommand();
    }

    /// <summary>
    /// Runs a script in the session's standalone scripting environment. Any exception is traced and
    /// turned into false, so the host only sees success or failure.
    /// </summary>
    public static bool ExecuteScript(string script)
    {
      try
      {
        Session.Current.ScriptingContext.StandAloneEnvironment.SetScript(script);
        Session.Current.ScriptingContext.StandAloneEnvironment.RunScript();
        return true;
      }
      catch(Exception ex)
      {
        Trace.WriteLine("ExecuteScript Error: " + ex.ToString());
        return false;
      }
    }

    /// <summary>
    /// Combines the document id and its name with a colon. For example, id 7 and name "Part1" give
    /// "7:Part1".
    /// </summary>
    public static string GetUniqueDocumentKey(IDocument document)
    {
      return document.Id + ":" + DocManager.Instance.GetDocumentName(document);
    }

    /// <summary>
    /// Renames the root part from its current name to displayName as one session command, inside a
    /// DisableCommandCompletedDisposer scope.
    /// </summary>
    public static void SetDocumentDisplayName(IDocument document, string displayName)
    {
      using (new DisableCommandCompletedDisposer())
      {
        IPart rootPart = OblaLio.Design.GetDesign(DocManager.Instance.GetContext(document)).RootPart;
        string partName = OblaLio.Part.GetPartName(rootPart, true);
        Session.Current.ExecuteCommand(new OblaLio.Commands.RenameCommand(rootPart, partName, displayName));
      }
    }

    /// <summary>
    /// Opens a file with background loading off, and restores the setting in finally. Session
    /// status messages are collected into messageList while it runs. Native design files use the
    /// embedded open command. Other files are imported and must produce exactly one document. The
    /// session's default units are then applied. Any failure returns results with a null document.
    /// </summary>
    public static OpenFileResults OpenFile(string filename)
    {
      bool backgroundLoading = UserSettings.Default.UseBackgroundLoading;
      UserSettings.Default.UseBackgroundLoading = false;

      try
      {
        IDocument document = null;
        InitializeMessaging();

        FileInfo fileInfo = new FileInfo(filename);
        // The extension is lowercased first, so ".ABC" and ".abc" are classed the same way.
        if (FileName.IsOblaLioFileExtension(fileInfo.Extension.ToLower()))
        {
          var command = new OblaLio.Commands.EmbeddedOpenDesignCommand(filename, false);
          if (!Session.Current.ExecuteCommand(command))
            return new OpenFileResults(null, messageList);

          if (!command.Success)
            return new OpenFileResults(null, messageList);

          document = command.Document;
        }
        else
        {
          var mainForm = Application.Instance.ApplicationForm;
          ImportFilePersistenceData persistenceData = ImportFilePersistenceData.CreatePersistenceData(filename);
          var command = new OpenDocumentCommand(new string[] { filename }, true, false, false, persistenceData);

          if (!Session.Current.ExecuteCommand(command))
            return new OpenFileResults(null, messageList);

          IDictionary<string, IDocument> documents = command.DocumentsOpened;

          // An import that opens zero documents, or several, is treated as failure rather than
          // picking one.
          if (documents.Count != 1)
            return new OpenFileResults(null, messageList);

          document = documents.First().Value;
        }

        // Units from the user settings are pushed into the new document, unless SetDocumentUnits
        // refuses a small-scale switch for it.
        UserUnitInfo userUnitInfo = InitializeDefaultUserUnitInfo();
        SetDocumentUnits(userUnitInfo, document);

        return new OpenFileResults(document, messageList);
      }
      finally
      {
        UserSettings.Default.UseBackgroundLoading = backgroundLoading;
        EndMessaging();
      }
    }

    /// <summary>
    /// Creates an empty design window inside a DisableCommandCompletedDisposer scope and returns
    /// its document, or null if no window was created.
    /// </summary>
    public static IDocument CreateEmptyDocument()
    {
      using (new DisableCommandCompletedDisposer())
      {
        IInteractionWindow window = MainForm.CreateEmptyDesignWindow(null, false, false, false);
        return window != null ?
          window.Document : null;
      }
    }

    /// <summary>
    /// A null document is ignored. Otherwise a synchronization command for it runs in the session.
    /// </summary>
    public static void ForceModelSynchronization(IDocument document)
    {
      if (document == null)
      {
        return;
      }

      ForceModelSynchronizationCommand syncCommand = new ForceModelSynchronizationCommand(document);
      Session.Current.ExecuteCommand(syncCommand);
    }

    public static void PurgeUndoStack()
    {
      UndoManagerBase.Instance.Purge(null);
    }

    /// <summary>
    /// Pushes host parameter values into matching named selections and script parameters. It first
    /// skips values already within 1e-13 and sets the rest. A second pass re-reads each set value
    /// and flags any that did not take. Finally it regenerates enclosures and volume bodies built
    /// from the changed bodies. Values already set stay set even if a later step fails.
    /// </summary>
    public static DrivenParameterUpdateStatus UpdateParameters(IDocument document,
      List<DrivenParameter> drivenParameters)
    {
      DrivenParameterUpdateStatus status = new DrivenParameterUpdateStatus();

      List<Pair<IStoredSelection, double>> storedDrivenParameters = new List<Pair<IStoredSelection, double>>();
      List<INominalBody> nominalBodiesRequiringUpdate = new List<INominalBody>();

      // Keys are parameter names, so two driven parameters with the same name make ToDictionary
      // throw before anything is changed.
      Dictionary<String, DrivenParameter> nameDrivenParameterMap = drivenParameters.ToDictionary(drivenParameter => drivenParameter.Name);
      
      IPart rootPart = GetRootPartFromDocument(document);
      IStoredSelectionTable selectionTable;
      // Needs exactly one stored selection table under the root part. With none, or more than one,
      // the result is Failed with nothing changed.
      if (!rootPart.GetChildren<IStoredSelectionTable>().TryGetSingleMember(out selectionTable))
      {
        status.State = DrivenParameterUpdateStatus.eDrivenParameterUpdateState.Failed;
        return status;
      }

      List<IStoredSelection> namedSelections = new List<IStoredSelection>();
      namedSelections.AddRange(selectionTable.GetChildren<INamedSelection>());
      namedSelections.AddRange(selectionTable.GetChildren<INamedScriptParameter>());
      bool parameterPassFailed = false;

      try
      {
        foreach (IStoredSelection storedSelection in namedSelections)
        {
          String name = GetDrivenParameterName(storedSelection);
          DrivenParameter drivenParameter;
          if (nameDrivenParameterMap.TryGetValue(name, out drivenParameter))
          {
            double currentDrivenParameterValue = 0;
            DimensionType currentDimensionType;
            DimensionValueType currentDimensionValueType;
            // A parameter whose current value cannot be read is reported as a failure and not set.
            if (!TryGetDimensionValue(storedSelection, out currentDrivenParameterValue, out currentDimensionType, out currentDimensionValueType))
            {
              status.Failures.Add(drivenParameter);
              continue;
            }

            // An absolute tolerance. A current value of 25.0 against a requested 25.0 is skipped,
            // while 20.0 against 25.0 is set.
            if (Math.Abs(currentDrivenParameterValue - (double)drivenParameter.Value) < 1e-13)
              continue;

            // Recorded before setting, so the second pass can compare the model's value with what
            // was requested.
            storedDrivenParameters.Add(new Pair<IStoredSelection, double>(storedSelection, drivenParameter.Value));

            if (!SetDimensionValue(storedSelection, drivenParameter.Value))
            {
              status.Failures.Add(drivenParameter);
              continue;
            }

            // A selection deleted by the change contributes no bodies to regenerate.
            if (storedSelection.IsDeleted)
              continue;

            foreach (IEvaluation evalTest in storedSelection.PrimarySelection)
            {
              // Each selected item contributes its owning body, or itself if it is a body. A
              // component contributes every distinct body of its source occurrence.
              INominalBody nominalBody = evalTest.GetParentOrSelf<INominalBody>();

              if (nominalBody != null)
                nominalBodiesRequiringUpdate.Add(nominalBody);

              IComponent component = evalTest as IComponent;
              if (component != null)
                nominalBodiesRequiringUpdate.AddRange(component.SourceOccurrence.WalkAllBodies.Distinct().ToList());
            }
          }
        }

        // Re-reads every parameter that was set. For example, if 10 was requested but the model
        // holds 9.5, the parameter goes into UnexpectedResults.
        foreach (Pair<IStoredSelection, double> storedOrderParameter in storedDrivenParameters)
        {
          foreach (IStoredSelection storedSelection in namedSelections)
          {
            if (!storedSelection.IsDeleted && storedOrderParameter.First == storedSelection)
            {
              double currentDrivenParameterValue = 0;
              DimensionType currentDimensionType;
              DimensionValueType currentDimensionValueType;
              if (TryGetDimensionValue(storedSelection, out currentDrivenParameterValue, out currentDimensionType, out currentDimensionValueType)
               && Math.Abs(storedOrderParameter.Second - (double)currentDrivenParameterValue) > 1e-13)
              {
                String name = GetDrivenParameterName(storedSelection);
                DrivenParameter drivenParameter;
                if (nameDrivenParameterMap.TryGetValue(name, out drivenParameter))
                  status.UnexpectedResults.Add(drivenParameter);
              }
            }
          }
        }
      }
      catch (InvalidOperationException) { parameterPassFailed = true; }
      // Only an InvalidOperationException from the two passes counts as failure here.
      // Per-parameter failures are listed but still give Success.
      status.State = parameterPassFailed ? DrivenParameterUpdateStatus.eDrivenParameterUpdateState.Failed : DrivenParameterUpdateStatus.eDrivenParameterUpdateState.Success;

      if (nominalBodiesRequiringUpdate.Count > 0)
      {
        try
        {
          foreach (INominalBody nominalBody in rootPart.WalkAllBodies)
          {
            // Enclosure
            IEnclosureBodyAspect enclosure;
            // Enclosures are found through the master of each body, so occurrences of the same
            // enclosure each lead back to it.
            if (EnclosureBodyHelper.TryGetEnclosureAspect(Occurrence.GetMaster(nominalBody), out enclosure))
            {
              foreach (INominalBody requiredBody in nominalBodiesRequiringUpdate)
              {
                if (enclosure.ContributingBodies != null && enclosure.ContributingBodies.Contains(requiredBody))
                {
                  Session.Current.ExecuteCommand(new OblaLio.Commands.RegenerateEnclosureCommand(InteractionWindow.ActiveWindow, enclosure, null, null));

                  // Each enclosure is regenerated once, at the first changed contributing body. A
                  // warning is added only when the enclosure body was itself among the changed
                  // bodies.
                  if (!nominalBodiesRequiringUpdate.Contains(nominalBody))
                    break;
                  status.WarningMessages.Add(Resources.EnclosureParameterWarning);
                  break;
                }
              }
            }

            // Volume Body
            INominalVolumeBody volumeBody = Occurrence.GetMaster(nominalBody) as INominalVolumeBody;
            if (volumeBody != null)
            {
              foreach (INominalBody requiredBody in nominalBodiesRequiringUpdate)
              {
                if (volumeBody.AllSourceBodies != null && volumeBody.AllSourceBodies.Contains(requiredBody))
                {
                  // The same logic as for enclosures, for volume bodies built from any changed
                  // source body.
                  Session.Current.ExecuteCommand(new OblaLio.Commands.RegenerateVolumeBodyCommand(InteractionWindow.ActiveWindow, volumeBody, RegenerateVolumeBodyCommand.RegenerationType.Parameters));

                  if (!nominalBodiesRequiringUpdate.Contains(nominalBody))
                    break;
                  status.WarningMessages.Add(Resources.VolumeParameterWarning);
                  break;
                }
              }
            }
          }
        }
        catch (Exception)
        {
          status.State = DrivenParameterUpdateStatus.eDrivenParameterUpdateState.Failed;
        }
      }

      return status;
    }

    /// <summary>
    /// Reads the value of a named selection through the application, or of a script parameter
    /// directly, on the main thread. For script parameters, Default and Length both count as Linear
    /// and Angle as Angular, and the value type stays Device. The outputs are replaced only on
    /// success. Otherwise they keep 0, Linear and Device, and exceptions are traced and give false.
    /// </summary>
    private static bool TryGetDimensionValue(IEvaluation eval, out double value, out DimensionType dimensionType, out DimensionValueType dimensionValueType)
    {
      value = 0;
      dimensionType = DimensionType.Linear;
      dimensionValueType = DimensionValueType.Device;

      bool result = false;
      double tempValue = 0;
      DimensionType tempDimensionType = DimensionType.Linear;
      DimensionValueType tempValueType = DimensionValueType.Device; ;

      INamedSelection drivenParameter = eval as INamedSelection;
      if (drivenParameter != null)
      {
        try
        {
          InvokeHelper.ExecuteOnMainThread(new Task(() =>
          {
            result = ApplicationManager.Application.TryGetNamedSelectionValue(drivenParameter, out tempValue, out tempDimensionType, out tempValueType, true);
          }));
        }
        catch (Exception e)
        {
          Trace.WriteLine("FullEmbedding TryGetDimensionValue Exception: |" + e.Message + "|");
        }
      }

      INamedScriptParameter drivenScriptParameter = eval as INamedScriptParameter;
      if (drivenScriptParameter != null)
      {
        try
        {
          InvokeHelper.ExecuteOnMainThread(new Task(() =>
          {
            tempValue = drivenScriptParameter.Value;

            switch (drivenScriptParameter.UnitType)
            {
              case NamedScriptParameterUnitType.Default:
                tempDimensionType = DimensionType.Linear;
                break;
              case NamedScriptParameterUnitType.Length:
                tempDimensionType = DimensionType.Linear;
                break;
              case NamedScriptParameterUnitType.Angle:
                tempDimensionType = DimensionType.Angular;
                break;
            }

            result = true;
          }));
        }
        catch (Exception e)
        {
          Trace.WriteLine("FullEmbedding TryGetDimensionValue Exception: |" + e.Message + "|");
        }
      }

      if (result)
      {
        value = tempValue;
        dimensionType = tempDimensionType;
        dimensionValueType = tempValueType;
      }

      return result;
    }

    /// <summary>
    /// Writes the value on the main thread: through the application for named selections, directly
    /// for script parameters. It returns the captured outcome. Exceptions are traced and leave
    /// false.
    /// </summary>
    private static bool SetDimensionValue(IEvaluation eval, double value)
    {
      bool result = false;

      INamedSelection drivenParameter = eval as INamedSelection;
      if (drivenParameter != null)
      {
        try
        {
          InvokeHelper.ExecuteOnMainThread(new Task(() =>
          {
            result = ApplicationManager.Application.SetNamedSelectionValue(drivenParameter, value);
          }));
        }
        catch (Exception e)
        {
          Trace.WriteLine("FullEmbedding SetDimensionValue Exception: |" + e.Message + "|");
        }
      }

      INamedScriptParameter drivenScriptParameter = eval as INamedScriptParameter;
      if (drivenScriptParameter != null)
      {
        try
        {
          InvokeHelper.ExecuteOnMainThread(new Task(() =>
          {
            drivenScriptParameter.Value = value;

            result = true;
          }));
        }
        catch (Exception e)
        {
          Trace.WriteLine("FullEmbedding SetDimensionValue Exception: |" + e.Message + "|");
        }
      }

      return result;
    }

    /// <summary>
    /// Gets the name used to match host parameters. Selections of neither kind get the fixed name
    /// "InvalidName".
    /// </summary>
    private static String GetDrivenParameterName(IStoredSelection storedSelection)
    {
      INamedSelection namedSelection = storedSelection as INamedSelection;
      if (namedSelection != null)
      {
        return namedSelection.Name;
      }
      
      INamedScriptParameter namedScriptParameter = storedSelection as INamedScriptParameter;
      if (namedScriptParameter != null)
      {
        return namedScriptParameter.Name;
      }
      
      return "InvalidName";
    }

    /// <summary>
    /// True when the root part holds at least one body, beam or mesh whose parent part is not of
    /// Context type. For example, a design with only context geometry gives false.
    /// </summary>
    public static bool HasValidModelData(IDocument document)
    {
      IPart rootPart = GetRootPartFromDocument(document);

      var bodies = rootPart.WalkAllBodies;
      var beams = rootPart.WalkChildren<IBeam>();
      var meshes = rootPart.WalkChildren<IMesh>();

      bool hasBodies = bodies.Any(body => body.Parent.Type != PartType.Context);
      bool hasBeams = beams.Any(body => body.Parent.Type != PartType.Context);
      bool hasMeshes = meshes.Any(body => body.Parent.Type != PartType.Context);
      return hasBodies || hasBeams || hasMeshes;
    }

    /// <summary>
    /// Only windows showing a Part count. A new list is built on each access.
    /// </summary>
    public static ICollection<IInteractionWindow> AllWindows
    {
      get
      {
        return InteractionWindow.AllWindows.Where(win => win.Object is Part).ToList();
      }
    }

    public static IInteractionWindow ActiveWindow
    {
      get
      {
        return InteractionWindow.ActiveWindow;
      }
    }

    public static ICollection<IInteractionWindow> GetWindowsForDocument(IDocument doc)
    {
      return InteractionWindow.GetDocumentWindows(doc).Where(win => win.Object is Part).Select(win => win).ToList();
    }

    /// <summary>
    /// detachedWindow is set only by ShowWindow in single-window mode, so in multi-window mode this
    /// is false for every window.
    /// </summary>
    public static bool IsWindowDetached(IInteractionWindow window)
    {
      return window == detachedWindow;
    }

    public static bool SaveFile(string filename)
    {
      return SaveDesignCommand.Execute(InteractionWindow.ActiveWindow, filename);
    }

    /// <summary>
    /// Saves the source document's content to targetFilename as a copy, through the active window.
    /// </summary>
    public static bool SaveFileCopy(IDocument sourceDocument, string targetFilename)
    {
      var saveOptions = SaveDesignOptions.CreateSaveOptions(sourceDocument, targetFilename);
      saveOptions.SaveAsCopy = true;

      return SaveDesignCommand.Execute(InteractionWindow.ActiveWindow, saveOptions);
    }

    static bool CloseActiveWindow()
    {
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      if (window == null)
        return false;

      return CloseWindow(window);
    }

    /// <summary>
    /// Closes the window through a session command. A null window returns false without running
    /// anything.
    /// </summary>
    public static bool CloseWindow(IInteractionWindow window)
    {
      if (window == null)
        return false;

      var mainForm = Application.Instance.ApplicationForm;

      return Session.Current.ExecuteCommand(new CloseWindowCommand(window, false));
    }

    /// <summary>
    /// Shows the active window in the container and returns its control handle, or a zero handle
    /// when there is no active window.
    /// </summary>
    static IntPtr DetachActiveWindow(bool useQtMessageWorkaround = true)
    {
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      if (window == null)
        return IntPtr.Zero;
      return ShowWindow(window, useQtMessageWorkaround);
    }

    /// <summary>
    /// Together these record what ShowWindow took from the main form: the window, its control and
    /// that control's original parent. RestoreWindow uses them to put the control back.
    /// </summary>
    static IInteractionWindow detachedWindow = null;
    static Control detachedWindowParentControl = null;
    static UserControl detachedControl = null;
    /// <summary>
    /// Created by DetachAll. ShowWindow, ScriptEditorVisible, Stop and the resize handlers depend
    /// on it.
    /// </summary>
    static FullEmbeddedWindow container = null;
    static DevComponents.DotNetBar.RibbonControl ribbon = null;
    static Control activeWindow;

    /// <summary>
    /// Puts the detached design control back under its original parent. It does nothing in
    /// multi-window mode or when nothing was detached. The recorded fields are not cleared.
    /// </summary>
    static void RestoreWindow()
    {
      if (IsMultiWindowPrototype)
        return;
      if (detachedWindow == null || detachedControl == null || detachedWindowParentControl == null)
        return;

      detachedWindowParentControl.Controls.Add(detachedControl);
    }

    /// <summary>
    /// Makes a window active and, in single-window mode, moves its control into the container. The
    /// control's handle is returned, or a zero handle when there is no container, no window, or no
    /// UserControl. With the workaround, a message filter and command-refresh handlers are
    /// attached. The command events are subscribed only once, guarded by addedCommandEvent.
    /// </summary>
    public static IntPtr ShowWindow(IInteractionWindow window, bool useQtMessageWorkaround = true)
    {
      if (container == null)
        return IntPtr.Zero;

      if (window == null)
        return IntPtr.Zero;

      if (useQtMessageWorkaround)
      {
        MainForm mainForm = Application.Instance.ApplicationForm;
        window.ActiveView.AddEmbeddedWindowMessageFilter(new MainForm.MessageFilter(mainForm));

        UICommandManager.Instance.DoOnIdle(true);

        if (!addedCommandEvent)
        {
          UICommandManager.Instance.CommandExecuted += UICommandManager_CommandExecuted;
          Session.Current.CommandCompleted += Current_CommandCompleted;
          addedCommandEvent = true;
        }

        // The selection handler is attached to this window on each call that uses the workaround.
        window.SelectionChanged += window_SelectionChanged;
      }

      UserControl control = ((IHostWindow)window).Control as UserControl;
      if (control == null)
        return IntPtr.Zero;
      // The previously detached control is returned to its parent first, so only one design window
      // sits in the container at a time.
      if (!IsMultiWindowPrototype && detachedWindow != null)
        RestoreWindow();

      InteractionWindow.ActiveWindow = window;

      if (!IsMultiWindowPrototype)
      {
        detachedWindow = window;
        detachedWindowParentControl = control.Parent;
        detachedControl = control;
        activeWindow = control;

        container.SetWindowControl(activeWindow);
      }

      return control.Handle;
    }

    /// <summary>
    /// After each completed session command, the enabled and checked states of UI commands are
    /// refreshed.
    /// </summary>
    private static void Current_CommandCompleted(object sender, CommandCommittedEventArgs e)
    {
      UICommandManager.Instance.DoOnIdle(true);
    }

    /// <summary>
    /// Refreshes command states after a UI command runs and lets the container update the tabs
    /// controlled by that command. The cast gives null when the sender is not a UICommand.
    /// </summary>
    private static void UICommandManager_CommandExecuted(object sender, EventArgs e)
    {
      UICommandManager.Instance.DoOnIdle(true);

      container.UpdateControlledTabs(sender as UICommand);
    }

    private static void window_SelectionChanged(object sender, SelectionEventArgs e)
    {
      var mainForm = Application.Instance.ApplicationForm;

      // Can't update UI commands during a selection change because it will cancel the new command
      InvokeHelper.BeginInvoke(new MethodInvoker(() =>
      {
        UICommandManager.Instance.DoOnIdle(true);
      }));
    }

    /// <summary>
    /// Builds the embedded container from the main form: it moves the ribbon, puts undo and redo
    /// into the tab row, adds a return button and rebuilds the application menu. It moves panels
    /// into three tab groups and sets up the status bar. It detaches the active design window,
    /// populates the container and installs input hooks. It returns the container handle, or a zero
    /// handle when there is no main form.
    /// </summary>
    public static IntPtr DetachAll(bool useQtMessageWorkaround = true)
    {
      MainForm mainForm = Application.Instance.ApplicationForm;
      if (mainForm == null)
        return IntPtr.Zero;

      container = new FullEmbeddedWindow();
      container.Height = 500;
      container.Width = 500;

      ribbon = mainForm.RibbonControl;
      if (!IsMultiWindowPrototype)
      {
        // The ribbon leaves the main form only in single-window mode. In multi-window mode it
        // stays put but still gets the changes below.
        ribbon.Parent.Controls.Remove(ribbon);
      }
      ribbon.ExpandedChanged += RibbonControl_ExpandedChanged;

      var undoButton = mainForm.QatUndoButtonItem;
      var redoButton = mainForm.QatRedoButtonItem;
      // Undo and redo are inserted just before the first far-aligned ribbon item. With items A, B
      // and then far-aligned C, the index becomes 2. Inserting redo and then undo there gives A,
      // B, undo, redo, C.
      ribbon.QuickToolbarItems.Clear();
      ribbon.CaptionVisible = true;

      ribbon.TitleText = " ";

      DevComponents.DotNetBar.SubItemsCollection items = ribbon.Items;
      int insertionIndex = 0;
      foreach (var item in ribbon.Items)
      {
        if (((DevComponents.DotNetBar.BaseItem)item).ItemAlignment == DevComponents.DotNetBar.eItemAlignment.Far)
          break;
        ++insertionIndex;
      }
      undoButton.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      redoButton.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      items.Insert(insertionIndex, redoButton);
      items.Insert(insertionIndex, undoButton);
      // A spacer whose width is 3 scaled by DPI.
      items.Add(new DevComponents.DotNetBar.LabelItem { Width = ApplicationHelper.Instance.ScaleDpiValue(3) });

      // At Dpi 1.0 the vertical padding is 6. Otherwise it is 6 / DpiScale - 2, so a DpiScale of
      // 1.5 gives 2, and the horizontal padding is 8 / 1.5, truncated to 5.
      DevComponents.DotNetBar.ButtonItem ReturnToAimButton = new DevComponents.DotNetBar.ButtonItem
      {
        ImagePaddingHorizontal = (int)(8 / ApplicationHelper.Instance.DpiScale),
        ImagePaddingVertical = ApplicationHelper.Instance.Dpi == 1.0f ? 6 : (int)(6 / ApplicationHelper.Instance.DpiScale) - 2,
        ButtonStyle = DevComponents.DotNetBar.eButtonStyle.Default
      };
      // Binds the button to the ReturnToAimButton command from CreateEditGeometryCommands, so
      // clicking it runs command_Execute.
      UICommandManager.Instance.SetUICommand(ReturnToAimButton, "ReturnToAimButton");

      var AimButtonItemContainer = new DevComponents.DotNetBar.ItemContainer
      {
        ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far,
        VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle,
        HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center
      };
      AimButtonItemContainer.BackgroundStyle.BackColor = Color.FromArgb(0x41, 0x41, 0x41);
      AimButtonItemContainer.BackgroundStyle.Border = DevComponents.DotNetBar.eStyleBorderType.Solid;
      AimButtonItemContainer.BackgroundStyle.BorderColor = AimButtonItemContainer.BackgroundStyle.BorderColor2 = Color.FromArgb(0x80, 0x80, 0x80);
      AimButtonItemContainer.BackgroundStyle.MarginRight = ApplicationHelper.Instance.ScaleDpiValue(4);
      // The bottom margin is the DPI scale rounded up, so 1.5 gives 2 and 1.0 gives 1.
      AimButtonItemContainer.BackgroundStyle.MarginBottom = (int)(1 * Math.Ceiling(ApplicationHelper.Instance.DpiScale));
      AimButtonItemContainer.BackgroundStyle.PaddingLeft = AimButtonItemContainer.BackgroundStyle.PaddingTop = 1;
      AimButtonItemContainer.SubItems.Add(ReturnToAimButton);
      ribbon.QuickToolbarItems.Add(AimButtonItemContainer);

      UpdateApplicationMenu(mainForm);

      EmbeddedTabControlList panels = new EmbeddedTabControlList();
      EmbeddedTabControlList displaysPanels = new EmbeddedTabControlList();
      EmbeddedTabControlList toolsPanels = new EmbeddedTabControlList();

      // In single-window mode, panels are split into main, display and tool tab groups. The two
      // mesh tabs are tied to controlling commands that decide when they show.
      if (!IsMultiWindowPrototype)
      {
        AddTab(Panel.Selection, mainForm, ref panels);
        AddTab(Panel.Tools, mainForm, ref panels);
        AddTab(Panel.Scripting, mainForm, ref panels);
        AddTab(Panel.ImportExport, mainForm, ref panels);
        AddTab(Panel.Measure, mainForm, ref panels);
        AddTab(Panel.Clean, mainForm, ref displaysPanels);
        AddTab(Panel.AmiDisplayCtrls, mainForm, ref displaysPanels, UICommandManager.Instance.GetUICommand("Ami.DisplayRoot"));
        AddTab(Panel.AmiMeshQualityTool, mainForm, ref displaysPanels, UICommandManager.Instance.GetUICommand("Ami.MeshQualityTool"));
        AddTab(Panel.PullTool, mainForm, ref toolsPanels);
        AddTab(Panel.Repair, mainForm, ref toolsPanels);
      }

      Control statusBar = null;
      // The new status bar is a WPF view hosted in an ElementHost. Otherwise the existing status
      // bar is moved out of the main form without its grab handle.
      if (CommandLine.Instance.NewStatusBar)
      {
        IBaseViewModel statusBarViewModel;
        var statusBarControl = mainForm.Views.StatusBar.NewInstance(out statusBarViewModel);

        statusBar = new ElementHost
        {
          AutoSize = false,
          Dock = DockStyle.Fill,
          Child = statusBarControl
        };
      }
      else
      {
        statusBar = mainForm.StatusBar;
        statusBar.Parent.Controls.Remove(statusBar);
        mainForm.StatusBar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.None;
      }

      // No prompt bar is passed to the container.
      Control promptBar = null;
      {
        promptBar = null;
      }

      if (!IsMultiWindowPrototype)
      {
        container.Visible = true;
        container.Resize += form_Resize;
      }

      if (!IsMultiWindowPrototype)
      {
        // DetachActiveWindow goes through ShowWindow, which fills the detached-window fields,
        // hands the control to the container and returns its handle, which is turned back into a
        // Control.
        activeWindow = Control.FromHandle(DetachActiveWindow(useQtMessageWorkaround));
      }

      UpdateUiNames(mainForm);
      mainForm.RemoveEmbeddedRibbonItems();
     
      if (!IsMultiWindowPrototype)
      {
        container.Populate(ribbon, panels, displaysPanels, toolsPanels, activeWindow, statusBar, promptBar);
      }

      // Registers the container as the application's embedded window.
      ApplicationHelper.Instance.EmbeddedWindow = container;

      // The hook delegates are kept in static fields so the garbage collector does not free them
      // while native code still holds pointers to them. Both hooks apply to the current thread
      // only.
      MouseHookProcedure = new UnsafeNativeMethods.HookProc(MouseHook);
      UnsafeNativeMethods.SetWindowsHookEx(UnsafeNativeMethods.WH_MOUSE, MouseHookProcedure, IntPtr.Zero, (int)UnsafeNativeMethods.GetCurrentThreadId());
      MouseHookIsEnabled = true;

      KeyboardHookProcedure = new UnsafeNativeMethods.HookProc(KeyboardHook);
      UnsafeNativeMethods.SetWindowsHookEx(UnsafeNativeMethods.WH_KEYBOARD, KeyboardHookProcedure, IntPtr.Zero, (int)UnsafeNativeMethods.GetCurrentThreadId());
      KeyboardHookIsEnabled = true;

      if (!IsMultiWindowPrototype)
      {
        // In single-window mode, an AimAppWindow is assigned the process's main window handle
        // through AssignHandle.
        aimAppWindow = new AimAppWindow();
        var thisProcess = Process.GetCurrentProcess();
        aimAppWindow.AssignHandle(thisProcess.MainWindowHandle);
      }

      return container.Handle;
    }

    private static UnsafeNativeMethods.HookProc MouseHookProcedure;
    private static UnsafeNativeMethods.HookProc KeyboardHookProcedure;

    private const int WM_NCLBUTTONDOWN = 0xA1;
    private const int WM_NCRBUTTONDOWN = 0xA4;
    private const int WM_NCMBUTTONDOWN = 0xA7;

    public static bool MouseHookIsEnabled { get; set; }
    public static bool KeyboardHookIsEnabled { get; set; }

    /// <summary>
    /// Passes every message on to the next hook. While the embedded window is shown and the hook is
    /// enabled, it first handles three cases. Tab, Return or Escape in a text box two levels under
    /// a DynamicToolOptionsPanel goes to that panel as a WM_KEYDOWN. F1 requests help at the
    /// cursor. F3 plays the help video for the command under the super tooltip.
    /// </summary>
    static int KeyboardHook(int nCode, IntPtr wParam, IntPtr lParam)
    {
      // A negative code must go straight to the next hook without processing.
      if (nCode < 0)
      {
        return UnsafeNativeMethods.CallNextHookEx(UnsafeNativeMethods.WH_KEYBOARD, nCode, wParam, lParam);
      }

      if (EmbeddedWindowVisible && KeyboardHookIsEnabled)
      {
        Keys keyEnum = (Keys)(wParam.ToInt32());
        long ptrKey = lParam.ToInt64();
        // A key counts as pressed only when both tested high bits of lParam are clear. Other
        // states of the same key are ignored.
        bool bIsKeyDown = ((ptrKey & Convert.ToInt64(0x40000000)) == 0) && ((ptrKey & Convert.ToInt64(0x80000000)) == 0);
        if ((keyEnum == Keys.Tab || keyEnum == Keys.Return || keyEnum == Keys.Escape) && bIsKeyDown)
        {
          IntPtr hwndFocus = UnsafeNativeMethods.GetFocus();
          Control control = Control.FromHandle(hwndFocus);

          if (control is TextBox && control.Parent != null && control.Parent.Parent != null && control.Parent.Parent is DynamicToolOptionsPanel)
          {
            DynamicToolOptionsPanel dynamicToolOptionPanel = control.Parent.Parent as DynamicToolOptionsPanel;
            Message msg = new System.Windows.Forms.Message() { HWnd = hwndFocus, WParam = wParam, LParam = lParam, Msg = UnsafeNativeMethods.WM_KEYDOWN };
            dynamicToolOptionPanel.ProcessEmbeddedCmdKey(ref msg);
          }
        }
        else if (keyEnum == Keys.F1 && bIsKeyDown)
        {
          HelpEventArgs e = new HelpEventArgs(Cursor.Position);
          mainForm.RequestHelp(e);
        }
        else if (keyEnum == Keys.F3 && bIsKeyDown)
        {
          UICommand uiCommand = mainForm.GetUICommandFromSuperTooltip();
          if (uiCommand != null)
          {
            mainForm.ShowHelpVideo(uiCommand);
          }
        }
      }
      return UnsafeNativeMethods.CallNextHookEx(UnsafeNativeMethods.WH_MOUSE, nCode, wParam, lParam);
    }

    /// <summary>
    /// On any client or non-client button-down while the embedded window is shown, it finds the
    /// control under the hook's window handle and manages popups and focus by its type. Every
    /// message is then passed to the next hook.
    /// </summary>
    static int MouseHook(int nCode, IntPtr wParam, IntPtr lParam)
    {
      if (nCode < 0)
      {
        return UnsafeNativeMethods.CallNextHookEx(UnsafeNativeMethods.WH_MOUSE, nCode, wParam, lParam);
      }

      if (EmbeddedWindowVisible && MouseHookIsEnabled)
      {
        int mouseEvent = wParam.ToInt32();
        if ((mouseEvent == UnsafeNativeMethods.WM_LBUTTONDOWN) || (mouseEvent == UnsafeNativeMethods.WM_MBUTTONDOWN) ||
          (mouseEvent == UnsafeNativeMethods.WM_RBUTTONDOWN) || (mouseEvent == WM_NCLBUTTONDOWN) ||
          (mouseEvent == WM_NCMBUTTONDOWN) || (mouseEvent == WM_NCRBUTTONDOWN))
        {
          UnsafeNativeMethods.MouseHookStruct hookedMouse = (UnsafeNativeMethods.MouseHookStruct)Marshal.PtrToStructure(lParam,
              typeof(UnsafeNativeMethods.MouseHookStruct));
          IntPtr hwnd = new IntPtr(hookedMouse.hWnd);
          Control control = Control.FromHandle(hwnd);

          // A handle that is neither a WinForms control nor a WPF source closes all popups and
          // moves focus back to the design window.
          if (control == null)
          {
            if (HwndSource.FromHwnd(hwnd) == null)
            {
              DevComponents.DotNetBar.PopupManager.CloseAllPopups();
              if (ActiveWindow != null)
                ((Control)ActiveWindow).Focus();
            }
          }
          else if (control is DevComponents.DotNetBar.RibbonBar)
          {
            // A ribbon bar closes every popup except those belonging to it, focuses the design
            // window and then takes focus itself if it can.
            DevComponents.DotNetBar.PopupManager.CloseAllPopups(control as DevComponents.DotNetBar.RibbonBar);
            if (ActiveWindow != null)
              ((Control)ActiveWindow).Focus();
            if (control.CanFocus && !control.Focused)
            {
              control.Focus();
            }
          }
          else if (control is DevComponents.DotNetBar.MenuPanel || control is DevComponents.DotNetBar.ItemPanel)
          {
            if (control.CanFocus && !control.Focused)
            {
              control.Focus();
            }
          }
          else if (control is DevComponents.DotNetBar.ExplorerBar)
          {
            DevComponents.DotNetBar.PopupManager.CloseAllPopups();
          }
          else if (!(control is DevComponents.DotNetBar.Controls.ComboBoxEx))
          {
            // Controls from the framework's own "System." namespace only close popups. Other
            // controls also take focus when they can and do not already have it.
            if (control.GetType().ToString().StartsWith("System."))
            {
              DevComponents.DotNetBar.PopupManager.CloseAllPopups();
            }
            else
            {
              DevComponents.DotNetBar.PopupManager.CloseAllPopups();
              if (control.CanFocus && !control.Focused)
              {
                control.Focus();
              }
            }
          }
        }
      }

      return UnsafeNativeMethods.CallNextHookEx(UnsafeNativeMethods.WH_MOUSE, nCode, wParam, lParam);
    }

    /// <summary>
    /// Rebuilds the application menu for embedding. The order is Import, Save As, a Print submenu
    /// (print, print settings, preview), an optional script editor entry, Options, and
    /// return-to-host. The Save button's sub-items are cleared, and Save itself is not added back.
    /// </summary>
    private static void UpdateApplicationMenu(MainForm mainForm)
    {
      var appMenu = mainForm.AppMenuButtonItem;
      appMenu.SubItems.Clear();

      var insertCommand = UICommandManager.Instance.GetUICommand("ImportFromFile");
      // Routes the insert-from-file command to the core container's handlers, so Import behaves as
      // it does in the main form.
      insertCommand.Execute += CoreCommandContainer.Instance.insertFromFileCommand_Execute;
      insertCommand.Update += CoreCommandContainer.Instance.insertFromFileCommand_Update;

      var importFromFileButton = new DevComponents.DotNetBar.ButtonItem("importButtonItem", "Import");
      importFromFileButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      UICommandManager.Instance.SetUICommand(importFromFileButton, "ImportFromFile");

      var saveButton = mainForm.SaveButtonItem;
      var saveAsButton = mainForm.SaveAsButtonItem;
      var printSubMenu = mainForm.FilePrintButtonItem;
      var optionsButton = mainForm.OblaLioOptionsButtonItem;
      DevComponents.DotNetBar.ButtonItem ReturnToAimButton = new DevComponents.DotNetBar.ButtonItem
      {
        ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText
      };
      UICommandManager.Instance.SetUICommand(ReturnToAimButton, "ModelMenuReturnToAimButton");

      saveButton.SubItems.Clear();
      saveAsButton.SubItems.Clear();
      printSubMenu.SubItems.Clear();
      // The print submenu is rebuilt with exactly these three entries.
      printSubMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
        mainForm.PrintButtonItem, mainForm.PrintSettingsButtonItem, mainForm.PrintPreviewButtonItem
      });

      DevComponents.DotNetBar.ButtonItem scriptEditorButtonItem = null;
      if (ShowScriptEditor)
      {
        scriptEditorButtonItem = new DevComponents.DotNetBar.ButtonItem("ScriptEditorButtonItem");
        scriptEditorButtonItem.BeginGroup = true;
        UICommandManager.Instance.SetUICommand(scriptEditorButtonItem, "ShowScriptEditor");
      };

      optionsButton.BeginGroup = true;
      optionsButton.ColorTable = saveButton.ColorTable;
      mainForm.OblaLioOptionsCommand.Image = ImageResources.ToolOptionsHeader32;

      if (ShowScriptEditor)
      {
        appMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { importFromFileButton, saveAsButton
        , printSubMenu, scriptEditorButtonItem, optionsButton, ReturnToAimButton });
      }
      else
      {
        appMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { importFromFileButton, saveAsButton
        , printSubMenu, optionsButton, ReturnToAimButton });
      }
    }

    /// <summary>
    /// Moves a panel's control out of its dock item into a new EmbeddedTabControl, filling the tab
    /// and titled with the dock item's text. Panels that are missing or have no control are
    /// skipped.
    /// </summary>
    private static void AddTab(Panel panel, MainForm mainForm, ref EmbeddedTabControlList tabItems, UICommand controllingCommand = null)
    {
      PanelDockItem panelDockItem = mainForm.GetPanelItem(panel);
      if (panelDockItem == null || panelDockItem.Control == null)
        return;
      Control control = panelDockItem.Control;
      control.Parent.Controls.Remove(control);
      control.Dock = DockStyle.Fill;

      var embeddedTabControl = new EmbeddedTabControl(control, panelDockItem.Text, controllingCommand);
      tabItems.Add(embeddedTabControl);
    }

    public static void SetUICommand(System.ComponentModel.IComponent component, string commandName)
    {
      UICommandManager.Instance.SetUICommand(component, commandName);
    }

    /// <summary>
    /// Resizing the container makes it recompute its layout.
    /// </summary>
    private static void form_Resize(object sender, EventArgs e)
    {
      container.UpdateSize();
    }

    /// <summary>
    /// Expanding or collapsing the ribbon changes the space left over, so it triggers the same
    /// layout update as a resize.
    /// </summary>
    private static void RibbonControl_ExpandedChanged(object sender, EventArgs e)
    {
      form_Resize(container, EventArgs.Empty);
    }

    /// <summary>
    /// Use the embedded text for the Save As command.
    /// </summary>
    static void UpdateUiNames(MainForm mainForm)
    {
      UICommand SaveAsButton = mainForm.SaveAsCommand;
      SaveAsButton.Text = Resources.SaveAsNameWhenEmbedded;
    }

    /// <summary>
    /// Gets the design of the document's context and returns its root part.
    /// </summary>
    public static IPart GetRootPartFromDocument(IDocument document)
    {
      return OblaLio.Design.GetDesign(DocManager.Instance.GetContext(document)).RootPart;
    }

    /// <summary>
    /// Get the transfer part manager for a given document.
    /// </summary>
    /// <param name="document">Document from which to get the part manager.</param>
    /// <returns>Part manager corresponding to the document.</returns> 
    public static IPmPartMgr GetTransferPartManager(IDocument document)
    {
      ICyroTra modelManager = GetModelManager(document);

      if (modelManager == null)
        return null;

      // Null when the document has no model manager.
      return modelManager.PartManager;
    }

    public static IMelmedexNativeConfiguration GetTransferConfiguration(IDocument document)
    {
      ICyroTra modelManager = GetModelManager(document);

      if (modelManager == null)
        return null;

      return modelManager.Configuration;
    }

    /// <summary>
    /// Returns the same Configuration as GetTransferConfiguration, with the same null result when
    /// there is no model manager.
    /// </summary>
    public static IMelmedexNativeConfiguration GetTransferConfiguration2(IDocument document)
    {
      ICyroTra modelManager = GetModelManager(document);

      if (modelManager == null)
        return null;

      return modelManager.Configuration;
    }

    /// <summary>
    /// Get a model manager for a given document.
    /// </summary>
    /// <param name="document">IDocument object representing the session.</param>
    /// <returns>IModelManager corresponding to the document session.</returns>
    public static ICyroTra GetModelManager(IDocument document)
    {
      return MelmedexSessionModelManager.Instance.GetDocModelManager(document);
    }

    /// <summary>
    /// Get an IMelmedexTopologyReference from the body reference IDs in an imported document.
    /// </summary>
    /// <param name="document">OblaLio IDocument object.</param>
    /// <param name="bodyReferenceIDs">IDs associated with body references in the AFD body mesh cache.</param>
    /// <returns>IMelmedexTopologyReference with a reference to the topology to which a body ID refers.</returns>
    public static ICollection<IMelmedexTopologyReference> GetBodyReferencesFromIDs(IDocument document,
        ICollection<uint> bodyReferenceIDs)
    {
      // Body ids are resolved exactly like topology ids, through GetTopologyReferencesFromIDs.
      return GetTopologyReferencesFromIDs(document, bodyReferenceIDs);
    }

    /// <summary>
    /// Get an IMelmedexTopologyReference from the topology reference IDs in an imported document.
    /// </summary>
    /// <param name="document">OblaLio IDocument object.</param>
    /// <param name="topologyReferenceIDs">IDs associated with topology references in the AFD body mesh cache.</param>
    /// <returns>IMelmedexTopologyReference with a reference to the topology to which a topology ID refers.</returns>
    public static ICollection<IMelmedexTopologyReference> GetTopologyReferencesFromIDs(IDocument document,
        ICollection<uint> topologyReferenceIDs)
    {
      // Ids with no reference are dropped, so the result follows input order and can be shorter
      // than the input.
      IMelmedexModelingQueryHelper modelingQueryHelper = GetModelingQueryHelper(document);

      ICollection<IMelmedexTopologyReference> topologyReferences = new List<IMelmedexTopologyReference>();

      foreach (uint topologyReferenceID in topologyReferenceIDs)
      {
        IMelmedexTopologyReference reference = modelingQueryHelper.GetTopologyReferenceById(topologyReferenceID);

        if (reference != null)
          topologyReferences.Add(reference);
      }

      return topologyReferences;
    }

    /// <summary>
    /// Dereferences the document's model manager directly. Callers that may face a document without
    /// one check GetModelManager first, as GetRhSolutionDomain does.
    /// </summary>
    private static IMelmedexModelingQueryHelper GetModelingQueryHelper(IDocument document)
    {
      return MelmedexSessionModelManager.Instance.GetDocModelManager(document).QueryHelper;
    }

    public static void FocusDesignWindow()
    {
      // The active window is cast to a Control to take focus. With no active window, nothing
      // happens.
      if (ActiveWindow != null)
        ((Control)(object)ActiveWindow).Focus();
    }

    /// <summary>
    /// Ignored in multi-window mode. Otherwise it stores the color, switches the design background
    /// to a plain color, and refreshes the background of every open design window.
    /// </summary>
    public static void SetBackGroundColor(Color backgroundColor)
    {
      if (IsMultiWindowPrototype)
        return;

      UserSettings.Default.DesignBackGroundColor = backgroundColor;
      UserSettings.Default.DesignBackground = SceneBackground.Color;

      foreach (DesignWindow window in InteractionWindow.AllWindows.OfType<DesignWindow>())
      {
        window.UpdateScenes(UpdateSceneType.UpdateBackground, false, true);
      }
    }

    /// <summary>
    /// Besides the length unit, resets displayed precision to 4 decimal places.
    /// </summary>
    public static void SetLengthUnit(LengthType lengthType)
    {
      SetDocumentAndSessionUnits(new UserUnitInfo
      {
        LengthType = lengthType,
        DoLengthUpdate = true,
        Precision = 4,
        DoPrecisionUpdate = true
      });
    }

    public static void SetPrecision(int precision)
    {
      SetDocumentAndSessionUnits(new UserUnitInfo
      {
        Precision = precision,
        DoPrecisionUpdate = true
      });
    }

    public static void SetAngleUnit(AngularUnits angularUnits)
    {
      SetDocumentAndSessionUnits(new UserUnitInfo
      {
        AngularUnits = angularUnits,
        DoAngleUpdate = true
      });
    }

    /// <summary>
    /// Applies one unit change to every open document and to user settings. A length change is
    /// dropped for the whole update when any non-empty document uses the other length scale class.
    /// Imperial types go to the imperial settings and metric types to the metric ones. For example,
    /// Inch updates UnitsLengthType, and Millimeter updates UnitsMetricLengthType.
    /// </summary>
    private static void SetDocumentAndSessionUnits(UserUnitInfo userUnitInfo)
    {
      // The symbol is computed up front from LengthType, even for angle-only or precision-only
      // updates.
      var lengthSymbol = Numeric.LengthProperties.GetSymbol(userUnitInfo.LengthType);

      if (userUnitInfo.DoLengthUpdate)
        userUnitInfo.DoLengthUpdate = IsValidLengthUnitChange(userUnitInfo.LengthType);

      foreach (IDocument document in DocManager.Instance.Documents)
      {
        SetDocumentUnits(userUnitInfo, document);
      }

      UserSettings userSettings = UserSettings.Default;

      if (userUnitInfo.DoAngleUpdate)
      {
        userSettings.AngularUnits = userUnitInfo.AngularUnits;
      }

      if (userUnitInfo.DoLengthUpdate)
      {
        switch (userUnitInfo.LengthType)
        {
          case LengthType.Yard:
          case LengthType.Inch:
          case LengthType.Foot:
          case LengthType.Micrometer:
            userSettings.UnitsLengthScale = userUnitInfo.LengthUnitType;
            userSettings.UnitsLengthType = userUnitInfo.LengthType;
            userSettings.UnitsSymbol = lengthSymbol;
            break;
          case LengthType.Centimeter:
          case LengthType.Meter:
          case LengthType.Kilometer:
          case LengthType.Millimeter:
            userSettings.UnitsMetricLengthScale = userUnitInfo.LengthUnitType;
            userSettings.UnitsMetricLengthType = userUnitInfo.LengthType;
            userSettings.UnitsMetricSymbol = lengthSymbol;
            break;
        }
      }

      if (userUnitInfo.DoPrecisionUpdate)
      {
        userSettings.UnitsDecimalPlaces = userUnitInfo.Precision;
      }
    }

    /// <summary>
    /// A root part may switch between small and normal length scale only when small-units modeling
    /// is on. It must also have no sketch curves or pen strokes, only default coordinate systems,
    /// and every listed content collection empty.
    /// </summary>
    private static bool UnitsTypeChangeAllowed(IPart rootPart)
    {
      if (!IncubatorOptions.SmallUnitsModeling)
      {
        return false;
      }

      // Check sketch data
      if (rootPart.GetChildren<ISketchCurveContainer>().
          Any(container => container.HasAnySketchCurves || container.HasAnyPenStrokes))
      {
        return false;
      }

      // Check coordinate systems
      if (rootPart.GetChildren<ICoordinateSystem>().Any(csys => !csys.IsDefault))
      {
        return false;
      }

      // Check for empty part content
      return (rootPart.Datums.IsEmpty()
          && rootPart.Components.IsEmpty()
          && rootPart.Bodies.IsEmpty()
          && rootPart.BillsOfMaterials.IsEmpty()
          && rootPart.DesignBodies.IsEmpty()
          && rootPart.SpotWelds.IsEmpty()
          && rootPart.Welds.IsEmpty()
          && rootPart.Meshes.IsEmpty());
    }

    /// <summary>
    /// Edits a local copy of the document's units and commits it with one SetUnitsCommand only if
    /// something changed. A switch into or out of the micro scale is refused when the root part
    /// does not qualify. For example, Micro on a non-small document that holds a body returns
    /// before even the angle and precision are touched.
    /// </summary>
    static void SetDocumentUnits(UserUnitInfo userUnitInfo, IDocument document)
    {
      var lengthSymbol = OblaLio.Numeric.LengthProperties.GetSymbol(userUnitInfo.LengthType);

      IEvalContext context = DocManager.Instance.GetContext(document);

      if (context == null)
        return;
      var part = OblaLio.Design.GetDesign(context).RootPart;

      if (part == null)
        return;

      OblaLio.IDocumentUnits docUnits = DocumentUnitHelper.GetDocumentUnits(context);

      if (docUnits == null)
        return;

      // Changes are made on a copy, so the document keeps its units unless SetUnitsCommand runs.
      OblaLio.Numeric.Units iUnits = docUnits.Units.CreateLocalCopy();

      if (iUnits == null)
        return;

      bool useSmallUnits = userUnitInfo.LengthUnitType == OblaLio.Numeric.LengthScale.Micro;

      if (iUnits.IsLengthScaleSmall != useSmallUnits && !UnitsTypeChangeAllowed(part))
        return;

      bool dirty = false;

      if (userUnitInfo.ShouldApplyAngleUpdate(iUnits))
      {
        iUnits.AngularUnits = userUnitInfo.AngularUnits;
        iUnits.AngleFactor = userUnitInfo.AngularFactor;
        dirty = true;
      }

      if (userUnitInfo.ShouldApplyLenthUpdate(iUnits, lengthSymbol))
      {
        iUnits.LengthProperties.LengthScale = userUnitInfo.LengthUnitType;
        iUnits.LengthProperties.Type = userUnitInfo.LengthType;
        iUnits.LengthProperties.Symbol = lengthSymbol;
        dirty = true;
      }

      // Precision is compared with the current value, so asking for the existing number of decimal
      // places marks nothing dirty.
      if (userUnitInfo.DoPrecisionUpdate && iUnits.LengthProperties.DecimalPlaces != userUnitInfo.Precision)
      {
        iUnits.LengthProperties.DecimalPlaces = userUnitInfo.Precision;
        dirty = true;
      }
      if (dirty)
      {
        SetUnitsCommand.Execute(part, iUnits, true, true);
        // HACK: need to update tree so that units changes are visible
        mainForm.StructureView.UpdateTree(false);
      }
    }

    /// <summary>
    /// Returns false when any non-empty document's length scale class differs from the requested
    /// type's. The condition is true for exactly one of the two being small. Empty documents and
    /// those without context, root part or units are ignored.
    /// </summary>
    public static bool IsValidLengthUnitChange(LengthType lengthType)
    {
      bool isSmallLengthScale = UnitsHelper.IsSmallUnit(lengthType);

      foreach (IDocument document in DocManager.Instance.Documents)
      {
        IEvalContext context = DocManager.Instance.GetContext(document);

        if (context == null)
          continue;
        var part = OblaLio.Design.GetDesign(context).RootPart;

        if (part == null)
          continue;

        OblaLio.IDocumentUnits docUnits = DocumentUnitHelper.GetDocumentUnits(context);

        if (docUnits == null)
          continue;

        bool docIsSmallLengthScale = docUnits.Units.IsLengthScaleSmall;

        if (!part.IsEmpty())
        {
          if ((isSmallLengthScale && !docIsSmallLengthScale)
              ||
              (!isSmallLengthScale && docIsSmallLengthScale))
            return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Every part of the update is turned on. Length type and scale come from the metric or
    /// imperial settings, depending on the chosen units system.
    /// </summary>
    private static UserUnitInfo InitializeDefaultUserUnitInfo()
    {
      return new UserUnitInfo
      {
        DoAngleUpdate = true,
        DoPrecisionUpdate = true,
        DoLengthUpdate = true,
        AngularUnits = UserSettings.Default.AngularUnits,
        Precision = UserSettings.Default.UnitsDecimalPlaces,
        LengthType = UserSettings.Default.UnitsType == UnitsType.Metric ?
            UserSettings.Default.UnitsMetricLengthType : UserSettings.Default.UnitsLengthType,
        LengthUnitType = UserSettings.Default.UnitsType == UnitsType.Metric ?
            UserSettings.Default.UnitsMetricLengthScale : UserSettings.Default.UnitsLengthScale
      };
    }

    /// <summary>
    /// Null is treated as empty, meaning the application's default culture. Besides empty, only
    /// en-us, zh-hant, zh-hans and ja-jp (in any case) are accepted, so "de-DE" is ignored. When
    /// the thread's UI culture differs, it switches it and reloads language resources. It rebuilds
    /// the ribbon and refreshes the return button text and image. The setting is saved whenever the
    /// language is accepted.
    /// </summary>
    public static void SetLocale(string language)
    {
      UserSettings userSettings = UserSettings.Default;
      if (language == null)
      {
        language = String.Empty;
      }

      // Also returns when the stored setting already equals the request, so the culture is not
      // reloaded.
      if (userSettings.UICulture == language || (!String.IsNullOrEmpty(language) && (language.ToLower() != "en-us") && (language.ToLower() != "zh-hant") && (language.ToLower() != "zh-hans") && (language.ToLower() != "ja-jp")))
      {
        return;
      }

      var culture = String.IsNullOrEmpty(language) ? ApplicationManager.Application.DefaultCultureInfo : System.Globalization.CultureInfo.GetCultureInfo(language);
      if (Thread.CurrentThread.CurrentUICulture.Name != culture.Name)
      {
        Thread.CurrentThread.CurrentUICulture = culture;
        ApplicationManager.Application.ChangeLanguageNow();

        mainForm.UpdateRibbonItemsForEmbedded(); // recreate ribbon to pick up new culture

        UICommand AimEmbeddingCommand = UICommandManager.Instance.GetUICommand("DisconnectAIM");
        if (AimEmbeddingCommand != null)
        {
          AimEmbeddingCommand.Text = Resources.EmbeddedReturnToAimOnscreenButtonText;
        }
        GraphicsSceneContext.UpdateEditGeometryButtonImage();
      }
      userSettings.UICulture = language;
    }

    public static UserSettings GetUserSettings()
    {
      return UserSettings.Default;
    }

    public static bool IsRecordScriptEnabled
    {
      get
      {
        return ScriptGenerated != null;
      }
    }

    /// <summary>
    /// Adds each status message raised during OpenFile to messageList. Errors while adding are
    /// swallowed.
    /// </summary>
    static void Session_CommandStatus(object sender, StatusEventArgs e)
    {
      try
      {
        if (e != null)
          messageList.Add(new ResultMessage
              {
                  Message = e.Message,
                  MessageType = e.Type
              });
      }
      catch (Exception)
      {
        //ignore the failures so user can still move on
      }
    }

    /// <summary>
    /// Must be paired with EndMessaging. OpenFile calls it at the start and the end in finally, so
    /// the handler never stays subscribed after an open.
    /// </summary>
    static void InitializeMessaging()
    {
      messageList = new HashSet<ResultMessage>();
      Session.Current.StatusQueue.CommandStatus += Session_CommandStatus;
    }

    static void EndMessaging()
    {
      messageList.Clear();
      Session.Current.StatusQueue.CommandStatus -= Session_CommandStatus;
    }

    /// <summary>
    /// Forwards the modeling module's event to subscribers of GeometryModelChanged with a null
    /// sender, or does nothing when there are none.
    /// </summary>
    static void OnGeometryModelChanged(object sender, EventArgs e)
    {
      if (GeometryModelChanged != null)
      {
        GeometryModelChanged(null, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Turn the command completed event off or on.
    /// </summary>
    /// <param name="disable">True to disable the command completed event.</param>
    public static void SetDisableCommandCompletion(bool disable)
    {
      // Sets a flag on the modeling module. DisableCommandCompletedDisposer, used elsewhere here,
      // is the scoped way to change command-completed behavior.
      MelmedexModelingModule.DisableCommandCompleted = disable;
    }

    public static bool GetDisableCommandCompletion()
    {
      return MelmedexModelingModule.DisableCommandCompleted;
    }

    public static void SetEnableDelayLoad(bool enable)
    {
      MelmedexModelingModule.DelayedLoadEnabled = enable;
    }

    public static bool GetEnableDelayLoad()
    {
      return MelmedexModelingModule.DelayedLoadEnabled;
    }

    /// <summary>
    /// Removes shared-topology data from a document. It does nothing for a null or lightweight
    /// document, or when the share-topology option is on. It deletes every shared beam vertex,
    /// shared edge group and shared face group definition. Unless legacy sharing is forced, it also
    /// sets each part definition to SharedNo. If anything was removed or changed, it reports one
    /// warning.
    /// </summary>
    public static void StripSharedTopology(IDictionary<System.Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
    {
      if (doc == null)
        return;

      if (isLightweight)
        return;

      if (IncubatorOptions.ShareTopo)
        return;

      bool hasShareTopologyInfo = false;

      //remove shared definitions from part.Definition
      foreach (var sharedBeamVertex in doc.Definitions.OfType<ISharedBeamVertexConnectionDef>().ToList())
      {
        hasShareTopologyInfo = true;
        sharedBeamVertex.Delete();
      }

      //remove shared definitions from part.Definition
      foreach (var sharedBeamVertex in doc.Definitions.OfType<ISharedTopologyEdgeGroupDef>().ToList())
      {
        hasShareTopologyInfo = true;
        sharedBeamVertex.Delete();
      }

      //remove shared definitions from part.Definition
      foreach (var sharedBeamVertex in doc.Definitions.OfType<ISharedTopologyFaceGroupDef>().ToList())
      {
        hasShareTopologyInfo = true;
        sharedBeamVertex.Delete();
      }

      if (!IncubatorOptions.ForceLegacyShareTopo)
      {
        //remove any part shareTopology
        foreach (var partDef in doc.Definitions.OfType<IPartDef>().ToList())
        {
          // Part definitions are cast to PartDef to reach ShareTopology. A definition already at
          // SharedNo is left alone and does not count as found.
          PartDef sPartDef = (PartDef)partDef;
          if (sPartDef.ShareTopology != ShareTopologyType.SharedNo)
          {
            sPartDef.ShareTopology = ShareTopologyType.SharedNo;
            hasShareTopologyInfo = true;
          }
        }
      }

      if (hasShareTopologyInfo)
      {
        // The file name is empty when there is no package or its path is empty, and the warning
        // then shows empty quotes.
        string filePath = (docPackage != null) ? docPackage.Path : string.Empty;
        string filename = string.IsNullOrEmpty(filePath) ? string.Empty : System.IO.Path.GetFileName(filePath);
        string status = string.Format("Share Topology information was found in '{0}' and is being removed, as it is not supported. This will not affect the original document.", filename);
        Session.Current.StatusQueue.ReportStatus(status, StatusMessageType.Warning);
      }
    }

  }
}
