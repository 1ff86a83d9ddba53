/*
 * Wires command handlers for a CAD-style window: locking bodies, geometry checks, the radial menu,
 * script recording for layouts, snapping objects to an origin, the style painter, and creating
 * starter geometry (box, wiggle, cylinder, a faceted sphere, a sheet-metal part). Each Update
 * handler reads the active window or root context and selection and sets Enabled or Checked. The
 * matching Execute handler rechecks the same arguments and then runs a command through
 * Session.Current.ExecuteCommand, often inside a named delegate so that the steps form one
 * operation. Most creation handlers finish by showing an XZ section in the active window.
 * UpdateFillStyleCommands walks parts, components, bodies and meshes recursively and gathers fill
 * and rendering flags into one UpdateFillStyleInfo passed by reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Collections;

using OblaLio;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;
using OblaLio.UserInterface;

using Color = System.Drawing.Color;
using SheetMetalBehavior = OblaLio.SheetMetal.SheetMetalBehavior;
using SheetMetalBendReliefType = OblaLio.SheetMetal.SheetMetalBendReliefType;
using SheetMetalHelper = OblaLio.SheetMetal.SheetMetalHelper;

namespace OblaLio
{
    using Component = System.ComponentModel.Component;
    public partial class CoreCommandContainer : Component
    {
        /// <summary>
        /// Held as a field so the layout Execute handler can read its Checked state; the name
        /// "CreateLayout" identifies it among the container's commands.
        /// </summary>
        internal UICommand createLayoutCommand = new UICommand { CommandName = "CreateLayout" };

        /// <summary>
        /// Enabled only when the active window shows something other than the document's root part.
        /// The part != null test keeps the command disabled when the lookup found no root part at
        /// all.
        /// </summary>
        private void openRootPartWindowCommand_Update(
            object sender, EventArgs e)
        {
            UICommand command = (UICommand) sender;
            bool enable = false;
            IInteractionWindow window = this.ActiveWindow;
            if (window != null)
            {
                IPart part;
                enable = !CoreCommandContainer.IsRootPartOfWindowTheRootPartOfDocument(window,out part) && part != null;
            }

            command.Enabled = enable;
        }

        /// <summary>
        /// Walks window, EvalContext, design and RootPart in turn, and leaves through
        /// TryGetHelper.Failed at the first missing link. When the chain succeeds, the out
        /// parameter holds the design's root part whether or not it matches the window. The object
        /// casts force a reference comparison, so any overloaded == on the part types plays no
        /// part.
        /// </summary>
        public static bool IsRootPartOfWindowTheRootPartOfDocument(
            IInteractionWindow window, out IPart rootPartOfDocument)
        {
            while (true)
            {
                if (window == null)
                    return TryGetHelper.Failed(out rootPartOfDocument);

                IEvalContext evalContext = window.EvalContext;
                if (evalContext == null)
                    return TryGetHelper.Failed(out rootPartOfDocument);

                IDesign design = Design.GetDesign(evalContext);
                if (design == null)
                    return TryGetHelper.Failed(out rootPartOfDocument);

                rootPartOfDocument = design.RootPart;
                if (rootPartOfDocument == null)
                    return TryGetHelper.Failed(out rootPartOfDocument);

                return ((object) rootPartOfDocument == (object) window.Object);
            }
        }

        /// <summary>
        /// Toggles locking across the selected bodies. Only a selection that is all Locked is
        /// unlocked; a mixed selection (common type null) or an all-unlocked one is locked. For
        /// example, two locked bodies and one unlocked body give null, so all three become Locked.
        /// </summary>
        private void lockCommand_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                ICollection<INominalBody> nomBodies;
                if (LockBodiesCommand.TryGetArguments(this.ActiveRootContext,out nomBodies))
                {
                    ModificationLockType? currentLockType = this.GetCommonLockType(nomBodies);
                    ModificationLockType targetLockType = currentLockType ==ModificationLockType.Locked
                        ? ModificationLockType.Unlocked
                        : ModificationLockType.Locked;
                    Session.Current.ExecuteCommand(
                        new LockBodiesCommand(this.ActiveWindow,targetLockType, nomBodies));
                }
                return;
            }
        }

        /// <summary>
        /// Checked means "unlocked" here. Enabled comes straight from TryGetArguments. The common
        /// lock type is then read from whatever bodies it returned.
        /// </summary>
        private void lockCommand_Update(object sender, EventArgs e)
        {
            while (true)
            {
                UICommand command = (UICommand) sender;
                ICollection<INominalBody> nomBodies;
                command.Enabled = LockBodiesCommand.TryGetArguments(this.ActiveRootContext,out nomBodies);
                ModificationLockType? lockType = this.GetCommonLockType(nomBodies);
                // When the command is disabled, the check state follows the common lock type only
                // under the two license flags tested below; in every other case it is cleared.
                if (!command.Enabled)
                {
                    if (License.Instance.IsGardaTraBase || License.Instance.IsGardaTraDrawing)
                    {
                        if (lockType.HasValue)
                        {
                            command.Checked = (lockType.Value ==ModificationLockType.Unlocked);
                            return;
                        }
                    }
                    command.Checked = false;
                    return;
                }

                // A mixed selection has no common value and shows as checked, the same as an
                // all-unlocked selection.
                if (!lockType.HasValue)
                {
                    command.Checked = true;
                    return;
                }

                command.Checked = (lockType.Value ==ModificationLockType.Unlocked);
                return;
            }
        }

        /// <summary>
        /// Projects each body's ModificationLock through an explicit cast to IHasModificationLock,
        /// so a body lacking that interface throws InvalidCastException. Returns null whenever
        /// CollectionHelper.TryGetCommonValue reports no single shared value.
        /// </summary>
        private ModificationLockType? GetCommonLockType(
            ICollection<INominalBody> nomBodies)
        {
            ModificationLockType commonLockType;
            if (CollectionHelper.TryGetCommonValue(nomBodies, (INominalBody nomBody) => ((IHasModificationLock)nomBody).ModificationLock, out commonLockType))
                return new ModificationLockType?(commonLockType);
            return new ModificationLockType?();
        }

        /// <summary>
        /// Guard chain: the menu appears only if radial menus are enabled in user settings, a
        /// window and active view exist, and the mouse is over that view. The menu opens at
        /// Cursor.Position, which is in screen coordinates.
        /// </summary>
        private void showRadialMenuCommand_Execute(
            object sender, UICommandEventArgs e)
        {
            while (true)
            {
                if (!UserSettings.Default.RadialMenuSettings.Enabled)
                {
                    return;
                }
                
                IInteractionWindow window = this.ActiveWindow;
                if (window == null)
                {
                    return;
                }
                
                GraphicsScene scene = window.ActiveView;
                if (scene == null)
                {
                    return;
                }
                
                if (!scene.IsMouseIn)
                {
                    return;
                }

                System.Drawing.Point location = Cursor.Position;
                RadialMenuManager.Instance.ShowRadialMenu(location, RadialMenuAction.ShowMenu);
                return;
            }
        }

        /// <summary>
        /// Runs a full modeler check on the current selection under a wait cursor. The using block
        /// restores the cursor even if the check throws.
        /// </summary>
        private void checkGeometryCommand_Execute(
            object sender, UICommandEventArgs e)
        {
            IInteractionContext context = this.ActiveRootContext;
            if (context != null)
            {
                using (new SetWaitCursor(true))
                {
                    // False keeps bodies that are not associated in the check.
                    bool ignoreUnassociatedBodies = false;
                    CheckGeometryHelper.CheckGeometry(context.Selection,ModelerCheckLevel.Full, ignoreUnassociatedBodies);
                }
            }
        }

        /// <summary>
        /// Enabled only when a root context exists and CheckGeometryHelper accepts its selection.
        /// </summary>
        private void checkGeometryCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand) sender;
            bool enable = false;
            IInteractionContext context = this.ActiveRootContext;
            if (context != null)
            {
                enable = CheckGeometryHelper.ValidateArguments(
                    context.Selection);
            }

            command.Enabled = enable;
        }

        /// <summary>
        /// Adds a layout-curve step to a script only while recording is on and no script is
        /// running; otherwise the handler does nothing. The scripter receives the negation of the
        /// command's current Checked state.
        /// </summary>
        private void createLayoutCommand_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                if ((Session.Current.ScriptingContext.ScriptRecordManager==null ||
                    !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)||
                    ScriptHelper.IsScriptRunning)
                {
                    return;
                }
                LayoutCurveScripter theScripter = new LayoutCurveScripter(!createLayoutCommand.Checked);
                Session.Current.ScriptingContext.ScriptRecordManager.AddGeneratedScript(
                    theScripter);
                return;
            }
        }

        /// <summary>
        /// The box edge defaults to 20 minor grid steps of the active window. For the Mechanical
        /// length type it is a fixed 0.02 instead, so the box is the same size whatever the grid.
        /// The same length is passed for both dimensions.
        /// </summary>
        private void createBoxCommand_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                UICommand command = (UICommand) sender;
                double length = 20 * InteractionWindow.ActiveWindow.MinorGridSizeInUserUnits;
                if (((IHasRootContext) InteractionWindow.ActiveWindow).RootContext.Units.LengthProperties.Type == OblaLio.Numeric.LengthType.Mechanical)
                {
                    length = 0.02;
                }

                MainFormHelper.DrawBox(command.Text, length, length);
                return;
            }
        }

        /// <summary>
        /// Width and height are 20 and 17.5 minor grid steps. The Mechanical override 0.02 by
        /// 0.0175 keeps the same 0.875 ratio.
        /// </summary>
        private void createWiggleCommand_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                UICommand command = (UICommand) sender;
                double newWidth = 20 * InteractionWindow.ActiveWindow.MinorGridSizeInUserUnits;
                double newHeight = 17.5 * InteractionWindow.ActiveWindow.MinorGridSizeInUserUnits;

                if (((IHasRootContext) InteractionWindow.ActiveWindow).RootContext.Units.LengthProperties.Type == OblaLio.Numeric.LengthType.Mechanical)
                {
                    newWidth = 0.02;
                    newHeight = 0.0175;
                }

                this.DrawWiggle(command.Text, newWidth, newHeight);
                return;
            }
        }

        /// <summary>
        /// Does nothing without an active design context. The delegate builds a wiggle solid in a
        /// fresh model, wraps it as a complete nominal body in the master part, names it and then
        /// shows an XZ section. All of these steps run inside one command labelled with text.
        /// </summary>
        internal void DrawWiggle(string text, double width, double height)
        {
            if (this.GetActiveContext<IDesignContext>() == null)
                return;

            Session.Current.ExecuteCommand(
                text, delegate
                    {
                        // Create wiggle base shape
                        IModel model = DefaultModeler.Modeler.CreateModel();

                        IPart masterPart = CurrentPartHelper.GetMasterPart(ActiveWindow);

                        ISolidBody wiggleBody = model.CreateWiggle(width, height);

                        INominalBody nominalBody = NominalBody.CreateComplete(masterPart, wiggleBody);

                        // Caption text is set literally; the two flags are passed through to
                        // CaptionHelper.SetName as they stand.
                        CaptionHelper.SetName(nominalBody, "Wiggle", false, true);

                        //Show Section plane after finishing the process
                        ShowSectionCommand.Execute(
                            InteractionWindow.ActiveWindow,
                            SectionMode.XZ);
                    });
        }

        /// <summary>
        /// When ApplicationHelper reports IsDisco and no journal is running, it builds a 32-sided
        /// faceted body with CreateSpecialCylinder. Otherwise it makes an ordinary cylinder. The
        /// default radius is 10 minor grid steps, or 0.01 for Mechanical units, and the height is
        /// twice the radius, for example 0.01 and 0.02.
        /// </summary>
        private void createCylinderCommand_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                UICommand command = (UICommand) sender;
                if (ApplicationHelper.Instance.IsDisco && !Session.Current.IsJournalRunning)
                {
                    // disco
                    Session.Current.ExecuteCommand(
                        "Create Geometry", delegate
                            {
                                CreateSpecialCylinder(32);

                                //Show Section plane after finishing the process
                                ShowSectionCommand.Execute(
                                    InteractionWindow.ActiveWindow,
                                    SectionMode.XZ);
                            });
                }
                else
                {
                    // default version
                    double radius = 10 * InteractionWindow.ActiveWindow.MinorGridSizeInUserUnits;
                    if (((IHasRootContext) InteractionWindow.ActiveWindow).RootContext.Units.LengthProperties.Type == OblaLio.Numeric.LengthType.Mechanical)
                    {
                        radius = 0.01;
                    }

                    this.CreateCylinder(command.Text, radius, 2 * radius);
                }
                return;
            }
        }

        /// <summary>
        /// Runs a Sketch3PointCylinderCommand inside the outer command. The first two points set
        /// the axis from (0,0,height) down to the origin; the third point, (radius,0,0), sets the
        /// radius along X. ExtrudeType.Surface asks for a surface cylinder. Nothing happens without
        /// an active design context.
        /// </summary>
        private void CreateCylinder(string text, double radius, double height)
        {
            while (true)
            {
                IDesignContext context = this.GetActiveContext<IDesignContext>();
                if (context != null)
                {
                    Session.Current.ExecuteCommand(
                        text, delegate
                        {
                            Sketch3PointCylinderCommand command = new Sketch3PointCylinderCommand(
                                ActiveWindow.RootContext,
                                context,
                                ExtrudeType.Surface,
                                new Point3D(0, 0, height),
                                new Point3D(0, 0, 0),
                                new Point3D(radius, 0, 0),
                                false);

                            ActiveWindow.Session.ExecuteCommand(command);

                            //Show Section plane after finishing the process
                            ShowSectionCommand.Execute(
                                InteractionWindow.ActiveWindow,
                                SectionMode.XZ);
                        });
                    return;
                }
                return;
            }
        }

        /// <summary>
        /// Despite its name it samples a sphere of radius 0.01 on a latitude and longitude grid and
        /// builds one planar section body per grid cell. It merges all of the sections into the
        /// first one and adds the result to the root part with a name, a fixed grey colour and
        /// Metallic rendering.
        /// </summary>
        private static void CreateSpecialCylinder(int sides)
        {
            while (true)
            {
                double radius = 0.01;

                // prepare variables to help with 'globe' discretization
                int columns = sides / 2;
                // With sides = 32 this gives 16 columns of polar angle and 32 rows of azimuth, so
                // the loops below make 17 × 33 points and 16 × 32 = 512 cells.
                int rows = sides;

                // start by createing all of the points
                Point3D[,] points = new Point3D[columns+1,rows+1];
                for (int i = 0; i <= columns; i ++)
                {
                    for (int j = 0; j <= rows; j ++)
                    {
                        // this code parameterizes a sphere to generate (x, y, z) 
                        // coordinates for each [i, j] pair
                        double x = i * Math.PI * 1.0/ columns;
                        // x runs from 0 to π as the polar angle and y from 0 to 2π as the azimuth.
                        // At j = rows the point repeats j = 0, which closes the ring. At i = 0 or
                        // i = columns, sin(x) is zero, so a whole row collapses onto one pole
                        // point.
                        double y = j * Math.PI * 2.0/ rows;
                        double xx = radius *Math.Cos(y) * Math.Sin(x);
                        double yy = radius * Math.Sin(y) * Math.Sin(x);
                        double zz = radius * Math.Cos(x);

                        // instead of creating the x,y,z and then having to covert them to points, it is much
                        // easier to simply create the points directly
                        points[i, j] = new Point3D(xx, yy, zz);
                    }
                }

                // next create the faces for each segment
                List<ISolidBody> bodies = new List<ISolidBody>();
                for (int i = 0; i < columns; i++)
                {
                    for (int j = 0; j < rows ; j++)
                    {
                        // each face is made from the points: [i ,j], [i + 1, j], [i + 1, j + 1], [i, j + 1]
                        Point3D[] pts = new Point3D[] { points[i, j], points[i + 1, j], 
                            points[i + 1, j + 1], points[i, j + 1] };
                        List<ITrimmedCurve> curves = new List<ITrimmedCurve>();

                        // create the curves
                        for (int k =0; k < 4; k ++)
                        {
                            // pts[(k + 1) % 4] wraps the fourth edge back to the first corner,
                            // closing the quad.
                            LineSegment seg = OblaLio.Geometry.LineSegment.Create(pts[k], pts[(k + 1) % 4]);
                            if (seg != null)
                                curves.Add(seg);
                        }

                        // Cells whose segment creation returned null for some edges are kept only
                        // if at least three segments remain. The plane comes from the start points
                        // of the first three of them.
                        if (curves.Count >= 3)
                        {
                            // build a section body from the curves
                            ISolidBody body = CreateSectionExperimental(Plane.Create(curves[0].StartPoint, curves[1].StartPoint, curves[2].StartPoint),
                                curves);
                            bodies.Add(body);
                        }
                    }
                }

                // Merge these sections back together so that they will look like a sphere or cylinder
                var options = new MergeBodiesOptions()
                {
                    AllowDisjoint = true,
                    AllowNonManifold = true,
                    AllowPartialSuccess = true,
                };

                // Every other section is merged into bodies[0]. The options let disjoint,
                // non-manifold or partly failed merges still count. If Merge reports false, the
                // method returns without adding any body.
                if (!bodies[0].Merge(bodies.Skip(1).ToList(), options))
                    return;

                // Add the merged body to the root part
                INominalBody body1= NominalBody.Create(CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow), bodies[0]);
                CaptionHelper.SetName(body1, "Disco", false, true);
                AppearanceHelper.SetColor(body1, new Color?(Color.FromArgb(150, 150, 160)));
                body1.RenderingStyle = RenderingStyle.Metallic;
                return;
            }
        }

        /// <summary>
        /// Builds the union of the profile curves' bounding boxes with Box's += operator. It passes
        /// that box, the plane and the curves to the layout-surface helper and discards both out
        /// results.
        /// </summary>
        private static ISolidBody CreateSectionExperimental(IPlane plane, IEnumerable<ITrimmedCurve> profile)
        {
            Box b = new Box();
            foreach (ITrimmedCurve x in profile)
            {
                b += x.GetBoundingBox(Matrix.Identity);
            }

            return ModelerSubdivideSketchHelper.CreateModelerLayoutSurface(plane, b, profile.ToList(),null, false,out _, out _);
        }

        /// <summary>
        /// Fixed size, not grid-based: width 0.05 and height 0.025 go to DrawSheetMetalPart, which
        /// halves the width again.
        /// </summary>
        private void createSmtPartCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand) sender;
            
            double width = 0.05;
            double height = width / 2;

            DrawSheetMetalPart(command.Text, width, height);
        }

        /// <summary>
        /// Needs a design context whose selection yields an IDF face and its version. A null or
        /// empty file name from the prompt is taken as a cancel and stops before
        /// UpdateIdfFileCommand runs.
        /// </summary>
        private void updateIdfCommand_Execute(
            object sender, UICommandEventArgs e)
        {
            while (true)
            {
                UICommand command = (UICommand) sender;
                IDesignContext context = this.GetActiveContext<IDesignContext>();
                if (context != null)
                {
                    INominalFace idfFace;
                    double version = 0;
                    if (UpdateIdfFileCommand.TryGetArgument(context.Selection, out idfFace, out version))
                    {
                        string fileName = PromptForIdfFilename(version);

                        if (string.IsNullOrEmpty(fileName))
                            return;

                        UpdateIdfFileCommand.Execute(
                            this.ActiveWindow, idfFace, fileName);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// The version picks the dialog filter. A version of at least 3.0 and below 4.0 uses the V3
        /// .idb filter, and 4.0 or above uses the V4 .idf filter. Cancelling or closing the dialog
        /// returns String.Empty, and the using block disposes the dialog on both paths.
        /// </summary>
        private string PromptForIdfFilename(double version)
        {
            while (true)
            {
                string fileTypeV3 = "ECAD Files V3 (*.idb)|*.idb";
                string extTypeV3  = "idb";
                string fileTypeV4 = "ECAD Files V4 (*.idf)|*.idf";
                string extTypeV4  = "idf";

                SaveFileDialog sfd = null;
                if (version >= 3.0 && version < 4.0)
                {
                    sfd = new SaveFileDialog
                          {Filter = fileTypeV3, DefaultExt = extTypeV3};
                }
                else if (version >= 4.0)
                {
                    sfd = new SaveFileDialog
                          {Filter = fileTypeV4, DefaultExt = extTypeV4};
                }

                using (sfd)
                {
                    if (sfd.ShowDialog() != DialogResult.OK)
                        return String.Empty;

                    return sfd.FileName;
                }
            }
        }

        /// <summary>
        /// Acts only when the active context's current part is the root part and that root has no
        /// bodies or none visible in the active window. All the steps below run as one command
        /// labelled with text.
        /// </summary>
        private void DrawSheetMetalPart(string text, double width, double height)
        {
            while (true)
            {
                IDesignContext context = this.GetActiveContext<IDesignContext>();
                if (context != null && context.CurrentPart == context.RootPart)
                {
                    if (context.RootPart.Bodies.Count == 0 ||
                        ActiveWindow.WalkVisibleBodies(context.RootPart).Count() == 0)
                    {
                        Session.Current.ExecuteCommand(
                            text, delegate
                            {
                                // Halves the captured width, so with the default 0.05 all
                                // coordinates use ±0.025. curve2 is a vertical leg at x = -0.025
                                // from z = height to 0, and curve3 is the base from x = -0.025 to
                                // 0.025. That L-shaped profile is extruded along curve1, which
                                // runs from y = -0.025 to 0.025.
                                width /= 2;
                                ITrimmedCurve curve1 = new LineSegment(
                                    new Point3D(width, -width, 0),
                                    new Point3D(width, width, 0));
                                ITrimmedCurve curve2 = new LineSegment(
                                    new Point3D(-width, 0, height),
                                    new Point3D(-width, 0, 0));
                                ITrimmedCurve curve3 = new LineSegment(
                                    new Point3D(-width, 0, 0),
                                    new Point3D(width, 0, 0));
                                ISolidBody body1 = DefaultModeler.Modeler.CreateModel().ExtrudeSketch(CollectionHelper.Create(curve2, curve3), CollectionHelper.Create(curve1),null, true, true);
                                var part = CurrentPartHelper.GetMasterPart(ActiveWindow);
                                INominalBody nb = NominalBody.Create(part, body1);
                                // The inner bend radius is a ratio taken from the sheet-metal user
                                // settings, not an absolute length.
                                var v = new OblaLio.SheetMetal.ValueDefinition(
                                    UserSettings.Default.SheetMetalSettings.DefaultInnerBendRadiusRatio,
                                    OblaLio.SheetMetal.ValueDefinition.ValueType.Ratio);
                                // The behaviour, part type, conversion and bends follow this order
                                // so that CreateCylindricalBends can use the behaviour's
                                // InnerRadius. The bends are placed on the hard edges of the
                                // converted body, which is the L-corner here, with no bend relief.
                                var sheetMetalBehavior = SheetMetalBehavior.Create(part, 
                                    UserSettings.Default.SheetMetalSettings.DefaultThickness, 
                                    v, 
                                    UserSettings.Default.SheetMetalSettings.DefaultBendTable, 
                                    SheetMetalBehavior.ConvertKFactorTypeFromSettings(UserSettings.Default.SheetMetalSettings.DefaultKFactorType), 
                                    UserSettings.Default.SheetMetalSettings.DefaultKFactor);
                                part.Type = PartType.SheetMetal;
                                var sheetMetalSettings = UserSettings.Default.SheetMetalSettings;
                                ConvertBodiesToSheetMetalCommand.Convert(
                                    CollectionHelper.Create<IEvaluation>(nb), true,
                                    sheetMetalSettings.Create2DCorners, true);
                                OblaLio.Commands.SheetMetal.CreateSheetMetalJunctionCommand.CreateCylindricalBends(sheetMetalBehavior, SheetMetalHelper.GetHardEdges(nb), SheetMetalBendReliefType.None, sheetMetalBehavior.InnerRadius);

                                ShowSectionCommand.Execute(InteractionWindow.ActiveWindow, SectionMode.XZ);
                            });
                        return;
                    }
                }
                return;
            }
        }

        /// <summary>
        /// The discarded cast still throws InvalidCastException if sender is not a UICommand. The
        /// snap command runs only when a root context exists and its selection yields both a
        /// coordinate system and the objects to move.
        /// </summary>
        private void snapObjectsToOriginCommand_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                _ = (UICommand)sender;
                IInteractionContext context = this.ActiveRootContext;
                ICoordinateSystem coordinateSystem;
                ICollection<IEvaluation> evals;
                if (context != null && SnapObjectsToOriginCommand.TryGetArguments(context.Selection, out coordinateSystem, out evals))
                {
                    Session.Current.ExecuteCommand(new SnapObjectsToOriginCommand(this.ActiveWindow, coordinateSystem, evals));
                    return;
                }
                return;
            }
        }

        /// <summary>
        /// Mirrors the Execute checks, so the command is enabled exactly when
        /// SnapObjectsToOriginCommand.TryGetArguments accepts the current selection.
        /// </summary>
        private void snapObjectsToOriginCommand_Update(
            object sender, EventArgs e)
        {
            UICommand command = (UICommand) sender;
            bool enable = false;
            IInteractionContext context = this.ActiveRootContext;
            if (context != null)
            {
                ICoordinateSystem coordinateSystem;
                ICollection<IEvaluation> evals;
                enable = SnapObjectsToOriginCommand.TryGetArguments(
                    context.Selection, out coordinateSystem, out evals);
            }

            command.Enabled = enable;
        }

        /// <summary>
        /// Activates a new StylePainterTool in the active window under the command's text, then
        /// refreshes the fill-style commands from that window's root context.
        /// </summary>
        private void stylePainterCommand_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                UICommand command = sender as UICommand;

                SetToolCommand.Execute(
                    this.ActiveWindow, new StylePainterTool(this.ActiveWindow),
                    command.Text);
                UpdateFillStyleCommands(this.ActiveWindow.RootContext);
                return;
            }
        }

        /// <summary>
        /// Enabled for an empty or single-item selection and disabled for two or more. Checked
        /// shows whether the style painter is the active tool.
        /// </summary>
        private void stylePainterCommand_Update(object sender, EventArgs e)
        {
            while (true)
            {
                bool enabled = false;
                UICommand command = sender as UICommand;
                IRootContext context = this.ActiveRootContext;
                if (context != null)
                {
                    enabled = (context.Selection.Count < 2);
                }

                command.Checked = (this.ActiveTool is StylePainterTool);
                command.Enabled = enabled;
                return;
            }
        }

        /// <summary>
        /// Folds appearance state into info for every item, and info is passed by ref so that
        /// nested calls add to the same struct. Parts, and components through their Source part,
        /// are not inspected directly. Instead the method recurses into their components, nominal
        /// bodies and meshes.
        /// </summary>
        private static void UpdateFillStyleCommands<T>(
            ICollection<T> evals, ref UpdateFillStyleInfo info)
            where T : IEvaluation
        {
            while (true)
            {
                foreach (T eval in evals)
                {
                    // Works on the master of any occurrence, so appearance is read from the master
                    // object, not the instance.
                    IEvaluation evaluation = Occurrence.GetMaster<IEvaluation>(eval);
                    IPart part = evaluation as IPart;
                    if (part == null)
                    {
                        IComponent component = evaluation as IComponent;
                        if (component != null)
                        {
                            part = component.Source;
                        }
                    }

                    if (part != null)
                    {
                        IList<IComponent> components = part.Components;
                        if (components.Count > 0)
                        {
                            UpdateFillStyleCommands(components, ref info);
                        }

                        UpdateFillStyleCommands(
                            part.GetChildren<INominalBody>(), ref info);
                        UpdateFillStyleCommands(
                            part.GetChildren<IMesh>(), ref info);
                        // A part or component contributes only through its children; the body and
                        // mesh checks below are skipped for it.
                        continue;
                    }

                    INominalBody parentOrSelfFromEval
                        = evaluation.GetParentOrSelf<INominalBody>();

                    // Reads from the enclosing nominal body when the item is a face or other
                    // child, or from the body itself. Opaque fill clears allTransparent,
                    // Transparent fill leaves it as it is, and standard-style fill clears it only
                    // when the colour's alpha is above 90. For example, alpha 255 clears it and
                    // alpha 80 does not.
                    if (parentOrSelfFromEval != null)
                    {
                        info.enableStyle = true;
                        switch (AppearanceHelper.GetFillStyle(
                            parentOrSelfFromEval, null))
                        {
                            case FillStyle.Opaque:
                                info.fillOpaque = true;
                                info.allTransparent = false;
                                break;
                            case FillStyle.Transparent:
                                info.fillTransparent = true;
                                break;
                            case FillStyle.FromStandardStyle:
                                info.fillDefault = true;
                                Color col = AppearanceHelper.GetColor(
                                    parentOrSelfFromEval, null);
                                if (col.A > 90)
                                {
                                    info.allTransparent = false;
                                }
                                break;
                        }

                        // Each flag guards its own increment, so renderingCnt counts distinct
                        // rendering styles, not items. Plastic, Plastic, Metallic gives a count of
                        // 2. Styles outside these four cases are not counted.
                        switch (parentOrSelfFromEval.RenderingStyle)
                        {
                            case RenderingStyle.Plastic:
                                if (!info.renderingPlastic)
                                {
                                    info.renderingCnt++;
                                    info.renderingPlastic = true;
                                }
                                break;
                            case RenderingStyle.Metallic:
                                if (!info.renderingMetallic)
                                {
                                    info.renderingCnt++;
                                    info.renderingMetallic = true;
                                }
                                break;
                            case RenderingStyle.Sketch:
                                if (!info.renderingSketch)
                                {
                                    info.renderingCnt++;
                                    info.renderingSketch = true;
                                }
                                break;
                            case RenderingStyle.Hatch:
                                if (!info.renderingHatch)
                                {
                                    info.renderingCnt++;
                                    info.renderingHatch = true;
                                }
                                break;
                        }
                    }

                    // Prefers the parent mesh, then the item itself. An item can pass both this
                    // check and the nominal-body check above; the flags are only ever set, so the
                    // same style appearing twice leaves them unchanged.
                    IMesh mesh = evaluation.Parent as IMesh ?? evaluation as IMesh;
                    if (mesh != null)
                    {
                        info.enableStyle = true;
                        FillStyle fillStyle =
                            AppearanceHelper.GetFillStyle(mesh, null);
                        switch (fillStyle)
                        {
                            case FillStyle.Opaque:
                                info.fillOpaque = true;
                                info.allTransparent = false;
                                break;
                            case FillStyle.Transparent:
                                info.fillTransparent = true;
                                break;
                            case FillStyle.FromStandardStyle:
                                info.fillDefault = true;
                                Color col = AppearanceHelper.GetColor(
                                    mesh, null);
                                if (col.A > 90)
                                {
                                    info.allTransparent = false;
                                }
                                break;
                        }

                        switch (mesh.RenderingStyle)
                        {
                            case RenderingStyle.Plastic:
                                if (!info.renderingPlastic)
                                {
                                    info.renderingCnt++;
                                    info.renderingPlastic = true;
                                }
                                break;
                            case RenderingStyle.Metallic:
                                if (!info.renderingMetallic)
                                {
                                    info.renderingCnt++;
                                    info.renderingMetallic = true;
                                }
                                break;
                            case RenderingStyle.Sketch:
                                if (!info.renderingSketch)
                                {
                                    info.renderingCnt++;
                                    info.renderingSketch = true;
                                }
                                break;
                            case RenderingStyle.Hatch:
                                if (!info.renderingHatch)
                                {
                                    info.renderingCnt++;
                                    info.renderingHatch = true;
                                }
                                break;
                        }
                    }
                }
                return;
            }
        }
    }
}
