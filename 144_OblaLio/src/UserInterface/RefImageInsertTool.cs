/*
 * Previews a reference image under the cursor and places it on a section plane, a face, a selected
 * datum or a drawing sheet. Enabling the tool registers two tool-guide commands that switch
 * between planar and wrapped placement, pushes the tool as a selection post-filter, builds the
 * preview texture and, for an image being placed again, dims that image; disabling reverses these
 * steps. On each redraw, RenderAfterSelection rebuilds the shared CreateImageCommandInfo from the
 * cursor ray and draws it. TryComplete rebuilds it once more with scale adjustment, runs
 * CreateRefImageCommand and cancels the tool. An Alt-zoom resizes the image instead of the view,
 * and AddRefImageMenuItems builds the playback and location menu entries.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using OblaLio.Commands;
    using OblaLio.Drawing;
    using OblaLio.Geometry;
    using OblaLio;
    using OblaLio.Modeler;
    using OblaLio.Properties;
    using OblaLio.UICommands;
    using OblaLio.Collections;

/// <summary>
/// Inserts a reference image
/// </summary>
    internal class RefImageInsertTool : WindowTool, ISelectionPostFilter, ICustomRenderAfterSelection, IZoomViewHandler, IRotateViewHandler, IToolGuide, ICustomSelection
    {
        /// <summary>
        /// Created together with the tool and enabled or disabled along with it; Escape is
        /// forwarded to it through CancelInteraction.
        /// </summary>
        RefImageInsertInteractionHandler handler;
        /// <summary>
        /// Placement packet shared by the update, preview and create steps; it is cleared after a
        /// successful create.
        /// </summary>
        CreateImageCommandInfo info;
        readonly string imageFile;
        /// <summary>
        /// Set once UpdateCreateImageCommandInfo has filled points, box and frame;
        /// RenderAfterSelection draws the preview only while it is set, and CreateRefImage resets
        /// it after success.
        /// </summary>
        bool isInfoInitialized;
        /// <summary>
        /// Screen point where a zoom or rotate drag began; the matching mouse-up moves the cursor
        /// back here when something is preselected.
        /// </summary>
        Point3D downScreenPoint;
        /// <summary>
        /// Divides the on-screen size of the image, so 2 makes it half as large; imageScaleDown
        /// keeps its value from the start of an Alt-zoom drag.
        /// </summary>
        double imageScale = 1;
        double imageScaleDown = 1;

        /// <summary>
        /// False means wrapped placement, which follows the preselected face when wrap data can be
        /// built; true keeps a flat quad.
        /// </summary>
        private bool planar = false;

        /// <summary>
        /// Filled through SetCommandHandlers whenever the enabled state changes, and handed to the
        /// tool-guide dialog as one button group.
        /// </summary>
        private readonly ICollection<UICommand> toolGuideCommands = new List<UICommand>(2);

        /// <summary>
        /// Places the image of a file path, or places again an existing reference image: its picture,
        /// opacity and colour keys carry over, and it is drawn nearly transparent while the preview shows.
        /// </summary>
        public RefImageInsertTool(IInteractionWindow window, object param)
            : base(window)
        {
            IRefImage refImage = param as IRefImage;
            if (refImage != null)
            {
                // The media source of the existing image becomes imageFile, and its picture,
                // transparency, video flag and colour keys seed the info.
                imageFile = refImage.MediaSource;
                info = new CreateImageCommandInfo(refImage.Image, null, refImage.Transparency) { imageFile = imageFile, isVideo = refImage.IsVideo, colorKeys = refImage.ColorKeys, refImage = refImage };
            }
            else
            {
                // Any param that is not an IRefImage is cast to string, so a different type raises
                // InvalidCastException here.
                imageFile = (string)param;
                info = new CreateImageCommandInfo(imageFile);
            }
            handler = new RefImageInsertInteractionHandler(window, this);
        }

        private void PostDeactivate()
        {
            // Runs from the view's message queue when a deactivation arrived during an undo roll,
            // so the tool is cancelled after the roll instead of during it.
            OnCancel(EventArgs.Empty);
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Repeated sets with the same value return early, which keeps the push and pop of
                // the selection post-filter balanced.
                if (value == IsEnabled)
                    return;

                // During an undo or redo roll, no state is changed here; the tool is cancelled
                // later through BeginInvoke on the active view.
                if(UndoManager.Instance.IsRolling)
                {
                    Window.ActiveView.BeginInvoke(new MethodInvoker(PostDeactivate));
                    return;
                }

                base.IsEnabled = value;

                // Cleared before both SetCommandHandlers calls receive the list, so it reflects
                // only this change of state.
                toolGuideCommands.Clear();
                UICommandHelper.SetCommandHandlers("ToolGuidePlaceRefImagePlanar", ExecutePlaceRefImagePlanar, UpdatePlaceRefImagePlanar, value, toolGuideCommands);
                UICommandHelper.SetCommandHandlers("ToolGuidePlaceRefImageWrapped", ExecutePlaceRefImageWrapped, UpdatePlaceRefImageWrapped, value, toolGuideCommands);

                EnableHandler(handler, value);

                if (value)
                {
                    Window.PushSelectionPostFilter(this, true);

                    //generate initial texture for preview
                    CheckCreateRefImageTexture(info);

                    // For an existing image, the image is added to the override set at 0.1
                    // transparency so that it shows only faintly behind the preview.
                    if (info.refImage != null)
                    {
                        GraphicsSceneContext.RefImagesToOverrideTransparencyForPreview.Add(info.refImage);
                        GraphicsSceneContext.OverrideTransparencyForPreview = 0.1f;
                        Window.UpdateScenes();
                    }

                    Window.CanHitTestDatumInterior = true;
                }
                else
                {
                    // Scenes are cleared and redrawn only when an override was actually added
                    // during enabling.
                    if (GraphicsSceneContext.RefImagesToOverrideTransparencyForPreview.Count > 0)
                    {
                        GraphicsSceneContext.RefImagesToOverrideTransparencyForPreview.Clear();
                        Window.UpdateScenes();
                    }

                    Window.CanHitTestDatumInterior = false;
                    // Mirrors the push made in the enabling branch.
                    Window.PopSelectionPostFilter(this, true);
                }
            }
        }

        void UpdatePlaceRefImagePlanar(object sender, EventArgs e)
        {
            // Planar is checked when planar is set and Wrapped is checked otherwise, so the two
            // tool-guide buttons behave as a radio pair while the tool is active.
            if (IsActive)
            {
                (sender as UICommand).Checked = planar;
                (sender as UICommand).Enabled = true;
            }
        }
        public void ExecutePlaceRefImagePlanar(object sender, UICommandEventArgs e)
        {
            // Changes only the flag; the next redraw rebuilds the info in the new mode.
            if (IsActive && !planar)
            {
                planar = true;
            }
        }

        void UpdatePlaceRefImageWrapped(object sender, EventArgs e)
        {
            if (IsActive)
            {
                (sender as UICommand).Checked = !planar;
                (sender as UICommand).Enabled = true;
            }
        }
        public void ExecutePlaceRefImageWrapped(object sender, UICommandEventArgs e)
        {
            if (IsActive && planar)
            {
                planar = false;
            }
        }

        /// <summary>
        /// End the current interaction
        /// </summary>
        /// <returns></returns>
        public override bool CancelInteraction()
        {
            // Without a handler, false is returned and nothing is cancelled.
            if (handler != null)
                return handler.ProcessEscape();

            return false;
        }

        /// <summary>
        /// Only faces and framed objects such as datums pass through
        /// </summary>
        /// <param name="target"></param>
        /// <param name="preselection"></param>
        /// <returns></returns>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            // Every other target type is filtered out of selection while the tool is active.
            if (target is INominalFace || target is IFramedEvaluation)
                return true;

            return false;
        }

        /// <summary>
        /// Create an info packet that is ready to be inserted
        /// </summary>
        internal void UpdateCreateImageCommandInfo(ILine cursorRay, GraphicsScene scene, bool adjustScale)
        {
            // An empty info has nothing to place, so no frame is computed and isInfoInitialized
            // keeps its previous value.
            if (info.IsEmpty)
            {
                return;
            }

            //Get the 3d target
            INominalFace nomFace = null;
            // Multiplies the model width; it stays 1 unless adjustScale is set and the parent or
            // face is an ITransformOcc, in which case it is the inverse scale of
            // TransformFromMaster.
            double nomFaceScale = 1;
            Point3D centerPoint = Point3D.Origin;
            // Stays true while no branch has set info.frame; the block after the branches then
            // builds a screen-facing frame.
            bool hittingAFace = true;

            // Set only when the face derivatives give perpendicular u and v directions; the wrap
            // step then orients a frame along them.
            bool tryWrap = false;
            Direction uDir = Direction.Zero;
            Direction vDir = Direction.Zero;

            // Wrap data from the previous cursor position is dropped first, so moving off a face
            // does not leave stale wrap data behind.
            info.ClearWrapData();

            // With a section mode below Screen, the image goes onto the section plane at the point
            // where the cursor ray meets it.
            if (Window.SectionMode < SectionMode.Screen)
            {
                //create on a section plane
                ISectionPlane sectionSite = Window.GetSectionSite();
                IPlane sectionPlane = sectionSite.Plane;
                sectionPlane.TryGetPointInPlane(cursorRay, out centerPoint);

                //is the section plane part of a drawing view?
                IDrawingSheet drawingSheet = sectionSite.Parent as IDrawingSheet;

                // On a drawing sheet the sheet axes are used directly, without reorienting to the
                // view or scaling.
                if (drawingSheet != null)
                {
                    info.parent = drawingSheet;
                    info.frame = new Frame(centerPoint, drawingSheet.Frame.DirX, drawingSheet.Frame.DirY);
                }
                else
                {
                    //it's not, must be on the model somewhere
                    info.parent = CurrentPartHelper.GetCurrentPart(Window);
                    info.frame = new Frame(centerPoint, sectionPlane.DirX, sectionPlane.DirY);

                    // The flip values from TryOrientFrame are discarded here; only the reoriented
                    // frame is kept.
                    double uScale = 1;
                    double vScale = 1;
                    TryOrientFrame(ref info.frame, ref uScale, ref vScale, Window.ActiveView.Projection);

                    if (adjustScale)
                    {
                        ITransformOcc transOcc = info.parent as ITransformOcc;
                        if (transOcc != null)
                        {
                            nomFaceScale = transOcc.TransformFromMaster.Inverse.Scale;
                        }
                    }
                }

                //we didn't hit a face
                hittingAFace = false;
            }
            else
            {
                //create on model
                info.parent = null;

                // With a preselection, the owner part and point come from the preselected target;
                // the centre is taken from the refined point, then the approximate point, and
                // otherwise from the cursor ray on a screen-facing plane through the scene centre.
                SelectionPoint sp = CurrentContext.PreselectionPoint;

                if (!sp.IsEmpty)
                {
                    //find the part that contains this preselection
                    for (IEvaluation preselActiveOwner = sp.Target; preselActiveOwner != null; preselActiveOwner = preselActiveOwner.Parent)
                    {

                        // The walk starts at the target itself, so a preselected part is its own
                        // owner; with no IPart ancestor the parent stays null and TryComplete
                        // creates nothing.
                        if (preselActiveOwner is IPart)
                        {
                            info.parent = preselActiveOwner;
                            break;
                        }
                    }

                    //determine location of mouse down on preselected object
                    if (sp.RefinedPoint.HasValue)
                        centerPoint = sp.RefinedPoint.Value;
                    else if (sp.ApproximatePoint.HasValue)
                        centerPoint = sp.ApproximatePoint.Value;
                    else
                        ((IPlane)new Plane(scene.SceneCenter, scene.ProjectionInverse.DirX, scene.ProjectionInverse.DirY)).TryGetPointInPlane(cursorRay, out centerPoint);

                    nomFace = sp.Target as INominalFace;

                    if (nomFace != null)
                    {
                        IList<Pair<Vector, Vector>> derivs;
                        // The partial derivatives at the centre give the face's u and v directions
                        // there.
                        if (FaceHelper.TryGetPartialDerivatives(nomFace.ModelerFace, new Point3D[] { centerPoint }, out derivs))
                        {
                            uDir = derivs[0].First.Direction;
                            vDir = derivs[0].Second.Direction;

                            if (!uDir.IsParallelTo(vDir))
                            {
                                //make sure vDir is actually perpendicular, since this is where the decals will live
                                if (!uDir.IsPerpendicularTo(vDir))
                                {
                                    // Keeps only the part of v that is perpendicular to u; for
                                    // example, u (1,0,0) and v (1,1,0) give Cross(v,u) = (0,0,-1)
                                    // and then (0,1,0).
                                    vDir = Direction.Cross(uDir, Direction.Cross(vDir, uDir));
                                }
                                if (uDir.IsPerpendicularTo(vDir))
                                {
                                    tryWrap = true;

                                    double uScale = 1.0;
                                    double vScale = 1.0;

                                    // The in-plane axes are built from the normal and an arbitrary
                                    // perpendicular and then reoriented to the view, so they do
                                    // not follow u and v; u and v are used only for the wrap flips
                                    // below.
                                    Direction normal = Direction.Cross(uDir, vDir);
                                    Direction dirA = normal.ArbitraryPerpendicular;
                                    Direction dirB = Direction.Cross(normal, dirA);
                                    info.frame = new Frame(centerPoint, dirA, dirB);
                                    TryOrientFrame(ref info.frame, ref uScale, ref vScale, Window.ActiveView.Projection);

                                    if (adjustScale)
                                    {
                                        ITransformOcc transOcc = nomFace as ITransformOcc;
                                        if (transOcc != null)
                                        {
                                            nomFaceScale = transOcc.TransformFromMaster.Inverse.Scale;
                                        }
                                    }

                                    hittingAFace = false;
                                }
                            }
                        }
                    }

                    if (hittingAFace)
                    { //fallback to face geometry orientation
                        // Used when the derivatives fail or are parallel: the target's raw section
                        // plane supplies the axes instead.
                        IPlane plane = ToolPlaneFactory.GetRawSectionPlane(sp.Target, null);
                        if (plane != null)
                        {
                            double uScale = 1.0;
                            double vScale = 1.0;

                            info.frame = new Frame(centerPoint, plane.DirX, plane.DirY);
                            TryOrientFrame(ref info.frame, ref uScale, ref vScale, Window.ActiveView.Projection);

                            hittingAFace = false;
                        }
                    }
                }
                else if (CurrentContext.Selection.Count == 1 && CurrentContext.Selection.GetFirstMember() is IDatum)
                {
                    // With no preselection, a single selected datum supplies the plane, the axes
                    // and an owning part.
                    IDatum datum = CurrentContext.Selection.GetFirstMember() as IDatum;

                    //find the part that contains this doc
                    for (IEvaluation activeOwner = datum.Parent; activeOwner != null; activeOwner = activeOwner.Parent)
                    {

                        if (activeOwner is IPart)
                        {
                            info.parent = activeOwner;
                            break;
                        }
                    }

                    datum.Plane.TryGetPointInPlane(cursorRay, out centerPoint);

                    info.frame = new Frame(centerPoint, datum.Frame.DirX, datum.Frame.DirY);
                    double uScale = 1.0;
                    double vScale = 1.0;
                    TryOrientFrame(ref info.frame, ref uScale, ref vScale, Window.ActiveView.Projection);

                    //we didn't hit a face
                    hittingAFace = false;
                }
                else
                {
                    // In a drawing window with nothing preselected or selected, the sheet is both
                    // the parent and the plane.
                    DrawingWindow drawingWindow = Window as DrawingWindow;
                    if (drawingWindow != null)
                    {
                        IDrawingSheet sheet = drawingWindow.Sheet;
                        info.parent = sheet;
                        sheet.Plane.TryGetPointInPlane(cursorRay, out centerPoint);

                        info.frame = new Frame(centerPoint, sheet.Frame.DirX, sheet.Frame.DirY);
                        hittingAFace = false;
                    }
                }
            }

            if (hittingAFace)
            {
                // A screen-facing plane through the scene centre; in a model window with nothing
                // preselected the parent is still null here, so only a preview results.
                Point3D centerOfScreen = scene.SceneCenter;
                Matrix inverse = scene.ProjectionInverse;

                IPlane defaultPlane = new Plane(centerOfScreen, inverse.DirX, inverse.DirY);
                defaultPlane.TryGetPointInPlane(cursorRay, out centerPoint);

                info.frame = new Frame(centerPoint, inverse.DirX, inverse.DirY);
            }

            //figure out what the new texture size actually looks like
            double textureWidth = info.TextureWidth;
            // Normalises the longer side to 1; for example, an 800 by 400 texture becomes width 1
            // and height 0.5.
            double textureHeight = info.TextureHeight;

            //normalize the longest exterior to 1. this is the 0.0 to 1.0 u,v extent of the texture.
            if (textureWidth > textureHeight)
            {
                textureHeight = textureHeight / textureWidth;
                textureWidth = 1.0;
            }
            else
            {
                textureWidth = textureWidth / textureHeight;
                textureHeight = 1.0;
            }

            // Starts from the shorter side of the view in pixels.
            double modelWidth = Window.ActiveView.Height;

            if (modelWidth > Window.ActiveView.Width)
                modelWidth = Window.ActiveView.Width;

            //figure out how long this texture should be in 3d space
            modelWidth = modelWidth / (3.0 * imageScale) * nomFaceScale;
            // These are half-extents: with a 600 by 900 pixel view, imageScale 1 and nomFaceScale
            // 1, modelWidth is 200, so a 1 by 0.5 texture spans 400 by 200 pixels of model length,
            // two thirds of the shorter side.
            textureWidth = textureWidth * modelWidth * Window.ActiveView.PixelSize;
            textureHeight = textureHeight * modelWidth * Window.ActiveView.PixelSize;

            //create the 3d extents
            Point3D start = new Point3D();
            // The corners are built around the origin in local axes; the placement position is
            // carried only by info.frame.
            Point3D end = new Point3D();
            Point3D end2 = new Point3D();
            Point3D start2 = new Point3D();

            // For video, the top and bottom corners are swapped against the still-image case, so
            // the same texture coordinates map v = 0 to the opposite edge.
            if (info.isVideo)
            {
                //this is sort of a hack - websource for base-64 encoded videos does not "flip" the vertex mapping as other sources so for videos we have to "flip it back"
                start = Point3D.Origin - textureHeight * Direction.DirY - textureWidth * Direction.DirX;
                end = Point3D.Origin - textureHeight * Direction.DirY + textureWidth * Direction.DirX;
                end2 = Point3D.Origin + textureHeight * Direction.DirY + textureWidth * Direction.DirX;
                start2 = Point3D.Origin + textureHeight * Direction.DirY - textureWidth * Direction.DirX;
            }
            else
            {
                start = Point3D.Origin + textureHeight * Direction.DirY - textureWidth * Direction.DirX;
                end = Point3D.Origin + textureHeight * Direction.DirY + textureWidth * Direction.DirX;
                end2 = Point3D.Origin - textureHeight * Direction.DirY + textureWidth * Direction.DirX;
                start2 = Point3D.Origin - textureHeight * Direction.DirY - textureWidth * Direction.DirX;
            }

            //create the 6 points (one face) of the reference image
            Point3DTextured[] points = new Point3DTextured[6]
            {
                new Point3DTextured(start.X, start.Y, start.Z, 0.0, 0.0),
                new Point3DTextured(end.X, end.Y, end.Z, 1.0, 0.0),
                new Point3DTextured(start2.X, start2.Y, start2.Z, 0.0, 1.0),

                new Point3DTextured(end.X, end.Y, end.Z, 1.0, 0),
                new Point3DTextured(end2.X, end2.Y, end2.Z, 1.0, 1.0),
                new Point3DTextured(start2.X, start2.Y, start2.Z, 0, 1.0)
            };



            //update the command info object
            info.points = points;
            // The two triangles share the end and start2 corners, and width and height hold the
            // full extents, twice the half-extents.
            info.box = new Box(new Point3D[] { start, end, end2, start2 });
            info.width = textureWidth * 2;
            info.height = textureHeight * 2;

            // Wrap data is built only in wrapped mode over a face; the u and v flips come from
            // orienting a u, v frame when tryWrap is set and are otherwise 1, and a failed build
            // clears the data so the flat quad is used.
            if (!planar && nomFace != null)
            {
                double uScale = 1;
                double vScale = 1;

                if (tryWrap)
                {
                    Frame wrappedFrame = new Frame(centerPoint, uDir, vDir);

                    TryOrientFrame(ref wrappedFrame, ref uScale, ref vScale, Window.ActiveView.Projection);
                }

                if (!UpdateWrapData(nomFace, uScale, vScale))
                {
                    info.ClearWrapData();
                }

            }

            isInfoInitialized = true;
        }

        /// <summary>
        /// Projects the frame origin onto the modeler face to get the centre's UV parameters before
        /// the info builds its wrap data.
        /// </summary>
        private bool UpdateWrapData(INominalFace face, double flipUScale, double flipVScale)
        {
            //create the 3d params of the reference image
            ParamUV centerPointParam = face.ModelerFace.ProjectPoint(info.frame.Origin).Param;

            return info.UpdateWrapData(face, centerPointParam, flipUScale, flipVScale);
        }

        /// <summary>
        /// Mouse down does nothing
        /// </summary>
        /// <param name="e">Mouse Handler</param>
        /// <param name="cursorRay">The cast ray of the mouse down</param>
        public override void OnMouseDown(MouseHandlerEventArgs e, ICursorRay cursorRay)
        {
        }

        /// <summary>
        /// Finalize insertion via 'Complete'. Get valid Info
        /// </summary>
        internal void TryComplete(ILine cursorRay)
        {
            //manually update the create image command info so we're ready to go
            UpdateCreateImageCommandInfo(cursorRay, Window.ActiveView, true);

            // A null parent, as with the screen-facing fallback in a model window, creates nothing
            // and leaves the tool active.
            if (info.parent != null)
            {
                //force off for next click
                CreateRefImage();
                // The tool is cancelled after the create attempt, whether or not the command
                // succeeded.
                OnCancel(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handle the preview mesh update
        /// </summary>
        /// <param name="eventArgs"></param>
        /// <param name="cursorRay"></param>
        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // Only requests a redraw; the info itself is rebuilt in RenderAfterSelection.
            if (!info.IsEmpty)
            {
                Window.UpdateScenes();
            }
        }

        /// <summary>
        /// Up to nothing really
        /// </summary>
        /// <param name="eventArgs"></param>
        /// <param name="cursorRay"></param>
        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        void CheckCreateRefImageTexture(CreateImageCommandInfo info)
        {
            // A texture is created only for an empty info; an info that is already filled is left
            // untouched.
            if (!info.IsEmpty)
                return;

            using (new SetWaitCursor(false))
            {
                GraphicsSceneContext.CreateTexture(info);
            }
        }

        void CreateRefImage()
        {
            // The layer comes from the active window's root context, which can differ from this
            // tool's Window.
            var window = InteractionWindow.ActiveWindow;
            IInteractionContext context = window.RootContext;
            if (context != null)
            {
                //if the command has a layer, include it as a parameter so it can be journaled
                info.layerId = ((IEvaluation)context.CurrentLayer).Id;
            }
            else
            {
                info.layerId = ObjectId.Empty;
            }

            //execute the command
            if(CreateRefImageCommand.Execute(info))
            {
                // After a successful create, the info and the flag are reset so that no stale
                // preview is drawn.
                info.Clear();
                isInfoInitialized = false;
            }
        }


        /// <summary>
        /// Is info built up?
        /// </summary>
        public bool IsInfoInitialized
        {
            get
            {
                return this.isInfoInitialized;
            }
        }

        /// <summary>
        /// Get the image command subject
        /// </summary>
        public CreateImageCommandInfo CreateImageCommandInfo { get { return this.info; } }

        /// <summary>
        /// ToString for undo/redo history
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("{0}, image {1}", base.ToString(), this.imageFile);
        }

        bool ICustomRenderAfterSelection.RenderAfterSelection(IGraphics render, double pixelSize, bool highLight)
        {
            // The cursor position is read on each redraw, so the preview follows the mouse even
            // though OnMouseMove only triggers the redraw.
            GraphicsScene scene = render as GraphicsScene;

            CreateImageCommandInfo info = this.CreateImageCommandInfo;

            if (!info.IsEmpty)
            {
                //update the ref image location each redraw
                System.Drawing.Point mouseScreenPoint = scene.PointToClient(Cursor.Position);
                ICursorRay cursorRay = new CursorRay(scene, mouseScreenPoint.X, mouseScreenPoint.Y, true);

                // Scale adjustment is requested only in wrapped mode.
                UpdateCreateImageCommandInfo(cursorRay.Ray, scene, !planar);
            }

            // The preview is drawn only after the info is built and while the mouse is inside this
            // view.
            if (this.IsInfoInitialized && render.IsMouseIn)
            {
                scene.DrawRefImagePreview(info);
            }

            return true;
        }

        public void ZoomViewMouseDown(Point3D downScreenPoint, Point3D downModelPoint)
        {
            this.downScreenPoint = downScreenPoint;
            imageScaleDown = imageScale;
        }

        public bool ZoomViewMouseMove(Point3D currentScreenPoint, Point3D currentModelPoint, double scale)
        {
            if (ModifierKeyHelper.IsPressed(Keys.Alt))
            {
                // Alt-dragging resizes the image relative to its size at the start of the drag;
                // for example, a zoom scale of 2 halves it, and only the preview is redrawn.
                imageScale = imageScaleDown / scale;
                Window.ActiveView.UpdateScene(UpdateSceneType.PreviewOnly);
                return false;
            }
            else
            {
                return true;
            }
        }

        public bool ZoomViewMouseUp()
        {
            // Moves the cursor back to where the drag began, so the preselection under it and the
            // preview stay at that point.
            if (CurrentContext.Preselection != null)
                Cursor.Position = Window.ActiveView.PointToScreen(GraphicsScene.ScreenPoint(this.downScreenPoint));

            if (ModifierKeyHelper.IsPressed(Keys.Alt))
            {
                return false;
            }
            else
            {
                
                return true;
            }
        }
        public void RotateViewMouseDown(Point3D downScreenPoint)
        {
            this.downScreenPoint = downScreenPoint;
        }
        /// <summary>
        /// Rotation is always allowed and does not change the image.
        /// </summary>
        public bool RotateViewMouseMove(Point3D currentScreenPoint)
        {
            return true;
        }
        public bool RotateViewMouseUp()
        {
            if (CurrentContext.Preselection != null)
                Cursor.Position = Window.ActiveView.PointToScreen(GraphicsScene.ScreenPoint(this.downScreenPoint));

            return true;
        }

        #region IToolGuide Members

        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButtonGroup(toolGuideCommands, ButtonGroupAlignment.Center);
        }

        #endregion

        #region ICustomSelection Members
        public bool Locked { get { return false; } }
        public event EventHandler Reset;
        public void OnReset()
        {
            if (Reset != null)
                Reset(this, EventArgs.Empty);
        }
        #endregion ICustomSelection Members
        #region Menu items
        /// <summary>
        /// Decides which reference-image items to add to a context menu, from the preselection, a
        /// multiple selection, or the first reference image in a smaller selection.
        /// </summary>
        public static void AddRefImageMenuItems(IInteractionWindow window, MenuEventArgs e)
        {
            bool canPlay = false;
            bool canLoop = false;
            bool canStop = false;
            bool canPause = false;
            IRefImage refImg = window.RootContext.Preselection as IRefImage;

            // A preselected reference image enables location and replace; for video, a playing
            // image enables pause and stop, while any other state enables play and loop, plus stop
            // when it is paused.
            if (refImg != null)
            {
                canPlay = true;
                if (RefImageHelper.IsSourceVideo(refImg.MediaSource))
                {
                    //get state of the selected (preselected) refimage
                    if (GraphicsSceneContext.IsPlaying(refImg))
                    {
                        canPause = true;
                        canStop = true;
                    }
                    else 
                    {
                        if (GraphicsSceneContext.IsPaused(refImg))
                        {
                            canStop = true;
                        }
                        canLoop = true;
                    }
                }
            }

            // With more than one selected object, the flags of every selected RefImage video are
            // ORed together, so one image is enough to show an item.
            if (window.RootContext.Selection.Count > 1)
            {
                SelectedByEvalType selectedRefImages;
                if (window.Selected.TryGetValue(typeof(RefImage), out selectedRefImages))
                {
                    foreach (IEvaluation evaluation in selectedRefImages.Keys)
                    {
                        refImg = evaluation as IRefImage;

                        if (refImg != null && RefImageHelper.IsSourceVideo(refImg.MediaSource))
                        {

                            //handle the case where a mix is selected - bias towards being able to act on the majority (2 to 1)
                            if (GraphicsSceneContext.IsPlaying(refImg))
                            {
                                canPause = true;
                                canStop = true;
                            }
                            else
                            {
                                if (GraphicsSceneContext.IsPaused(refImg))
                                {
                                    canStop = true;
                                }
                                canLoop = true;
                            }
                        }
                    }
                }
            }
            else
            {
                if (!canPlay)
                {
                    // Only the first reference image or 2D transform helper in the selection is
                    // examined, because of the break.
                    foreach (IEvaluation evaluation in window.RootContext.Selection)
                    {
                        if (evaluation is IRefImage || evaluation is IRefImage2DTransformHelper)
                        {
                            canPlay = true;
                            refImg = evaluation as IRefImage;
                            if (refImg != null && RefImageHelper.IsSourceVideo(refImg.MediaSource))
                            {
                                if (GraphicsSceneContext.IsPlaying(refImg))
                                {
                                    canPause = true;
                                    canStop = true;
                                }
                                else
                                {
                                    if (GraphicsSceneContext.IsPaused(refImg))
                                    {
                                        canStop = true;
                                    }
                                    canLoop = true;
                                }
                            }
                            break;
                        }
                    }
                }
            }

            if (canPlay || canStop || canPause || canLoop)
            {
                // Items go to the top of the menu in this order: play and loop, pause, stop, a
                // separator, then location and replace, and a final separator; play appears only
                // together with loop.
                int offset = 0;
                if (canLoop)
                {
                    e.InsertMenuItem(offset++, "PlayRefImage");

                    e.InsertMenuItem(offset++, "LoopRefImage");
                }

                if (canPause)
                {
                    e.InsertMenuItem(offset++, "PauseRefImage");
                }

                if (canStop)
                {
                    e.InsertMenuItem(offset++, "StopRefImage");
                }

                if (canLoop || canPause || canStop)
                {
                    e.InsertMenuSeparator(offset++);
                }

                if (canPlay)
                {
                    e.InsertMenuItem(offset++, "ChangeRefImageLocation");
                    e.InsertMenuItem(offset++, "ReplaceRefImage");

                    // The final separator is the last insert, so offset is not advanced.
                    e.InsertMenuSeparator(offset);
                }
            }
        }

        #endregion

        #region ISelectionFilterAware Members

        public bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Aligns the old x axis to a face normal, along with proper up/down
        /// </summary>
        private void TryOrientFrame(ref Frame frame, ref double flipUScale, ref double flipVScale, Matrix proj)
        {
            //determine the normal ordering
            int dirOrder = -1;
            // Candidate X axes are the frame's X and Y in both signs, and each has a pair of u and
            // v flips: -1,-1 for +X, 1,1 for -X, 1,-1 for +Y and -1,1 for -Y.
            Direction[] dirs = new Direction[4]
            {
                frame.DirX,
                -frame.DirX,
                frame.DirY,
                -frame.DirY,
            };

            double[] flipping = new double[8]
            {
                -1.0,
                -1.0,
                1.0,
                1.0,
                1.0,
                -1.0,
                -1.0,
                1.0,
            };

            for (int i = 0; i < 4; i++)
            {
                // Only candidates that point rightward on screen qualify; among them, the one with
                // the smallest vertical screen component wins.
                if (Accuracy.LengthIsPositive(Vector.Dot(proj * dirs[i], Direction.DirX)))
                {
                    if (dirOrder < 0)
                        dirOrder = i;
                    else
                    {
                        //higher dot equates to more alignment/closer to direction
                        if (Math.Abs(Vector.Dot(proj * dirs[dirOrder], Direction.DirY)) > Math.Abs(Vector.Dot(proj * dirs[i], Direction.DirY)))
                            dirOrder = i;
                    }
                }
            }

            // If no candidate points rightward, the frame and the flips are left as passed in.
            if (dirOrder >= 0)
            {
                //establish flipping for this frame
                flipUScale = flipping[dirOrder * 2];
                flipVScale = flipping[dirOrder * 2 + 1];

                //pick an orthogonal axis
                Direction cross = Direction.Cross(frame.DirZ, dirs[dirOrder]);

                //is it pointing down?
                if (Accuracy.LengthIsNegative(Vector.Dot(proj * cross, Direction.DirY)))
                {
                    // The new Y is the frame's Z crossed with the chosen X; when it points down on
                    // screen, it and the v flip are negated. For example, if the frame's Y faces
                    // screen right and X faces screen up, Y becomes the new X, Z×Y = -X points
                    // down, and the new Y is X with flips 1,1.
                    cross = -cross;
                    flipVScale = -flipVScale; //need to reverse the flipping when crossing is flipped
                }

                //Now we have to go make it so        
                frame = new Frame(frame.Origin, dirs[dirOrder], cross);
            }

        }
    }
}
