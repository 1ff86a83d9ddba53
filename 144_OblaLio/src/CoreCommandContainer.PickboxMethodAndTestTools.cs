/*
 * Provides the handlers behind a group of UI commands and a per-user test-tool dispatcher,
 * together with the helper routines that dispatcher can reach. Each command pair follows one
 * pattern: an Execute handler acts on a shared singleton or on the active root context, and an
 * Update handler recomputes the command's Checked or Enabled state from that same source.
 * ExecuteTestTool always first runs a sheet-metal debug command and dumps the selected notes, then
 * picks a routine by the lower-cased login name, ending at a default join tool. Most routines read
 * the active window's selection, then wrap their model changes in Session.Current.ExecuteCommand
 * with a Task so the work runs as one named command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    public partial class CoreCommandContainer : System.ComponentModel.Component
    {
        /// <summary>
        /// Sets the shared face-selection method to Automatic; the matching Update handler then
        /// shows this command as checked.
        /// </summary>
        void pickboxSelectionMethodAutomaticCommand_Execute( object sender, UICommandEventArgs e )
        {
            PickboxSettingsManager.Instance.FaceSelectionMethod = PickboxFaceSelectionMethod.Automatic;
        }
        /// <summary>
        /// The three Update handlers all compare against the same singleton value, so at most one
        /// of the Automatic, Visible and Through commands is checked at a time.
        /// </summary>
        void pickboxSelectionMethodAutomaticCommand_Update( object sender, EventArgs e )
        {
            ( (UICommand) sender ).Checked = PickboxSettingsManager.Instance.FaceSelectionMethod == PickboxFaceSelectionMethod.Automatic;
        }
        /// <summary>
        /// Switches the pickbox to the Visible face-selection mode stored on the shared settings
        /// singleton.
        /// </summary>
        void pickboxSelectionMethodVisibleCommand_Execute( object sender, UICommandEventArgs e )
        {
            PickboxSettingsManager.Instance.FaceSelectionMethod = PickboxFaceSelectionMethod.Visible;
        }
        void pickboxSelectionMethodVisibleCommand_Update( object sender, EventArgs e )
        {
            ( (UICommand) sender ).Checked = PickboxSettingsManager.Instance.FaceSelectionMethod == PickboxFaceSelectionMethod.Visible;
        }
        /// <summary>
        /// Switches the pickbox to the Through face-selection mode; the other two commands lose
        /// their check on their next Update.
        /// </summary>
        void pickboxSelectionMethodThroughCommand_Execute( object sender, UICommandEventArgs e )
        {
            PickboxSettingsManager.Instance.FaceSelectionMethod = PickboxFaceSelectionMethod.Through;
        }
        void pickboxSelectionMethodThroughCommand_Update( object sender, EventArgs e )
        {
            ( (UICommand) sender ).Checked = PickboxSettingsManager.Instance.FaceSelectionMethod == PickboxFaceSelectionMethod.Through;
        }
        /// <summary>
        /// Does nothing when no root context is active; the Update handler below normally keeps the
        /// command disabled in that case.
        /// </summary>
        private void revertSelectionCommand_Execute( object sender, UICommandEventArgs e )
        {
            var r = ActiveRootContext;
            if ( r != null )
            {
                r.RevertSelection();
            }
        }
        /// <summary>
        /// Enables the command only when a root context exists and it reports that a revert is
        /// possible.
        /// </summary>
        private void revertSelectionCommand_Update( object sender, EventArgs e )
        {
            var command = (UICommand) sender;
            // Starts false so the command stays disabled when there is no active root context.
            var enabled = false;
            var r = ActiveRootContext;
            if ( r != null )
            {
                enabled = r.CanRevertSelection;
            }
            command.Enabled = enabled;
        }
        /// <summary>
        /// Moves the selection one level up through the root context; without an active context the
        /// call is skipped.
        /// </summary>
        private void selectUpCommand_Execute( object sender, UICommandEventArgs e )
        {
            var r = ActiveRootContext;
            if ( r != null )
            {
                r.TraverseSelection( SelectionTraversalDirection.Up );
            }
        }
        /// <summary>
        /// Enabled only when a root context exists and it allows upward traversal from the current
        /// selection.
        /// </summary>
        private void selectUpCommand_Update( object sender, EventArgs e )
        {
            var command = (UICommand) sender;
            var enabled = false;
            var r = ActiveRootContext;
            if ( r != null )
            {
                enabled = r.CanTraverseSelection( SelectionTraversalDirection.Up );
            }
            command.Enabled = enabled;
        }
        /// <summary>
        /// Moves the selection one level down through the root context, mirroring the up command.
        /// </summary>
        private void selectDownCommand_Execute( object sender, UICommandEventArgs e )
        {
            var r = ActiveRootContext;
            if ( r != null )
            {
                r.TraverseSelection( SelectionTraversalDirection.Down );
            }
        }
        /// <summary>
        /// Same enable rule as the up command, checked for the downward direction.
        /// </summary>
        private void selectDownCommand_Update( object sender, EventArgs e )
        {
            var command = (UICommand) sender;
            var enabled = false;
            var r = ActiveRootContext;
            if ( r != null )
            {
                enabled = r.CanTraverseSelection( SelectionTraversalDirection.Down );
            }
            command.Enabled = enabled;
        }
        /// <summary>
        /// Runs a common debug step for every user, then dispatches on the lower-cased login name.
        /// Names that match no branch reach the final else, which installs the join tool on the
        /// active window.
        /// </summary>
        void ExecuteTestTool( object sender, EventArgs e )
        {
            // Any exception from the debug step is caught and dropped, so the per-user dispatch
            // below still runs.
            try
            {
                var currentWindow = ActiveWindow;
                if ( currentWindow != null )
                {
                    var r = currentWindow.RootContext;

                    var selection = r.Selection;
                    var secondarySelection = r.SecondarySelection;

                    // Reports on both the primary and the secondary selection of the active
                    // window.
                    DebugSheetMetalCommand.Execute(currentWindow, selection, secondarySelection );

                    // Writes a debug dump for each note selected either through the current tool
                    // or in the window.
                    foreach ( var note in OblaLio.UserInterface.AnnotationHelper.GetSelectedNotesFromToolOrWindow( currentWindow ) )
                    {
                        note.DebugWrite();
                    }
                }
            }
            catch ( Exception image )
            {
            }

            // Lower-casing here lets the comparisons below match the login name in any letter
            // case.
            string user = System.Environment.UserName.ToLower();

            if (user.Equals("tester01") || user.Equals("tester02") || user.Equals("tester03"))
            {
                // Steps through every command that has a help id and displays its help topic.
                KenTestHelpIds();
            }
            else if (user.Equals("tester04") || user.Equals("tester05"))
            {
                // The trace line is written before the tool runs, so it appears in the trace
                // output even if the tool throws.
                System.Diagnostics.Trace.WriteLine("********** Invoking \"tester04 - test command\"...");
                GOGTestTool();
            }
            else if (user.Equals("tester06"))
            {
                // ActiveWindow is checked for null in this branch, as in the step at the top of
                // the method.
                if (ActiveWindow == null)
                    return;
                // Same debug step as the one at the top of the method, run a second time for this
                // user.
                var root = ActiveWindow.RootContext;

                var selection = root.Selection;
                var secondarySelection = root.SecondarySelection;

                DebugSheetMetalCommand.Execute(ActiveWindow, selection, secondarySelection);
            }
            else
            {
                // This check is a separate if, so the matching user also continues into the chain
                // below and, matching none of its names, ends at the default join tool.
                if (user.Equals("tester07"))
                {
                    dbcTestTool();
                }

                if (user.Equals("tester08") || user.Equals("tester09"))
                {
                    // Delegates to a static sandbox class rather than to a method of this
                    // container.
                    KenTestSandbox.KenTestTool();
                }
                else if (user.Equals("tester10") || user.Equals("tester11"))
                {
                    GOGTestTool();
                }
                else if (user.Equals("tester12"))
                {
                    PetarTestTool();
                }
                else if (user.Equals("tester13") || user.Equals("tester14"))
                {
                    GregTestTool();
                }
                else if (user.Equals("tester15"))
                {
                    SamTestTool();
                }
                else if (user.Equals("tester16"))
                {
                    JeffTestTool();
                }
                else if (user.Equals("tester17"))
                {
                    // Runs the implicit-surface routine that is defined elsewhere in this class.
                    WolfTestToolImplicitSurface();
                }
                else if (user.Equals("tester18"))
                {
                }
                else if (user.Equals("tester19"))
                {
                    BriansTestTool();
                }
                else if (System.Environment.UserName.Equals("Test User Twenty"))
                {
                    // Selects the test that finds three points on a cylinder edge.
                    FcnTestCommand.fcnTestType type = FcnTestCommand.fcnTestType.GetThreePointsOnCylinderEdge;
                    FcnTestTool(ActiveWindow, type);
                }
                else if (System.Environment.UserName.ToLower().Equals("tester21"))
                {
                    BrianTestTool();
                }
                else
                {
                    // For this user a line-splitting file routine runs first, and the join tool is
                    // set afterwards as for everyone else in this branch.
                    if (user.Equals("tester22"))
                    {
                        SEYTestTool();
                    }

                    // Installs a new join tool on the active window under the given name, using
                    // the default tool operation.
                    SetToolCommand.Execute(ActiveWindow,
                                           new CaeJoinTool(ActiveWindow),
                                           "CaeExtendTool",
                                           SetToolOperation.Default);
                }
            }
        }
        /// <summary>
        /// Attaches the selected note to the selected segment, and only when the validation helper
        /// accepts the pair.
        /// </summary>
        void dbcTestTool()
        {
            INote note;
            ISegment seg;

            if ( GetSelectedNoteAndSegment( out note, out seg ) )
            {
                TryAttachNoteToSegment( note, seg );
            }
        }
        /// <summary>
        /// Succeeds only when the selection holds exactly one note and exactly one segment;
        /// selected items of other kinds are ignored. Any exception thrown during validation also
        /// ends in failure.
        /// </summary>
        bool GetSelectedNoteAndSegment( out INote note, out ISegment seg )
        {
            try
            {
                // Without an active window or root context there is no selection to read, so it
                // fails at once.
                if ( ActiveWindow == null || ActiveWindow.RootContext == null )
                {
                    return TryGetHelper.Failed( out note, out seg );
                }

                // clear notes
                note = null;
                // Both outputs start null so the loop can tell a first match from a second one.
                seg = null;

                // see if the selection contains note and segment
                foreach ( var eval in ActiveWindow.RootContext.Selection )
                {
                    // A selected item is tested as a note and then as a segment, so an item that
                    // is both counts toward each.
                    var tempNote = eval as INote;
                    if ( tempNote != null )
                    {
                        // A second note makes the selection ambiguous, so validation fails instead
                        // of choosing one.
                        if ( note == null )
                        {
                            // save off the note (only one can be selected)
                            note = tempNote;
                        }
                        else
                        {
                            return TryGetHelper.Failed( out note, out seg );
                        }
                    }

                    // Segments follow the same single-selection rule as notes.
                    var tempsSeg = eval as ISegment;
                    if ( tempsSeg != null )
                    {
                        if ( seg == null )
                        {
                            // save off the segment (only one can be selected)
                            seg = tempsSeg;
                        }
                        else
                        {
                            // A second segment also ends validation with a failure.
                            return TryGetHelper.Failed( out note, out seg );
                        }
                    }
                }

                // Fails when either kind is missing, for example when only a note is selected.
                if ( seg == null || note == null )
                {
                    return TryGetHelper.Failed( out note, out seg );
                }

                // ensure the note and segment are parallel
                if ( !note.Parent.GetPlanarParent().IsParentOf( seg ) )
                {
                    // Fails when the segment does not lie under the planar parent of the note's
                    // parent.
                    return TryGetHelper.Failed( out note, out seg );
                }

                // Check that the note permits connections from it
                if (!AnnotationConnectionFrame.IsSupportedFrame( note.EvaluatedFrame ) )
                {
                    // The note's evaluated frame must be a kind that annotation connections
                    // support.
                    return TryGetHelper.Failed( out note, out seg );
                }

                // Both out parameters still hold the validated note and segment here.
                return true;
            }
            catch ( Exception possibleException )
            {
            }

            // Reached only after an exception was caught; reports failure through the same helper
            // as the checks above.
            return TryGetHelper.Failed( out note, out seg );
        }
        /// <summary>
        /// Runs the attach command directly, so any error it throws reaches the caller.
        /// </summary>
        void TryAttachNoteToSegment( INote note, ISegment seg )
        {
            AttachNoteToSegmentCommand.Execute( note, seg );
        }
        /// <summary>
        /// Runs the test command as a session command so it goes through the session's command
        /// handling.
        /// </summary>
        void GregTestTool()
        {
            var command = new GregTestCommand();
            Session.Current.ExecuteCommand( command );
        }
        void BrianTestTool()
        {
        }
        /// <summary>
        /// Reads the first file picked in the open-file dialog and appends, to a new file named
        /// after it with a suffix, each line cut down to the words before the first "at".
        /// </summary>
        void SEYTestTool()
        {
            IDictionary<string, ICustomFileOpenHandler> customFileOpenHandlers;
            IDictionary<string, string> customFileOpenHandlerExtensions;
            var filename = FileHelper.ShowOpenFileDialog(out customFileOpenHandlers, out customFileOpenHandlerExtensions)[0];
            // Neither reader nor writer is in a using block; both are closed explicitly after the
            // loop.
            System.IO.StreamReader file = new System.IO.StreamReader(filename);
            // Opens in append mode, so running the routine again adds to an existing output file
            // instead of replacing it.
            System.IO.StreamWriter file2 = new System.IO.StreamWriter($"{filename}_tester22",append:true);
            string line;
            string out_string;
            while ((line = file.ReadLine()) != null)
            {
                // Splits on spaces, tabs and commas and drops empty pieces, so "a, b" gives the
                // two words "a" and "b".
                string[] words = line.Split(new[] { ' ', '\t', ','}, StringSplitOptions.RemoveEmptyEntries);
                int idx_at, i;
                // Leaves idx_at at the first exact, case-sensitive "at"; with none it ends at
                // words.Length and the whole line is kept.
                for (idx_at = 0; idx_at < words.Length; idx_at++) if (words[idx_at].Equals("at")) break;
                out_string = "";
                // Joins the kept words with single spaces; "foo  bar at x.cs" becomes "foo bar",
                // and a line starting with "at" gives an empty line.
                for (i=0; i< idx_at; i++)
                {
                    if (i > 0) out_string += " ";
                    out_string += words[i];
                }
                file2.WriteLine($"{out_string}");


            }
            // Closing the writer flushes the buffered output to disk.
            file2.Close();
            file.Close();
        }
        /// <summary>
        /// Shows the help for every command that has a help id, one at a time, with a message box
        /// between topics as a progress counter.
        /// </summary>
        void KenTestHelpIds()
        {
            // The first pass only counts commands with a help id so that each message can show the
            // total.
            int helpIdCount = 0;
            foreach (UICommand command in UICommandManager.Instance.UICommands)
            {
                if (!string.IsNullOrEmpty(command.HelpId))
                {
                    helpIdCount++;
                }
            }

                // The counter starts at zero, so with three topics the messages read 0/3, 1/3 and
                // 2/3.
                int i = 0;
            foreach (UICommand command in UICommandManager.Instance.UICommands)
            {
                if (!string.IsNullOrEmpty(command.HelpId))
                {
                    // Opens the help topic for this command before the message box appears, so the
                    // box pauses until the user dismisses it.
                    MainForm.ShowHelp(command);

                    UIMessageBox.Show(string.Format("Displaying help for {0} ({1}/{2})\nHelpId={3}"
                      , command.CommandName, i, helpIdCount, command.HelpId));
                    i++;
                }
            }
        }
        /// <summary>
        /// Needs a single selected sheet-metal notch; with any other selection the method does
        /// nothing.
        /// </summary>
        void ReproduceAssumeIdProblem()
        {
            // Step one create a sheet metal notch
            if ( ActiveWindow.RootContext.SingleSelection is ISheetMetalNotch notch )
            {
                // This is an Id which will get reused when undo and redo are activated (not good)
                var idBeforeReplace = notch.Id.Value;

                // The replacement runs as one named command, so the undo right after it reverses
                // the whole swap.
                Session.Current.ExecuteCommand("Replace a notch in-place",
                    new Task(() =>
                    {
                        // This is the new component
                        var newNotch = SheetMetalNotch.CreateSquareNotch(notch.Parent, notch.Faces, 0.001);

                        // Have a backup of the current Id (cannot change during the swap)
                        var priorId = notch.Id;

                        // Delete the old notch to free up its Id
                        notch.Delete();

                        // Now assigned the priorId to be allocated to the newNotch
                        newNotch.Context.Document.ReplaceDefinitionId(newNotch.Definition, priorId);
                    })
                );

                // Undo the replace command
                UndoRedoCommandsHelper.Undo(0);
            }
        }
        /// <summary>
        /// Creates an angular basic dimension from exactly two selected items, placed on the
        /// drawing sheet or, failing that, on the active datum.
        /// </summary>
        void PetarTestTool()
        {
            var activeWindow = ActiveWindow;
            if ( activeWindow == null )
                return;
            var context = activeWindow.RootContext;
            if ( context == null )
                return;

            // Pick the references for the dimension
            var selection = context.Selection;
            // Returns early when the selection is missing or holds anything other than two items.
            if ( selection == null )
                return;
            if ( selection.Count != 2 )
                return;

            // One of these evals will be a topology or DRF, and the other needs to have a direction, such
            // as a cylinder, circle, or line
            IEvalSpace rootObject = activeWindow.Object;
            // The first item is cast with "as", so a non-frame first item is passed on as null.
            var drf = selection.GetMemberByIndex( 0 ) as IDatumReferenceFrameEval;
            var secondReference = selection.GetMemberByIndex( 1 );

            // A drawing sheet open in the window is preferred as the dimension's parent; the
            // active datum is used only when the window shows no sheet.
            IFramedEvaluation dimensionPresentationParent = rootObject as IDrawingSheet;
            if ( dimensionPresentationParent == null )
                dimensionPresentationParent = activeWindow.ActiveDatum;
            if ( dimensionPresentationParent == null )
                return;

            // Call into the DimensionUIHelper to create a dimension
            Session.Current.ExecuteCommand( "Create Dimension",
                new Task( () =>
                {
                    // The created dimension is received in this variable but not used afterwards.
                    IDimensionPresentation dimension;
                    // The dimension is measured about the frame's Y axis, with the origin passed
                    // as the placement point.
                    DimensionUIHelper.TryCreateAngularBasicDimensionFromDatumReferenceFrame( rootObject,
                        dimensionPresentationParent,
                        drf,
                        AxisId.Y,
                        secondReference,
                        Point3D.Origin,
                        out dimension );
                } ) );
        }
        /// <summary>
        /// Sphere about the origin: the result is negative inside, zero on the surface and positive
        /// outside; the surface is where x²+y²+z² = 0.0001, a radius of 0.01.
        /// </summary>
        float ImplicitSuraceSphere( float x, float y, float z )
        {
            // The arithmetic is done in double because of the literal, then narrowed back to
            // float.
            return (float) ( x * x + y * y + z * z - 0.0001 );
        }
        /// <summary>
        /// Quartic implicit surface built from two radii: R = 0.02 and r = 0.019 give c = √(0.0004
        /// − 0.000361) ≈ 0.00624 and d ≈ 0.00724.
        /// </summary>
        float ImplicitSurfaceDupin( float x, float y, float z )
        {
            float R = 0.02f;
            float r = 0.019f;
            // Requires R ≥ r; otherwise the square root gives NaN, and every result would then be
            // NaN.
            float c = ( float ) Math.Sqrt( R * R - r * r );
            float d = c + 0.001f;
            float term1 = x * x + y * y + z * z + r * r - d * d;
            float term2 = R * x - c * d;
            // Zero values of this expression form the surface; at the origin it works out to (r² −
            // d²)² − 4c²d², which is about 1.9×10⁻¹⁰.
            return term1 * term1 - 4 * term2 * term2 - 4 * r * r * y * y;
        }
        /// <summary>
        /// Polynomial test surface; at the origin omz2 is 1 and orig is 0, so it returns 0 + 0 −
        /// 1·(−1) = 1.
        /// </summary>
        float ImplicitSurfaceTest( float x, float y, float z )
        {
            float xx = x * x;
            float yy = y * y;
            float zz = z * z;
            float omz2 = 1.0f - zz;
            float orig = xx + yy;
            return 2 * y * ( yy - 3.0f * xx ) * omz2 + orig * orig - omz2 * ( 9 * zz - 1 );
        }
        /// <summary>
        /// Remeshes the first selected mesh or mesh point as one session command. The loop stops at
        /// the first match, and a mesh point found first is used even when a mesh follows.
        /// </summary>
        void WolfPolygonicaRemesh()
        {
            // Reads the selection without a null check on ActiveWindow.
            var selection = ActiveWindow.RootContext.Selection;
            if (selection != null && selection.Count > 0)
            {
                IMesh mesh = null;
                IMeshPoint mp = null;
                foreach (var eval in selection)
                {
                    mesh = eval as IMesh;
                    if (mesh != null)
                        break;
                    mp = eval as IMeshPoint;
                    if (mp != null)
                        break;
                }
                // With no mesh or mesh point selected, no command runs.
                if (mesh != null || mp != null)
                {
                    Session.Current.ExecuteCommand( "Polygonica remesh",
                        new Task( () =>
                        {
                            IEvaluation newMesh = null;
                            // A display is looked up only for a mesh; for a mesh point d stays
                            // null and is not touched.
                            var d = mesh != null ? GraphicsSceneContext.GetMeshDisplay(mesh) : null;
                            // A mesh keeps its current face count as the target, for example 5000
                            // faces stay 5000; a mesh point passes -1.
                            int targetFaceCount = mesh != null ? d.ConnectedMesh.Faces.Count : -1;
                            double targetScale = -1.0f;
                            double gridScale = -1.0f;
                            // The float literals here are widened to double; 40 is passed on as
                            // the accuracy argument.
                            double accuracy = 40.0f;
                            bool keepExistingBoundary = true;
                            bool keepSharpEdges = false;
                            IEvaluation targetBody = null;
                            if( mesh != null )
                            {
                                targetBody = mesh;
                            }
                            else
                            {
                                targetBody = mp;
                            }
                            // The remeshed result is written to newMesh but not used after the
                            // call.
                            MeshBodyHelper.MeshRemeshOld( targetBody,
                                targetFaceCount, targetScale, gridScale, accuracy,
                                keepExistingBoundary,
                                keepSharpEdges,
                                null,
                                out newMesh);
                        } ) );
                }
            }
        }
        /// <summary>
        /// Fills the bounding box of each selected body or mesh with a regular lattice, turns the
        /// lattice edges into cylinders inside a second nested command, then shows the edges in a
        /// visual breakpoint.
        /// </summary>
        void WolfLatticeTool()
        {
            var root = ActiveWindow.RootContext;
            var primarySelection = root.Selection;

            if( primarySelection != null && primarySelection.Count > 0 )
            {
                // Items that are neither nominal bodies nor meshes add no box, so they get no
                // lattice.
                var boxes = new List<Box>();
                foreach ( var eval in primarySelection )
                {
                    var body = eval as INominalBody;
                    if( body != null )
                    {
                        // Bodies use their bounding box under the identity matrix; meshes use the
                        // box of their scene display.
                        boxes.Add( body.GetBoundingBox( Matrix.Identity ) );
                    }
                    else
                    {
                        var mesh = eval as IMesh;
                        if ( mesh != null )
                        {
                            var d = GraphicsSceneContext.GetMeshDisplay(mesh);
                            boxes.Add( d.BoundingBox );
                        }
                    }
                }

                if ( boxes.Count > 0 )
                {
                    Session.Current.ExecuteCommand("Create Lattice Cube Infill",
                        new Task( () =>
                        {
                            var lattices = new List<ConnectedLattice>();
                            int i = 0;
                            // Lattice cell scale 20/3000 ≈ 0.00667 and cylinder radius 0.1/1000 =
                            // 0.0001, shared by all lattices.
                            double scale = 20.0 / 3000.0;
                            double radius = 0.1 / 1000;
                            foreach( var box in boxes )
                            {
                                // The box's position in the list picks its lattice type: index 0
                                // and any index of 10 or more keep this pyramid type, and indexes
                                // 1 to 9 each pick the type in the branch below.
                                MeshInfillType type = MeshInfillType.PyramidLattice;
                                if( i == 1 )
                                {
                                    type = MeshInfillType.PyramidWideLattice;
                                }
                                else if ( i == 2 )
                                {
                                    type = MeshInfillType.StelliferousAsymmetricLattice;
                                }
                                else if( i == 3 )
                                {
                                    type = MeshInfillType.StelliferousAsymmetricWideLattice;
                                }
                                else if( i == 4 )
                                {
                                    type = MeshInfillType.StraightLattice;
                                }
                                else if( i == 5 )
                                {
                                    type = MeshInfillType.StraightWideLattice;
                                }
                                else if( i == 6 )
                                {
                                    type = MeshInfillType.StellarSkewedLattice;
                                }
                                else if( i == 7 )
                                {
                                    type = MeshInfillType.StellarSkewedWideLattice;
                                }
                                else if( i == 8 )
                                {
                                    type = MeshInfillType.StellarSkewedVeryWideLattice;
                                }
                                else if( i == 9 )
                                {
                                    type = MeshInfillType.StelliferousAsymmetricVeryWideLattice;
                                }

                                // The lattice spans the box from its minimum to its maximum
                                // corner.
                                var lattice = ConnectedLattice.CreateRegularLattice( box.Min, box.Max, scale, type );
                                lattices.Add( lattice );
                                i++;
                            }
                            // Runs as a nested command inside the outer command's task, after
                            // every lattice has been built.
                            Session.Current.ExecuteCommand("Project everybody",
                                new Task( () =>
                                {
                                    foreach( var lattice in lattices )
                                    {
                                        var pts = lattice.EdgePairs();
                                        // Each lattice's edge pairs become cylinders of the shared
                                        // radius.
                                        var bodies = DefaultModeler.Modeler.CreateCylindersFromPoints(pts, radius, false, true);
                                        // Only the first body made from each lattice is used, and
                                        // the first selected item is passed as an INominalBody;
                                        // for a mesh the cast gives null.
                                        NominalBody.CreateComplete(primarySelection.First() as INominalBody, bodies.First());
                                    }
                                } ) );

                            // The breakpoint is disposed at the end of the using block, after
                            // every edge has been added.
                            using ( var breakpoint = new VisualBreakpoint( true ) )
                            {
                                foreach( var lattice in lattices )
                                {
                                    var pts = lattice.EdgePairs();
                                    // Edge points come in consecutive pairs, so 6 points draw 3
                                    // blue segments: 0–1, 2–3 and 4–5.
                                    for( int j = 0; j < pts.Length / 2; j++ )
                                    {
                                        breakpoint.Add( pts[2 * j], pts[2 * j + 1], System.Drawing.Color.Blue );
                                    }
                                }
                            }
                        } ) );
                }
            }
        }
        /// <summary>
        /// Imprints the edges of each overlapping selected body onto the other selected bodies so
        /// that they share topology where they meet. Items that are not nominal bodies are left
        /// out.
        /// </summary>
        void WolfSharedTopology()
        {
            var selection = ActiveWindow.RootContext.Selection;
            if( selection != null && selection.Count > 0 )
            {
                var nomBodyList = new List<INominalBody>();
                foreach ( var eval in selection )
                {
                    var body = eval as INominalBody;
                    if( body != null )
                    {
                        nomBodyList.Add( body );
                    }
                }
                Session.Current.ExecuteCommand("Project everybody",
                    new Task( () =>
                    {
                        // Ensure both bodies have shared topology at the appropriate locations
                        var nomBodies = nomBodyList.ToArray();
                        // The fit tolerance serves as the box inflation, the sketch tolerance and
                        // the imprint tolerance.
                        var res = Accuracy.FitTolerance;
                        // Each ordered pair is visited, with j != i, and only b1 is imprinted, so
                        // every body is imprinted by each other body it overlaps.
                        for( int i = 0; i < nomBodies.Length; i++ )
                        {
                            var b1 = nomBodies[i];
                            // Only the first box is inflated, so two boxes that are separated by
                            // less than the tolerance still count as overlapping.
                            var box1 = b1.GetBoundingBox(Matrix.Identity).Inflate(res);
                            // Assumes each body's form is an IBodyForm; any other form makes the
                            // cast null.
                            var body1 = (b1.Form as IBodyForm).Body;

                            // Check against the other bodies in the selection list
                            for( int j = 0; j < nomBodies.Length; j++ )
                            {
                                if( j == i )
                                    continue;
                                var b2 = nomBodies[j];
                                var box2 = b2.GetBoundingBox(Matrix.Identity);
                                var body2 = (b2.Form as IBodyForm).Body;

                                // The bounding-box test skips the costly imprint for pairs that
                                // cannot touch.
                                if( box1.Overlaps( box2 ) )
                                {
                                    var edgeCurves = new List<ITrimmedCurve>();
                                    // Every edge of the other body is collected as a trimmed curve
                                    // for the wire body.
                                    foreach( var edge in (body2 as IBodyWithEdgesInternal).Edges )
                                    {
                                        edgeCurves.Add( edge );
                                    }

                                    var track = new CopyTracker(TrackerOptions.AllTracking);
                                    // The copy tracker records every change made while the edge
                                    // curves are turned into a sketch wire body.
                                    var curveBody = DefaultModeler.Modeler.CreateModel().CreateSketch(edgeCurves, res, true, track );
                                    ITracker tracker = new BodyTracker( b1 );
                                    IList<IEdge> imprintedEdges = null;
                                    // Imprints the wire body onto body1, with a body tracker bound
                                    // to b1 following the change; the list of new edges is not
                                    // read afterwards.
                                    body1.ProjectAndImprintWireBody(curveBody, out imprintedEdges, tracker, res );
                                    // The temporary wire body is disposed once its edges are
                                    // imprinted.
                                    curveBody.Dispose();

                                }
                            }
                        }
                    } ) );
            }
        }
        /// <summary>
        /// Writes a debug dump of each selected mesh's connected mesh to a text file.
        /// </summary>
        void WolfCreateMeshDebug()
        {
            var selection = ActiveWindow.RootContext.Selection;
            if( selection != null && selection.Count > 0 )
            {
                foreach ( var eval in selection )
                {
                    var mesh = eval as IMesh;
                    if ( mesh == null )
                        continue;
                    var d = GraphicsSceneContext.GetMeshDisplay(mesh);
                    // Items that are not meshes are skipped. All the dumps write to the same
                    // fixed file, so each one overwrites the one before.
                    d.ConnectedMesh.DebugDump( @"c:\temp\cylinders.txt" );
                }
            }
        }
        /// <summary>
        /// Builds a mesh from a point cloud made of the start point of each selected sketch curve
        /// and every vertex of each selected mesh.
        /// </summary>
        void WolfCreateMeshFromPointCloud()
        {
            var selection = ActiveWindow.RootContext.Selection;
            if ( selection != null && selection.Count > 0 )
            {
                // The array starts with one slot per selected item and is resized whenever a mesh
                // is met.
                var pts = new Point3D[selection.Count];
                IPart part = null;
                int i = 0;
                foreach ( var eval in selection )
                {
                    var sk = eval as ISketchCurve;
                    if ( sk != null )
                    {
                        // The part comes from the curve's parent's parent, so the last selected
                        // item decides the part.
                        pts[i++] = sk.StartPoint;
                        part = (sk.Parent as IEvaluation).Parent as IPart;
                    }
                    else
                    {
                        // Every item that is not a sketch curve is read as a mesh here.
                        var mesh = eval as IMesh;
                        var d = GraphicsSceneContext.GetMeshDisplay(mesh);
                        var c = d.ConnectedMesh;
                        var v = c;
                        // With 3 items, one of them a 100-vertex mesh, the array grows from 3 to 3
                        // − 1 + 100 = 102 slots: 2 curve points plus 100 vertices.
                        var n = c.GetVerticesPositions().Count;
                        // When a mesh is met, the array grows so its vertices follow the points
                        // gathered earlier, and a later sketch curve writes after them at index i.
                        Array.Resize( ref pts, pts.Length - 1 + n );
                        for ( int j = 0; j < n; j++ )
                        {
                            pts[i++] = v.GetVerticesPositions()[j];
                        }

                        // A mesh sets the part to its own parent, replacing any part set by an
                        // earlier item.
                        part = mesh.Parent;
                    }
                }
                // The point array and the part are captured by the task and used when the command
                // runs.
                Session.Current.ExecuteCommand("Create mesh from point cloud",
                    new Task( () =>
                    {
                        MeshBodyHelper.CreateMeshFromPointCloud(part, pts);
                    } ) );
            }
        }

        #region Prototype Latticing
        /// <summary>
        /// Builds a lattice mesh spanning the bounding box of the first selected body or mesh and
        /// adds it to that item's part.
        /// </summary>
        void WolfCreateLatticeInfill()
        {
            Session.Current.ExecuteCommand("Create lattice infill",
                new Task( () =>
                {
                    // The selection is read inside the task, so it is the selection current when
                    // the command runs.
                    var selection = ActiveWindow.RootContext.Selection;
                    if ( selection != null && selection.Count > 0 )
                    {
                        var box = Box.Empty;
                        IPart part = null;
                        // Only the first selected item is used; a body is tried first, then a
                        // mesh.
                        var body = selection.First() as INominalBody;
                        if ( body != null )
                        {
                            box = GraphicsSceneContext.GetBodyDisplay(body).BoundingBox;
                            part = body.Parent;
                        }
                        else
                        {
                            var mesh = selection.First() as IMesh;
                            if ( mesh != null )
                            {
                                box = GraphicsSceneContext.GetMeshDisplay(mesh).BoundingBox;
                                part = mesh.Parent;
                            }
                        }

                        // When the first item is neither a body nor a mesh, part stays null and
                        // nothing is created.
                        if ( part != null )
                        {
                            // Connect the two end points
                            Point3D start = box.Min;
                            Point3D end = box.Max;

                            // Curve and radius values of 0.001 are passed to the lattice builder
                            // along with the box corners.
                            double curve = 0.001;
                            double radius = 0.001;
                            var latticeBody = ConnectedMesh.CreateLatticeStructure(start, end, curve, radius, true);
                            // Adds the lattice as a mesh in the part; the returned display is not
                            // used afterwards.
                            var du = GraphicsSceneContext.CreateMesh(part, latticeBody, null);
                        }
                    }
                } ) );
        }
        #endregion
    }
}
