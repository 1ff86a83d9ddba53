/*
 * Debug and diagnostic command handlers for CoreCommandContainer, mostly as Execute/Update pairs:
 * each Update sets the sender UICommand's Enabled, Checked or Visible state, and each Execute acts
 * on the active window, its selection or global option flags. Geometry and annotation experiments
 * are wrapped in a Task and handed to Session.Current.ExecuteCommand, so the work runs as a named
 * session command rather than directly in the handler. Meshing dumps get the mesh modeler and
 * model manager through AmiMeshHelper, ask the modeler to write a file, and post any returned
 * message to the session status queue. Many handlers use a single-pass while (true) loop ending in
 * break, so each failed check exits early.
 */
using OblaLio.Annotations;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Ribbon;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Media;
using LineSegment = OblaLio.Geometry.LineSegment;
using System.IO;
using System.Diagnostics.Eventing.Reader;
using System.Windows.Media.Effects;
using OblaLio.Forms;
using OblaLio.Commands;
using OblaLio.Structure;
using OblaLio.UICommands;
using OblaLio.Core;
using System.Threading.Tasks;
using Melmedex.Common.Interop.HydraMesh;

namespace OblaLio
{
    using Component = System.ComponentModel.Component;
    public partial class CoreCommandContainer : Component
    {
        #region Fields


        #endregion

        /// <summary>
        /// Copies every given body, takes the first copy as the merge target and the rest as tools.
        /// It merges them into one possibly non-manifold sheet body, then splits each edge that
        /// ended up with three fins. The loop runs once; any break acts as an early return.
        /// </summary>
        private void TestFuseAndStitch(ICollection<INominalBody> nomBodies)
        {
            while (true)
            {
                List<ISolidBody> otherBodies = new List<ISolidBody>();
                int nb = 0;
                ISolidBody targetBody = null;
                foreach (var nomBody in nomBodies)
                {
                    // nb counts the bodies seen so far, so only the first enumerated body becomes
                    // the target. For example, with three bodies, otherBodies holds the copies of
                    // the second and third.
                    if (nb == 0)
                        targetBody = (ISolidBody)nomBody.Form.Body.Copy();
                    else
                        otherBodies.Add((ISolidBody)nomBody.Form.Body.Copy());
                    nb++;
                }
                // The merge may produce disjoint and non-manifold results and combines the bodies
                // as sheets. With AllowPartialSuccess off, Merge either succeeds for every tool or
                // returns false.
                MergeBodiesOptions opts = new MergeBodiesOptions()
                {
                    AllowDisjoint = true,
                    AllowNonManifold = true,
                    CombineAsSheets = true,
                    AllowPartialSuccess = false,
                };
                var tracker = new MergeTracker();
                // If the merge fails, nothing further happens to the copies.
                if (!targetBody.Merge(otherBodies, opts, tracker))
                    break;
                // Edges with exactly three fins are gathered into their own list first, so the
                // splits run only after the enumeration of targetBody.Edges has finished.
                List<IEdge> badEdges = new List<IEdge>();
                foreach (IEdge eNew in targetBody.Edges)
                {
                    if (eNew.Fins.Count == 3)
                        badEdges.Add(eNew);
                }
                foreach (var eNew in badEdges)
                {
                    var splitTracker1 = new SplitTracker();
                    // This break leaves only the foreach, so the first failed split stops the
                    // remaining edges from being split. The outer break then ends the method
                    // either way.
                    if (!eNew.NonmanifoldSplit(splitTracker1, out IEdge newEdge))
                        break;
                    
                }
                break;
            }
        }
      #region Standard Commands
        // standard File and Edit commands are found in ApplicationHelper

        void command_Execute(object sender, UICommandEventArgs e)
        {
            // Shows a message box quoting the text of the UICommand that raised the event.
            UICommand cmd = (UICommand)sender;
            UIMessageBox.Show("Pressed '" + cmd.Text + "'");
        }

        /// <summary>
        /// Tapers the selected faces of one body about the secondary-selected edges, using a fixed
        /// direction and angle, inside a session command named "Test".
        /// </summary>
        private void DebugTestShadowDraft()
        {
            Session.Current.ExecuteCommand("Test", new Task(() =>
            {
                while (true)
                {
                    var faceSel = ActiveWindow.RootContext.FilterSelection<INominalFace>();
                    // All selected faces must belong to one common nominal body; otherwise the
                    // command does nothing.
                    if (!NominalHelper.TryGetCommonNominalBody(faceSel, out var nomBody))
                        break;
                    var edgeSel = ActiveWindow.RootContext.FilterSecondarySelection<INominalEdge>();
                    if (edgeSel.Count == 0)
                        break;
                    // For each selected face, only edges that are also in the secondary selection
                    // are kept. Because the dictionary is keyed by face, a face with two selected
                    // edges keeps only the last one visited.
                    var faceEdges = new Dictionary<IFace, IEdge>();
                    foreach (var nomFace in faceSel)
                    {
                        foreach (var nomEdge in nomFace.Edges)
                        {
                            if (edgeSel.Contains(nomEdge))
                                faceEdges[nomFace.ModelerFace] = nomEdge.ModelerEdge;
                        }
                    }
                    var tracker = new BodyTracker(nomBody);
                    Direction dir = Direction.DirZ;
                    // Converts -10 degrees to radians: π/180 × -10 ≈ -0.1745.
                    double angle = Math.PI / 180 * -10;
                    // A failed taper raises a CommandException inside the command task instead of
                    // breaking out quietly.
                    if (!nomBody.Form.Body.EdgeTaperFaces(faceEdges, dir, angle, tracker))
                        throw CommandException.Create("Could not taper surface");
                    break;
                }
                
            }));
        }

        /// <summary>
        /// Runs MakeSolidFromFaces on a copy of the selected faces' common body, so the body in the
        /// document stays as it was.
        /// </summary>
        private void DebugMakeSolidFromFaces()
        {
            Session.Current.ExecuteCommand("Test", new Task(() =>
            {
                while (true)
                {
                    var faceSel = ActiveWindow.RootContext.FilterSelection<INominalFace>();
                    if (!NominalHelper.TryGetCommonNominalBody(faceSel, out var nomBody))
                        break;
                    // The CopyTracker records how faces map from the original body to the copy.
                    // This is needed because MakeSolidFromFaces must receive faces of the copy,
                    // not of the original.
                    var tracker = new CopyTracker();
                    var body = nomBody.Form.Body.Copy(tracker);
                    var faces = new List<IFace>();
                    foreach (var nomFace in faceSel)
                    {
                        // Looks up, for each selected face, the matching face on the copied body.
                        faces.Add(tracker.GetNewFace(nomFace.ModelerFace));
                    }
                    // The copy is disposed whether or not MakeSolidFromFaces succeeds.
                    if (!body.MakeSolidFromFaces(faces, null))
                    {
                        body.Dispose();
                        break;
                    }
                    body.Dispose();
                    break;
                }

            }));
            
        }

        /// <summary>
        /// Wraps the given window and test type in an FcnTestCommand and runs it through the
        /// session.
        /// </summary>
        private void FcnTestTool(IInteractionWindow activeWindow, FcnTestCommand.fcnTestType type)
        {
            Session.Current.ExecuteCommand(new FcnTestCommand(activeWindow, type));
        }

        /// <summary>
        /// Each Hydra dump command is enabled only while the MelmedexMeshingIntegration incubator
        /// option is on. The paired Execute handler passes one LogFileTypeEnum value to
        /// InternalDumpHydraRegionMeshLogFile.
        /// </summary>
        void debugDumpHydraLogCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = IncubatorOptions.MelmedexMeshingIntegration;
        }

        void debugDumpHydraLogCommand_Execute(object sender, UICommandEventArgs e)
        {
            InternalDumpHydraRegionMeshLogFile(LogFileTypeEnum.LogFileType_HydraLog);
        }

        void debugDumpHydraSummaryCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = IncubatorOptions.MelmedexMeshingIntegration;
        }

        void debugDumpHydraSummaryCommand_Execute(object sender, UICommandEventArgs e)
        {
            InternalDumpHydraRegionMeshLogFile(LogFileTypeEnum.LogFileType_RegionMeshSummary);
        }

        void debugDumpHydraDiagnosticsCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = IncubatorOptions.MelmedexMeshingIntegration;
        }

        void debugDumpHydraDiagnosticsCommand_Execute(object sender, UICommandEventArgs e)
        {
            InternalDumpHydraRegionMeshLogFile(LogFileTypeEnum.LogFileType_Diagnostic);
        }

        void debugDumpHydraEVMeshCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = IncubatorOptions.MelmedexMeshingIntegration;
        }

        void debugDumpHydraEVMeshCommand_Execute(object sender, UICommandEventArgs e)
        {
            InternalDumpHydraRegionMeshLogFile(LogFileTypeEnum.LogFileType_EVMESH);
        }



        /// <summary>
        /// Asks the mesh modeler to write a region-mesh log of the requested type for the selected
        /// bodies, then posts the modeler's message to the status bar. It exits quietly if there is
        /// no window or no initialized model manager, or if the model has no bodies.
        /// </summary>
        private void InternalDumpHydraRegionMeshLogFile(
            LogFileTypeEnum fileType)
        {
            while (true)
            {
                var window = this.ActiveWindow;
                if (window == null)
                    break;
                
                // Only nominal bodies in the selection count; other selected items are ignored.
                List<INominalBody> selectedBodies = window.RootContext.Selection.OfType<INominalBody>().ToList();
                var modeler = OblaLio.Commands.AmiMeshHelper.GetMeshModeler(window);
                var modelMgr = OblaLio.Commands.AmiMeshHelper.GetModelManager(window);
                if (modeler == null || modelMgr == null || !modelMgr.IsInitialized)
                    break;

                // Each selected body is mapped to its topology reference in the model manager, so
                // the selection can be compared with the manager's own body list.
                var selectedBodyRefs = selectedBodies.Select((INominalBody item)
                    => OblaLio.Commands.AmiMeshHelper.
                    GetTopologyReferenceFromModelManager(modelMgr, item)).ToList();

                var allBodyRefs = modelMgr.QueryHelper.GetAllBodyTopologyReferences();
                if (!allBodyRefs.Any())
                    break;

                // If the selection covers every body in the model, an empty list is passed instead
                // of the full list. An empty selection already gives an empty list, so both cases
                // reach the modeler the same way.
                if (allBodyRefs.All(t => selectedBodyRefs.Contains(t)))
                    selectedBodyRefs.Clear();

                // Create the log file for the selected bodies
                string message = modeler.WriteRegionMeshLogFile(
                        selectedBodyRefs, fileType);
            
                // A null or empty message means there is nothing to report, so no status is
                // posted.
                if (!string.IsNullOrEmpty(message))
                {
                    Session.Current.StatusQueue.ReportStatus(
                        message, StatusMessageType.Information);
                }
                break;
            }
        }

        void debugDumpMeshingStateCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = IncubatorOptions.MelmedexMeshingIntegration;
        }

        /// <summary>
        /// Writes the modeler's meshing-state log and reports its message. It needs an active
        /// window and a mesh modeler.
        /// </summary>
        void debugDumpMeshingStateCommand_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                var window = this.ActiveWindow;
                if (window == null)
                    break;
                var modeler = OblaLio.Commands.AmiMeshHelper.GetMeshModeler(window);
                if (modeler == null)
                    break;
            
             
                // Create the meshing state log file
                string message = modeler.WriteMeshingStateLog();
            
                if (!string.IsNullOrEmpty(message))
                {
                    Session.Current.StatusQueue.ReportStatus(
                        message, StatusMessageType.Information);
                }
                break;
            }
        }

        void debugDumpAcmoMeshCommand_Update(object sender, EventArgs e)
        {
            // Visible is set to false on every update, so this command stays hidden even while it
            // is enabled.
            UICommand con = (UICommand)sender;
            con.Enabled = IncubatorOptions.MelmedexMeshingIntegration;
            con.Visible = false;
        }

        /// <summary>
        /// Same flow as the meshing-state dump, but it writes the assembly mesh file.
        /// </summary>
        void debugDumpAcmoMeshCommand_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                var window = this.ActiveWindow;
                if (window == null)
                    break;
                var modeler = OblaLio.Commands.AmiMeshHelper.GetMeshModeler(window);
                if (modeler == null)
                    break;
            
             
                // Create the assembly mesh file
                string message = modeler.WriteAssemblyMeshFile();
            
                if (!string.IsNullOrEmpty(message))
                {
                    Session.Current.StatusQueue.ReportStatus(
                        message, StatusMessageType.Information);
                }
                break;
            }
        }

        void debugCreateBlocksCommand_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Creates two sketch-space blocks with test geometry in the presentation of the active
        /// drawing, or of the selected datum's master, as one "Create Blocks" command.
        /// </summary>
        void debugCreateBlocksCommand_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                var window = this.ActiveWindow;
                if (window == null)
                    break;

                
                IEvaluation master = null;
                // In a drawing window the window's own object is used. Elsewhere the single
                // selection must be a datum, and it is resolved to its master occurrence.
                if (window is Drawing.DrawingWindow)
                {
                    master = window.Object;
                }
                else
                {
                    master = window.RootContext.SingleSelection as IDatum;
                    if (master != null)
                        master = Occurrence.GetMaster<IEvaluation>(master);
                }
                if (master == null)
                    break;
                // The lambda captures the master found above and takes its presentation when the
                // command runs.
                Session.Current.ExecuteCommand("Create Blocks", new Task(() =>
                    {
                        var presentation = Presentation.GetPresentation(master);
                        // If the master has no presentation, the command finishes without creating
                        // anything.
                        if (presentation == null)
                            return;
                        var block1 = Block.Create(presentation, CosmeticSpaceType.Sketch);
                        var info = new SketchCurveCreationInfo(block1,
                            PresentationHelper.GetLayer(window.RootContext));
                        // The first block gets two line segments that cross: one from the origin
                        // to (0.02, 0.01, 0) and one from (0, 0.02, 0) to (0.02, 0).
                        SketchCurve.CreateComplete(info,
                            new LineSegment(Point3D.Origin, new Point3D(.02, .01, 0)));
                        SketchCurve.CreateComplete(info,
                            new LineSegment(new Point3D(0, 0.02, 0), new Point3D(.02, 0, 0)));


                        // The note is placed at (0, 0) inside block1, and its cosmetic space is
                        // then set to Model, although the block itself was created in Sketch
                        // space.
                        var info1 = Note.Create(block1, 0, 0);
                        info1.NoteText.InsertText(TextPosition.START, "SIMPLE NOTE");
                        info1.CosmeticSpace = CosmeticSpaceType.Model;

                        

                        var block2 = Block.Create(presentation, CosmeticSpaceType.Sketch);
                        var info2 = new SketchCurveCreationInfo(block2,
                            PresentationHelper.GetLayer(window.RootContext));
                        // The second block gets a full circle of radius 0.01, with the parameter
                        // running from 0 to 2π, and a half circle of radius 0.02 from 0 to π. Both
                        // are centred at the origin in the XY plane.
                        SketchCurve.CreateComplete(info2, 
                            TrimmedCurve.Create(new Circle(Point3D.Origin, Direction.DirX, Direction.DirY, .01),
                                Interval.CreatePositive(0, Math.PI*2)));
                        SketchCurve.CreateComplete(info2,
                            TrimmedCurve.Create(new Circle(Point3D.Origin, Direction.DirX, Direction.DirY, .02),
                                Interval.CreatePositive(0, Math.PI)));
                    }));
                break;
            }
        }

        /// <summary>
        /// Creates a beam along each selected segment in the root part. Where possible it uses
        /// another part as the cross-section source.
        /// </summary>
        void debugCreateBeamCommand_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                var context = GetActiveContext<IDesignContext>();
                if (context == null)
                    break;
                var rootPart = context.RootPart;
                IPart crossSectionPart = null;
                var currentPart = Occurrence.GetMaster<IPart>(context.CurrentPart);
                // The cross-section part is the current part if it differs from the root.
                // Otherwise it is the first part in the root's parent, other than the root, that
                // is found. If there is none, the value stays null and the beams keep their
                // default section.
                if (currentPart != rootPart)
                    crossSectionPart = currentPart;
                else
                {
                    foreach(var part in rootPart.Parent.Parts)
                    {
                        if (part != rootPart)
                        {
                            crossSectionPart = part;
                            break;
                        }
                    }
                   
                }
                Session.Current.ExecuteCommand("Create Beam",
                        new Task(() =>
                        {
                            // The selection is read when the command task runs, not when the
                            // handler is invoked.
                            foreach (var segment in context.FilterSelection<ISegment>())
                            {
                                var beam = Beam.Create(rootPart, new CurveOfSegment(segment), false);
                                if (crossSectionPart != null)
                                {
                                    // A beam with a section source is anchored at its lower end
                                    // and set to transition type.
                                    beam.SectionSource = crossSectionPart;
                                    beam.SectionAnchor = SectionAnchor.LowerEnd;
                                    beam.BeamType = BeamType.TransitionBeam;
                                }
                                ISolidBody body;
                                // Requests the beam's body after its properties are set; the
                                // returned body is not kept.
                                beam.TryGetBody(out body);
                            }
                        }
                   ));
                break;
            }
        }

        void debugCreateBeamCommand_Update(object sender, EventArgs e)
        { 
        }
   
        /// <summary>
        /// Opens the application log through Program.ViewLog.
        /// </summary>
        void debugShowLogCommand_Execute(object sender, UICommandEventArgs e)
        {
            Program.ViewLog();
        }
        /// <summary>
        /// Saves the current ribbon layout as XML to a file the user picks.
        /// </summary>
        void debugSaveRibbonToXmlCommand_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                // Prompt for the file name
                string name = FileHelper.GetSaveFileNameFromUser(
                    String.Empty,
                    (dialog) =>
                    {
                        // The dialog starts in the user's Personal folder, filters for XML files
                        // and suggests Ribbon.xml.
                        FileDialogHelper.SetInitialDirectory(dialog,
                            Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                        dialog.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
                        dialog.DefaultExt = "xml";
                        dialog.FileName = "Ribbon.xml"; // suggested name
                    });

                // An empty name means the dialog was cancelled, so nothing is written.
                if (!String.IsNullOrEmpty(name))
                    RibbonManager.Instance.Write(name);
                break;
            }
        }


        /// <summary>
        /// Shows a modeless error report over the top window. It is skipped only when a journal was
        /// given on the command line and the application exits after running it.
        /// </summary>
        public void ReportErrors(string titleString, string labelString, string contentsString)
        {
            if (!JournalHelper.ExitAfterRunningJournal || !Session.IsJournalCmdLineSpecified)
                ReportForm.ShowModeless(ApplicationHelper.Instance.TopWindow, titleString, labelString, contentsString);
        }

        /// <summary>
        /// Toggles the debug menu's visibility. This happens only when the event carries no
        /// component; otherwise the handler does nothing.
        /// </summary>
        private void showDebugMenuCommand_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                UICommand uiCommand = sender as UICommand;

                if (e.Component == null)
                {
                    uiCommand.Visible = !uiCommand.Visible;

                    // This will refresh the tabs that are visible if necessary
                    MainForm.Instance?.RibbonControl.RecalcLayout();

                    // if we are revealing, turn on journal validation
                    if (uiCommand.Visible)
                    {
                        // Revealing the menu turns on both journal validation settings if either
                        // one is off, and posts a status message saying so. Hiding the menu leaves
                        // them unchanged.
                        if (!UserSettings.Default.JournalSettings. WriteValidation ||
                            !Options.Default.ValidateDuringReplay)
                        {
                            Session.Current.StatusQueue.ReportStatus(
                                "Enabling validation for journal recording and playback.",
                                StatusMessageType.Information);
                            UserSettings.Default.JournalSettings.WriteValidation = true;
                            Options.Default.ValidateDuringReplay = true;
                        }
                    }
                    // Every interaction window gets a minimal scene update after the toggle.
                    foreach (IInteractionWindow window in InteractionWindows)
                    {
                        window.UpdateScenes(UpdateSceneType.Minimal);
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Reports whether the debug menu command is currently visible.
        /// </summary>
        public bool ShowDebugMenuVisible
        {
            get { return showDebugMenuCommand.Visible; }
        }

        /// <summary>
        /// Runs UI command validation on the main ribbon under a wait cursor. The cursor is
        /// restored when the using block ends.
        /// </summary>
        private void debugValidateUICommandsCommand_Execute(object sender, UICommandEventArgs e)
        {
            using (new SetWaitCursor(false))
            {
                UIValidate.Validate(MainForm.Instance?.RibbonControl);
            }
        }

        /// <summary>
        /// Runs an AmiResetCommand on the active window, then refreshes that window's scenes.
        /// </summary>
        private void debugResetMeshCommand_Execute(object sender, UICommandEventArgs e)
        {
            ICommand resetCommand = new AmiResetCommand(this.ActiveWindow);
            Session.Current.ExecuteCommand(resetCommand);
            this.ActiveWindow.UpdateScenes(UpdateSceneType.Minimal, false, true);
        }

        /// <summary>
        /// Validates help links against the main help file for regression testing. The next handler
        /// also creates a report.
        /// </summary>
        private void debugValidateHelpLinksForRegressionTestCommand_Execute(
            object sender, UICommandEventArgs e)
        {
            using (new SetWaitCursor(false))
            {
                HelpReport.Validate(MainForm.HelpFileName);
            }
        }

        private void debugValidateHelpLinksCommand_Execute(
            object sender, UICommandEventArgs e)
        {
            using (new SetWaitCursor(false))
            {
                HelpReport.ValidateAndCreateReport(MainForm.HelpFileName);
            }
        }

        /// <summary>
        /// Caches whether help links can be validated. It stays null until the first update calls
        /// HelpReport.CanValidate, and later updates reuse the stored result.
        /// </summary>
        private bool? canValidateHelpLinks;

        private void debugValidateHelpLinksCommand_Update(object sender, EventArgs e)
        {
            while (true)
            {
                UICommand uiCommand = (UICommand)sender;
                if (!canValidateHelpLinks.HasValue)
                    canValidateHelpLinks = HelpReport.CanValidate();
                uiCommand.Enabled = canValidateHelpLinks.Value;
                break;
            }
        }

       

        /// <summary>
        /// Writes model statistics for the active window under a wait cursor.
        /// </summary>
        private void debugCreateModelStatisticsReportCommand_Execute(
            object sender, UICommandEventArgs e)
        {
            using (new SetWaitCursor(false))
            {
                ModelStatisticsReport.Write(ActiveWindow);
            }
        }
        /// <summary>
        /// Writes a report of the main ribbon's UI under a wait cursor.
        /// </summary>
        private void debugCreateUIReportCommand_Execute(object sender, UICommandEventArgs e)
        {
            using (new SetWaitCursor(false))
            {
                UIReport.Write(MainForm.Instance?.RibbonControl);
            }
        }

        public void checkSketchCommand_Execute(object sender, UICommandEventArgs e)
        {
        }
        /// <summary>
        /// This command is disabled on every update.
        /// </summary>
        public void checkSketchCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            uiCommand.Enabled = false;
        }

        /// <summary>
        /// Builds the angle 16.38° in several text forms: in radians, π/180 × 16.38 ≈ 0.2859 rad;
        /// with a degree sign; as plain numbers; and in DMS, where 0.38° × 60 = 22.8′ and 0.8′ × 60
        /// = 48″, giving 16°22'48". It then reports "Test completed".
        /// </summary>
        public void debugCheckAngleParseCommand_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                // The invariant culture keeps a period as the decimal separator whatever the
                // user's locale.
                CultureInfo invariant = CultureInfo.InvariantCulture;

                string degreeString = '°'.ToString(invariant);

                string angleInRad = String.Concat((Math.PI / 180 * 16.38).ToString(invariant), "rad");

                string angleInDegree = String.Concat(16.38.ToString(invariant),
                    degreeString);

                string formattedAngle1 = (Math.PI / 180 * 16.38).ToString(invariant);

                string formattedAngle2 = 16.38.ToString(invariant);

                string formattedAngleInDMS = String.Concat("16", degreeString, @"22'48""");

                // True when the user's angular units are set to degrees-minutes-seconds.
                bool checkDmsAngle =
                    (Units.Default.AngularUnits == (ExtensibleEnum<AngularUnits>)AngularUnits.DegreesMinutesSeconds);


                Session.Current.StatusQueue.ReportStatus("Test completed", StatusMessageType.Information);
                break;
            }
            
        }


        /// <summary>
        /// Stops the shared StopWatch timing that ExecuteStartTimer starts.
        /// </summary>
        public void ExecuteStopTimer(object sender, UICommandEventArgs e)
        {
            StopWatch.StopTiming();
        }
        public void ExecuteStartTimer(object sender, UICommandEventArgs e)
        {
            StopWatch.StartTiming();
        }
        /// <summary>
        /// Runs a performance test on the active view, either asynchronously or synchronously
        /// depending on GraphicsSceneContext, using its run count and report flag. It does nothing
        /// if there is no active view.
        /// </summary>
        public void ExecuteTestPerformance(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                GraphicsScene scene = ActiveWindow?.ActiveView;
                if (scene != null)
                {
                    
                    if (GraphicsSceneContext.IsTestPerformanceAsync)
                    {
                        scene.TestPerformanceAsync(GraphicsSceneContext.TestPerformanceRunCount,
                            GraphicsSceneContext.ShowPerformanceReport);
                    }
                    else
                    {
                        scene.TestPerformance(false, GraphicsSceneContext.TestPerformanceRunCount,
                                  GraphicsSceneContext.ShowPerformanceReport);
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Runs the performance test with its first flag set to true. It runs only while debug
        /// properties are shown, which ExecuteShowDebugProperties toggles.
        /// </summary>
        public void ExecuteTestPerformance2(object sender, UICommandEventArgs e)
        {
            if (PropertyGridPanel.ShowDebugProperties)
            {
                ActiveWindow?.ActiveView.TestPerformance(true, GraphicsSceneContext.TestPerformanceRunCount,
                    GraphicsSceneContext.ShowPerformanceReport);
            }
        }
        void ExecuteShowDebugProperties(object sender, UICommandEventArgs e)
        {
            PropertyGridPanel.ShowDebugProperties = !PropertyGridPanel.ShowDebugProperties;
        }

        /// <summary>
        /// The check mark mirrors the current ShowDebugProperties flag.
        /// </summary>
        void UpdateShowDebugProperties(object sender, EventArgs e)
        {
            UICommand uiCommand = sender as UICommand;
            uiCommand.Checked = PropertyGridPanel.ShowDebugProperties;
        }

        /// <summary>
        /// Runs a full modeler check on the current selection in the active window. An empty
        /// selection does nothing, which matches the Update handler below that disables the
        /// command.
        /// </summary>
        void checkModelerBodyCommand_Execute(object sender, UICommandEventArgs e)
        {

            IRootContext context = ActiveRootContext;
            if (context != null)
            {
                ICollection<IEvaluation> selection = context.Selection;
                if (selection.Count > 0)
                    CheckModelerBodyCommand.Execute(ActiveWindow, ModelerCheckLevel.Full, selection, true);
            }
        }

        void checkModelerBodyCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            bool enable = false;
            {
                IRootContext context = ActiveRootContext;
                if (context != null)
                {
                    enable = context.Selection.Count > 0;
                }
            }
            uiCommand.Enabled = enable;
        }

        /// <summary>
        /// Runs the modeler body repair on the current selection. Like the check command, it needs
        /// a non-empty selection.
        /// </summary>
        void repairModelerBodyCommand_Execute(object sender, UICommandEventArgs e)
        {
            IRootContext context = ActiveRootContext;
            if (context != null)
            {
                ICollection<IEvaluation> selection = context.Selection;
                if (selection.Count > 0)
                {
                    RepairModelerBodyCommand.Execute(ActiveWindow, selection);
                }
            }
        }

        void repairModelerBodyCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            bool enable = false;
            {
                IRootContext context = ActiveRootContext;
                if (context != null)
                {
                    enable = context.Selection.Count > 0;
                }
            }
            uiCommand.Enabled = enable;
        }

        /// <summary>
        /// Toggles the option that shows dragged fillets. UpdateDebugShowDraggedFillets reflects it
        /// as a check mark.
        /// </summary>
        void ExecuteDebugShowDraggedFillets(object sender, UICommandEventArgs e)
        {
            Options.Default.DebugShowDraggedFillets = !Options.Default.DebugShowDraggedFillets;
        }

        void UpdateDebugShowDraggedFillets(object sender, EventArgs e)
        {
            UICommand uiCommand = sender as UICommand;
            uiCommand.Checked = Options.Default.DebugShowDraggedFillets;
        }

        #region Validate Dimensions

        private void debugValidateAllDimensionsCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Both validators run on the active window's object and skip a missing or deleted one.
            // A missing active window is skipped as well.
            IEvaluation evaluation = InteractionWindow.ActiveWindow?.Object;
            if (evaluation == null || evaluation.IsDeleted)
                return;

            ValidateDimensionsCommand.Execute(evaluation);
        }

        /// <summary>
        /// This command is always enabled and never shown as checked.
        /// </summary>
        private void debugValidateAllDimensionsCommand_Update(object sender, EventArgs e)
        {
            (sender as UICommand).Checked = false;
            (sender as UICommand).Enabled = true;
        }

        /// <summary>
        /// Runs note validation on the active window's object, with the same guards as the
        /// dimension validator above.
        /// </summary>
        private void debugValidateAllNotesCommand_Execute(object sender, UICommandEventArgs e)
        {
            IEvaluation evaluation = InteractionWindow.ActiveWindow?.Object;
            if (evaluation == null || evaluation.IsDeleted)
                return;

            ValidateNotesCommand.Execute(evaluation);
        }

        #endregion
    }
        #endregion
}
