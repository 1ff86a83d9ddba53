#pragma warning disable 1591
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Connect;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.UICommands;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// GraphicsScene corresponds to the 3D View; there is one scene for each tab.
    /// </summary>
    /// <exclude/>
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        /// <summary>
        /// Return a copy of the lights array
        /// </summary>
        /// <returns>LightInfo[]</returns>
        public LightInfo[] GetLights()
        {
            // Returns a copy so callers cannot change the scene's lights; with no lights set up,
            // the result is an empty array rather than null.
            if (this.lights != null)
            {
                return (LightInfo[])this.lights.Clone();
            }
            return Collections.EmptyArray<LightInfo>.Default;
        }

        /// <summary>
        /// Sets up the traditional lights.
        /// </summary>
        /// <param name="trans">The transformation of the model to camera space.</param>
        private void SetupClassicLights(Matrix trans)
        {
            int i = 0;
            // The array is reallocated only when its size does not match, so switching between the
            // light schemes rebuilds it.
            if ((this.lights == null) || (this.lights.Length != 3))
            {
                this.lights = new LightInfo[3];
            }
            // Light directions are turned into camera space by trans and normalized; the third
            // light has a slightly brighter ambient and a weaker specular.
            Direction direction = trans * GraphicsScene.ClassicLight[i];
            Vector3 v = new Vector3(direction.X, direction.Y, direction.Z);
            v.Normalize();
            this.lights[i].Diffuse = ColorValue.FromColor(new ColorHsv(0f, 0f, 0.55f));
            this.lights[i].Ambient = ColorValue.FromColor(new ColorHsv(0f, 0f, 0.18f));
            this.lights[i].Specular = ColorValue.FromColor(new ColorHsv(0f, 0f, 1f));
            this.lights[i].Direction = v;
            i++;
            direction = trans * GraphicsScene.ClassicLight[i];
            v = new Vector3(direction.X, direction.Y, direction.Z);
            v.Normalize();
            this.lights[i].Diffuse = ColorValue.FromColor(new ColorHsv(0f, 0f, 0.55f));
            this.lights[i].Ambient = ColorValue.FromColor(new ColorHsv(0f, 0f, 0.18f));
            this.lights[i].Specular = ColorValue.FromColor(new ColorHsv(0f, 0f, 1f));
            this.lights[i].Direction = v;
            i++;
            direction = trans * GraphicsScene.ClassicLight[i];
            v = new Vector3(direction.X, direction.Y, direction.Z);
            v.Normalize();
            this.lights[i].Diffuse = ColorValue.FromColor(new ColorHsv(0f, 0f, 0.55f));
            this.lights[i].Ambient = ColorValue.FromColor(new ColorHsv(0f, 0f, 0.2f));
            this.lights[i].Specular = ColorValue.FromColor(new ColorHsv(0f, 0f, 0.75f));
            this.lights[i].Direction = v;
        }

        /// <summary>
        /// Sets up the default lights.
        /// </summary>
        /// <param name="trans">The transformation of the model to camera space.</param>
        private void SetupDefaultLights(Matrix trans)
        {
            int i = 0;
            if ((this.lights == null) || (this.lights.Length != 5))
            {
                this.lights = new LightInfo[5];
            }
            // The first three default lights give specular only. The last two add diffuse and
            // ambient, and their directions are not normalized.
            Direction direction = trans * GraphicsScene.DefaultLight[i];
            this.lights[i].Diffuse = ColorValue.FromColor(new ColorHsv(0f, 0f, 0f));
            this.lights[i].Ambient = ColorValue.FromColor(new ColorHsv(0f, 0f, 0f));
            this.lights[i].Specular = ColorValue.FromColor(new ColorHsv(0f, 0f, 0.75f));
            this.lights[i].Direction = new Vector3(direction.X, direction.Y, direction.Z);
            i++;
            direction = trans * GraphicsScene.DefaultLight[i];
            this.lights[i].Diffuse = ColorValue.FromColor(new ColorHsv(0f, 0f, 0f));
            this.lights[i].Ambient = ColorValue.FromColor(new ColorHsv(0f, 0f, 0f));
            this.lights[i].Specular = ColorValue.FromColor(new ColorHsv(0f, 0f, 0.75f));
            this.lights[i].Direction = new Vector3(direction.X, direction.Y, direction.Z);
            i++;
            direction = trans * GraphicsScene.DefaultLight[i];
            this.lights[i].Diffuse = ColorValue.FromColor(new ColorHsv(0f, 0f, 0f));
            this.lights[i].Ambient = ColorValue.FromColor(new ColorHsv(0f, 0f, 0f));
            this.lights[i].Specular = ColorValue.FromColor(new ColorHsv(0f, 0f, 0.75f));
            this.lights[i].Direction = new Vector3(direction.X, direction.Y, direction.Z);
            i++;
            direction = trans * GraphicsScene.DefaultLight[i];
            this.lights[i].Diffuse = ColorValue.FromColor(new ColorHsv(0f, 0f, 0.4f));
            this.lights[i].Ambient = ColorValue.FromColor(new ColorHsv(0f, 0f, 0.8f));
            this.lights[i].Specular = ColorValue.FromColor(new ColorHsv(0f, 0f, 0.1f));
            this.lights[i].Direction = new Vector3(direction.X, direction.Y, direction.Z);
            i++;
            direction = trans * GraphicsScene.DefaultLight[i];
            this.lights[i].Diffuse = ColorValue.FromColor(new ColorHsv(0f, 0f, 0.7f));
            this.lights[i].Ambient = ColorValue.FromColor(new ColorHsv(0f, 0f, 0.8f));
            this.lights[i].Specular = ColorValue.FromColor(new ColorHsv(0f, 0f, 0.3f));
            this.lights[i].Direction = new Vector3(direction.X, direction.Y, direction.Z);
        }

        private void DoResized()
        {
            if (!graphicsDevice.IsShut)
            {
                NormalizeViewSize(Width, Height);
                setupMatricesDone = false;
                if (KeepZoomExtents)
                {
                    // The zoom-extents flag is read before the projection is set, because
                    // assigning Projection clears KeepZoomExtents. Both flags are restored
                    // afterwards so the view keeps fitting on later resizes.
                    bool keepSelected = KeepSelectedZoomExtents;
                    if (FlyThrough)
                        ResetCameraInternal();
                    Projection = GetZoomExtentsProjection(null, KeepSelectedZoomExtents, true);
                    Matrix testProj;
                    if (FlyThrough && TryAdjustFlyThroughFoV(DefaultFoV, out testProj))
                    {
                        Projection = testProj;
                    }
                    KeepZoomExtents = true;
                    KeepSelectedZoomExtents = keepSelected;
                }

                // If the projection did not change, no camera update has run, so the camera is set
                // up here for the new size.
                if (!setupMatricesDone)
                {
                    SetupCameraInternal(Vector.Zero);
                }
                UpdateJournalActions();
            }
            resizePending = false;
            sketchConstraintsUpdate = -1;
            updateScreenPhysicsConditions = -1;
        }

        /// <inheritdoc/>
        public virtual void OnResize(EventArgs e)
        {
            // While graphics are suspended, only the size and camera are updated. The full resize,
            // including zoom-extents, is deferred until ResumeGraphics.
            if (Session.Current.GraphicsSuspended)
            {
                if (!graphicsDevice.IsShut)
                {
                    NormalizeViewSize(Width, Height);
                    SetupCameraInternal(Vector.Zero);
                }
                resizePending = true;
            }
            else
            {
                DoResized();
            }
            redrawAll = true;
            updateGxResources = true;
            updateZoomLegend = true;
            updateSizeLegend = true;
            coordSysDlgRimPoly = null;
        }

        /// <summary>
        /// Occurs when the projection has changed.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs<Matrix>> ProjectionChanged;

        /// <summary>
        /// Raises the <see cref="ProjectionChanged"/> event.
        /// </summary>
        /// <param name="e">A <see cref="ValueChangedEventArgs{T}"/> that contains the event data.</param>
        protected virtual void OnProjectionChanged(ValueChangedEventArgs<Matrix> e)
        {
            ProjectionChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Restores the last undone projection.
        /// </summary>
        public void RestorePrePlaneProjection()
        {
            if (IsPlaneProjection)
            {
                Commands.SetViewProjectionCommand.Execute(this, PrePlaneProjection, false);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the projection is set to plane view
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private bool IsPlaneProjection
        {
            get
            {
                return isPlaneProjection;
            }
            set
            {
                isPlaneProjection = value;
            }
        }

        /// <summary>
        /// Stores the last undone projection
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private Matrix PrePlaneProjection
        {
            get
            {
                return prePlaneProjection;
            }
            set
            {
                prePlaneProjection = value;
            }
        }

        /// <summary>
        /// Gets/Sets the projection
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Matrix Projection
        {
            get
            {
                return projection;
            }
            set
            {
                SetProjectionInternal(value, true);
            }
        }

        /// <summary>Updates the projection, possibly while displaying animation frames</summary>
        /// <param name="projection">The projection transform</param>
        /// <param name="redrawNow">This value is obsolete and passed to SetProjectionInternal()</param>
        public void UpdateProjection(Matrix projection, bool redrawNow)
        {
            SetProjectionInternal(projection, true, redrawNow);
        }

        /// <summary>
        /// Gets the projection inverse
        /// </summary>
        public Matrix ProjectionInverse
        {
            get
            {
                return projectionInverse;
            }
        }

        /// <summary>
        /// Replaces the projection and rebuilds everything derived from it. Returns false only when
        /// the new matrix cannot be made well formed or inverted; the old projection and its
        /// inverse are then kept and no event is raised. Passing a matrix equal to the current one
        /// does nothing and returns true.
        /// </summary>
        public bool SetProjectionInternal(Matrix proj, bool processEvent, bool redrawNow = false,
            bool resetKeepZoom = true, bool broadcast = true)
        {
            bool rc = true;
            if (proj != projection)
            {
                Matrix oldProjection = projection;
                try
                {
                    // WellFormed and Inverse can throw for a degenerate matrix, so both are
                    // computed inside the try before anything else changes state.
                    projection = proj.WellFormed;
                    projectionInverse = projection.Inverse;
                }
                catch (Exception)
                {
                    // Projection passed is bad, just leave projection as current
                    rc = false;
                    projection = oldProjection;
                    projectionInverse = projection.Inverse;
                }

                if (rc)
                {
                    // The adjustment is skipped under legacy behavior 1.25, so older documents
                    // keep the projection exactly as given.
                    if (!LegacyBehavior.IsLegacy(1.25) 
                        && CheckAdjustProjection(out Matrix adjustedProj))
                    {
                        projection = adjustedProj;
                    }

                    if (resetKeepZoom) KeepZoomExtents = false;

                    // The world projection is the projection with its A33 term replaced by
                    // worldScale. The uniform scale then lives only in zoom, which is A33 /
                    // worldScale; for example A33 = 4 with worldScale = 2 gives zoom 2.
                    worldProjection = new Matrix(
                        projection.A00, projection.A01, projection.A02, projection.A03,
                        projection.A10, projection.A11, projection.A12, projection.A13,
                        projection.A20, projection.A21, projection.A22, projection.A23,
                        projection.A30, projection.A31, projection.A32, worldScale);
                    SetZoom(projection.A33 / worldScale);

                    if (FlyThrough)
                        AdjustNearFarPlane();

                    // Save off a copy of the current Projection so we can undo any
                    // plane views.
                    if (prePlaneProjection.IsIdentity)
                    {
                        prePlaneProjection = Projection;
                    }

                    // The camera must be rebuilt before listeners run, because handlers and the
                    // redraw read the new camera state.
                    SetupCameraInternal(Vector.Zero);

                    if (processEvent)
                    {
                        if (FlyThrough)
                        {
                            ICameraProxy cameraProxy = ((IHasSelection)((IHasRootContext)HostWindow).RootContext).SingleSelection as ICameraProxy;
                            if (cameraProxy != null)
                            {
                                cameraProxy.OnViewProjectionChanged(this);
                            }
                        }
                        // Setting these counters to -1 marks sketch constraints and screen physics
                        // as stale for the new view.
                        sketchConstraintsUpdate = -1;
                        updateScreenPhysicsConditions = -1;
                        OnProjectionChanged(new ValueChangedEventArgs<Matrix>(oldProjection, projection));
                        Session.Current.AviController.SkipNextFrame = true;
                        UpdateScene(UpdateSceneType.RedrawAll, false, redrawNow);
                        // Only the active scene broadcasts, so inactive tabs do not send their
                        // views to connected clients.
                        if (broadcast && this == GraphicsSceneContext.ActiveScene)
                            BroadcastProjection();
                    }
                }
            }
            return rc;
        }

        /// <summary>
        /// Used in fly-through mode. It sets the far plane to 1 plus the world-scaled distance from
        /// the eye to the scene center along the view direction. The near plane is 1 at a distance
        /// of 2 or more and falls linearly to 0.0005 at a distance of 0.5 or less. For example, a
        /// distance of 1.25 gives a near plane of about 0.5.
        /// </summary>
        private void AdjustNearFarPlane()
        {
            Matrix trans = worldProjection.Inverse;
            float fp = farPlane;
            float np = nearPlane;
            Point3D eye = trans * cameraPosition;
            Point3D o = trans * cameraTarget;
            double d = Vector.Dot(SceneCenter - eye, (o - eye).Direction);
            // A scene center behind the eye gives a negative dot product, so the absolute distance
            // is used.
            if (d < 0)
                d = -d;
            double dWorld = d / worldScale;
            fp = (float)(1 + dWorld);
            if (farPlane != fp)
                farPlane = fp;

            if (dWorld >= 2)
            {
                np = 1;
            }
            else
            {
                // The distance is clamped at 0.5 so the near plane never drops below 0.0005.
                if (dWorld < 0.5) dWorld = 0.5;
                np = (float)(0.0005 + (dWorld - 0.5) / 1.5 * (1 - 0.0005));
            }
            if (nearPlane != np)
                nearPlane = np;
        }

        /// <summary>
        /// Invalidates the legends and the screen-dependent caches only when the zoom value
        /// actually changes.
        /// </summary>
        private void SetZoom(double z)
        {
            zoom = z;
            if (zoomOld != zoom)
            {
                zoomOld = zoom;
                updateZoomLegend = true;
                updateFitZoom = true;
                updateSizeLegend = true;
                sketchConstraintsUpdate = -1;
                updateScreenPhysicsConditions = -1;
            }
        }

        /// <summary>
        /// Gets the vertical field of view in radians.  Applicable to perspective views.
        /// </summary>
        public double VerticalFieldOfView
        {
            get
            {
                double fov;
                if (IsPerspectiveView)
                {
                    // For a perspective projection, A11 equals cot(fov/2), so fov = 2·atan(1/A11).
                    // For example, A11 = 1 gives 90°.
                    fov = System.Math.Atan(1.0 / transProj.A11) * 2.0;
                }
                else
                {
                    // An orthographic view has no angle, so this returns twice the model distance
                    // from the screen center to the edge: the visible model height rather than
                    // radians.
                    Point3D center = new Point3D(canvasWidth / 2.0, canvasHeight / 2.0, 0);
                    Unproject(ref center);
                    Point3D topCenter = new Point3D(canvasWidth / 2.0, canvasHeight, 0);
                    Unproject(ref topCenter);
                    fov = (topCenter - center).Magnitude * 2;
                }
                return fov;
            }
        }

        /// <summary>
        /// Sets the vertical field of view in radians.  Applicable to perspective views.
        /// </summary>
        /// <param name="fov">The vertical field of view in radians.</param>
        /// <param name="animate">Specifies whether field of view change is animation</param>
        public void SetVerticalFieldOfView(double fov, bool animate)
        {
            if (IsPerspectiveView)
            {
                // Perspective angles are clamped to the open range (0, π), because tan(fov/2)
                // would be zero or infinite at the ends.
                if (fov < Accuracy.AngleAccuracy)
                    fov = Accuracy.AngleAccuracy;
                else if (fov > System.Math.PI - Accuracy.AngleAccuracy)
                    fov = System.Math.PI - Accuracy.AngleAccuracy;
            }

            // The result is the relative scale to apply, so a scale matrix times the current
            // projection gives the target field of view.
            fov = GetScaleFromVerticalFieldOfView(fov) / Projection.Scale;

            Matrix trans = Matrix.CreateScale(fov);

            Commands.SetViewProjectionCommand.Execute(this, trans * Projection, false, animate);
        }

        /// <summary>
        /// Gets the horizontal field of view in radians.  Applicable to perspective views.
        /// </summary>
        public double HorizontalFieldOfView
        {
            get
            {
                double fov;
                if (IsPerspectiveView)
                {
                    fov = System.Math.Atan(1.0 / transProj.A00) * 2.0;
                }
                else
                {
                    Point3D center = new Point3D(canvasWidth / 2.0, canvasHeight / 2.0, 0);
                    Unproject(ref center);
                    Point3D midRight = new Point3D(canvasWidth, canvasHeight / 2.0, 0);
                    Unproject(ref midRight);
                    fov = (midRight - center).Magnitude * 2;
                }
                return fov;
            }
        }

        /// <summary>
        /// Sets the horizontal field of view in radians.  Applicable to perspective views.
        /// </summary>
        /// <param name="fov">The horizontal field of view in radians.</param>
        /// <param name="animate">Specifies whether field of view change is animation</param>
        public void SetHorizontalFieldOfView(double fov, bool animate)
        {
            if (IsPerspectiveView)
            {
                if (fov < Accuracy.AngleAccuracy)
                    fov = Accuracy.AngleAccuracy;
                else if (fov > System.Math.PI - Accuracy.AngleAccuracy)
                    fov = System.Math.PI - Accuracy.AngleAccuracy;
            }

            fov = GetScaleFromHorizontalFieldOfView(fov) / Projection.Scale;

            Matrix trans = Matrix.CreateScale(fov);

            Commands.SetViewProjectionCommand.Execute(this, trans * Projection, false, animate);
        }

        /// <summary>
        /// Create a projection based on an input zoom factor taking into account the aspect ratio.
        /// This focuses on making sure that the specified zoom factor can be achieved.
        /// </summary>
        /// <param name="fov">Vertical field of view in radians.</param>
        public double GetScaleFromVerticalFieldOfView(double fov)
        {
            double scaleFactor;
            if (IsPerspectiveView)
            {
                // Perspective: the scale that makes the normalized height span the requested angle
                // at the current zoom. Orthographic: the ratio of the current visible extent to
                // the requested one.
                scaleFactor = (zoom / (2.0 * System.Math.Tan(fov / 2.0))) * normalizedHeight;
            }
            else
            {
                scaleFactor = VerticalFieldOfView / fov;
            }
            return scaleFactor * projection.Scale;
        }

        /// <summary>
        /// Create a projection based on an input zoom factor taking into account the aspect ratio.
        /// This focuses on making sure that the specified zoom factor can be achieved.
        /// </summary>
        /// <param name="fov">Horizontal field of view in radians.</param>
        public double GetScaleFromHorizontalFieldOfView(double fov)
        {
            double scaleFactor;
            if (IsPerspectiveView)
            {
                scaleFactor = (zoom / (2.0 * System.Math.Tan(fov / 2.0))) * normalizedWidth;
            }
            else
            {
                scaleFactor = HorizontalFieldOfView / fov;
            }
            return scaleFactor * projection.Scale;
        }

        private void BroadcastProjection()
        {
            if (OblaLioWebSocketClient.IsConnected())
            {
                double[] arr = projection.ToDouble();
                OblaLioWebSocketClient.GetInstance().BroadcastProjection(arr);
            }
        }

        /// <summary>
        /// Gets the projection of the world (Architecture mode only)
        /// </summary>
        public Matrix WorldProjection
        {
            get
            {
                return worldProjection;
            }
        }

        /// <summary>
        /// Sets the projection without the inverse, the events, the camera update or the history.
        /// Callers must rebuild the inverse and camera state themselves where they need them.
        /// </summary>
        internal void SetProjection(Matrix proj)
        {
            projection = proj;
            if (!LegacyBehavior.IsLegacy(1.25) 
                && CheckAdjustProjection(out Matrix adjustedProj))
            {
                projection = adjustedProj;
            }

            SetZoom(projection.A33 / worldScale);
            worldProjection = new Matrix(
                projection.A00, projection.A01, projection.A02, projection.A03,
                projection.A10, projection.A11, projection.A12, projection.A13,
                projection.A20, projection.A21, projection.A22, projection.A23,
                projection.A30, projection.A31, projection.A32, worldScale);
        }

        /// <summary>
        /// Compiled in only for DEBUG builds. It logs projection changes when the debug key is set,
        /// and remembers the last width and height even when logging is skipped.
        /// </summary>
        [System.Diagnostics.Conditional(@"DEBUG")]
        private void OnDebugProjectionToReturnChanged()
        {
            try
            {
                int newDebugWidth = Width;
                int newDebugHeight = Height;

                try
                {
                    if (DebugKeys.ContainsKey(DebugKeys.DebugLogProjectionChanges))
                    {
                        // Hidden or zero-sized views are not logged, but the finally block still
                        // records their size.
                        if (!Visible || newDebugWidth == 0 || newDebugHeight == 0)
                            return;

                        System.Text.StringBuilder builder = new System.Text.StringBuilder();
                        string indent = @"  ";

                        // DEBUG: Break here to see who modified the projectionToReturn
                        builder.AppendFormat(@"projectionToReturn changed for {0}: ",
                            StringHelper.SafeToString(this));

                        builder.AppendFormat(@"Visible={0}, ", Visible);
                        builder.AppendFormat(@"new Width={0}, old Width={1}, new Height={2}, old Height = {3};",
                            newDebugWidth, debugOldWidth, newDebugHeight, debugOldHeight);
                        builder.AppendFormat(@"ResizePending={0}, IsSuspended={1}",
                            resizePending, Session.Current.GraphicsSuspended);
                        if (BackgroundLoading.IsInProgress)
                        {
                            builder.Append(@", BackgroundLoading.IsInProgress=true");
                        }

                        if (!ThreadHelper.IsMainThread)
                        {
                            builder.AppendLine();
                            builder.Append(indent);
                            builder.Append(@"Thread: ");
                            builder.Append(ThreadHelper.DebugThreadString());
                        }
                        builder.AppendLine();
                        builder.Append(indent);
                        string projectionStr = StringHelper.ConvertToInvariantString(
                            new Matrix(projection));
                        builder.AppendFormat(@"projectionToReturn: {0}",
                            projectionStr);
                        builder.AppendLine();
                        builder.Append(indent);
                        builder.Append(@"Zoom: ");
                        builder.Append(zoom);
                        builder.Append(@", worldScale: ");
                        builder.Append(worldScale);

                        DebugKeys.CheckAddTraceback(DebugKeys.DebugLogProjectionChanges, indent, builder);
                    }
                }
                finally
                {
                    this.debugOldWidth = newDebugWidth;
                    this.debugOldHeight = newDebugHeight;
                }
            }
            // this debug only code might fail, that is ok while debugging
            catch (Exception) { }
        }

        /// <inheritdoc/>
        public virtual bool IsInputKey(Keys keyData)
        {
            // Tab and the arrow keys are claimed as input keys so the view receives them instead
            // of focus navigation.
            if (keyData == Keys.Tab ||
                keyData == Keys.Up ||
                keyData == Keys.Down ||
                keyData == Keys.Left ||
                keyData == Keys.Right)
            {
                return true;
            }
            return Host.IsInputKeyInternal(keyData);
        }

        /// <inheritdoc/>
        public virtual void OnProcessDialogKey(Keys keyData)
        {
            CheckUpdateShaderSettings(keyData);
        }

        /// <summary>
        /// Process a specific menu mnemonic
        /// </summary>
        public virtual bool ProcessMnemonic(char charCode)
        {
            // Escape goes to the active tool's handler first. When that handler consumes it, the
            // key is never treated as a menu mnemonic.
            if (charCode == 0x1b)  // escape
            {
                IEscapeHandler escapeHandler = ((IHandleSite)HostWindow.ActiveTool).InteractionHandler as IEscapeHandler;
                if ((escapeHandler != null) && escapeHandler.ProcessEscape())
                {
                    return true;
                }
            }

            // During keyboard fly-through, these mnemonic keys are swallowed so they steer instead
            // of triggering commands.
            if (FlyThrough && FlyThroughWithKeyboard && ignoreMnemonicInFlyThrough.Contains(charCode))
                return true;

            return UICommandManager.Instance.ProcessMnemonic(charCode);
        }

        /// <summary>
        /// Dollies the camera along the view axis by s steps, starting from the point under the
        /// view center. The step size grows with the logarithm base 3 of the distance beyond 3
        /// world units, so far views move faster.
        /// </summary>
        private void ZoomCamera(double s, bool animate)
        {
            Point3D focus = new Point3D(Width / 2.0, Height / 2.0, 1);
            Unproject(ref focus);

            // The pixel size at the focus point is divided by the zoom relative to the near plane,
            // giving a step size in model units.
            double size = GetPixelSize(focus) / (Zoom / nearPlane);

            Matrix trans = WorldProjection.Inverse;
            Point3D c = trans * CameraPosition;

            Vector vec = focus - c;
            double distance = vec.Magnitude / WorldScale;
            if (distance > 3)
                size *= System.Math.Log(distance, 3);

            c = focus + trans.DirZ * size * s;
            vec = c - focus;

            trans = Matrix.CreateTranslation(vec);
            Matrix newProj = Projection * trans;

            if (animate)
                Commands.SetViewProjectionCommand.Execute(this, newProj, false);
            else
                Projection = newProj;
        }

        private void PanCamera(double x, double y, bool animate)
        {
            double z = screenPlaneZ;
            // Screen offsets are scaled by sqrt(1/nearPlane). When a model point is hit under the
            // view center, panning happens at that point's depth with no scaling, so the hit point
            // follows the cursor.
            double zNear = System.Math.Sqrt(1 / nearPlane);
            Point3D start;
            if (flyThroughUseClosePoint)
            {
                Point3D point;
                ICursorRay ray = new CursorRay(this, Width / 2.0, Height / 2.0, true);
                if (TryFindClosePoint(ray, true, out point))
                {
                    start = point;
                    Project(ref start);
                    z = start.Z;
                    zNear = 1;
                }
            }

            start = new Point3D(Width / 2.0, Height / 2.0, z);
            Unproject(ref start);

            Point3D dest;
            // Only one axis is panned per call; when x is non-zero, y is ignored.
            if (x != 0)
                dest = new Point3D(Width / 2.0 + x * zNear, Height / 2.0, z);
            else
                dest = new Point3D(Width / 2.0, Height / 2.0 + y * zNear, z);
            Unproject(ref dest);

            Matrix trans = Matrix.CreateTranslation(dest - start);
            // The mask offset is shifted by the same translation as the projection so that they
            // stay aligned.
            UpdateMaskOffset(trans);
            Matrix newProj = Projection * trans;

            if (animate)
                Commands.SetViewProjectionCommand.Execute(this, newProj, false);
            else
                Projection = newProj;
        }

        private CursorRay GetCursorRay(double x, double y)
        {
            return new CursorRay(this, x, y, true);
        }

        /// <summary>
        /// Gets the pixel size at the specified model space point.
        /// </summary>
        public double GetPixelSize(Point3D modelPt)
        {
            // Returns the model distance covered by one pixel step at modelPt, or 0 when the point
            // does not project to a valid screen position.
            Point3D screenPt = modelPt;
            Project(ref screenPt);

            if (!screenPt.IsValid)
                return 0.0;

            ILine rayLine = GetCursorRay(screenPt.X + 1, screenPt.Y).Ray;
            // This is the perpendicular distance from modelPt to the ray through the pixel one
            // step to the right.
            return Vector.Cross(rayLine.Direction, modelPt - rayLine.Origin).Magnitude;
        }

        /// <summary>
        /// Gets the pixel size at the model origin.
        /// </summary>
        public double GetPixelSizeAtOrigin()
        {
            Point3D location = Point3D.Origin;
            Project(ref location);

            if (!location.IsValid)
                return 0.0;

            // Two unprojected points at different depths on the neighbouring pixel define its ray.
            // The cross product with the vector to p1 gives that ray's distance from the origin.
            Point3D p1 = new Point3D(location.X + 1, location.Y, screenPlaneZ);
            Point3D p2 = new Point3D(location.X + 1, location.Y, 1);
            Unproject(ref p1);
            Unproject(ref p2);

            Vector vec = p2 - p1;
            vec = Vector.Cross(vec.Direction, new Vector(p1.X, p1.Y, p1.Z));
            return vec.Magnitude;
        }

        /// <inheritdoc/>
        public double GetPixelSizeAtOrigin(Matrix trans)
        {
            Point3D location = Point3D.Origin;
            // The extra transform is applied ahead of the scene's view-projection, so the same
            // pixel-size measure works in a transformed frame.
            Transform4 viewTransform = trans * transViewProj;
            Project(ref location, viewTransform);

            if (!location.IsValid)
                return 0.0;

            Point3D p1 = new Point3D(location.X + 1, location.Y, screenPlaneZ);
            Point3D p2 = new Point3D(location.X + 1, location.Y, 1);
            viewTransform.Invert();
            UnProject(ref p1, viewTransform);
            UnProject(ref p2, viewTransform);

            Vector vec = p2 - p1;
            vec = Vector.Cross(vec.Direction, new Vector(p1.X, p1.Y, p1.Z));
            return vec.Magnitude;
        }

        /// <summary>
        /// Gets the default extent of a datum plane display object in mm.  This method is
        /// overridden by the Geometry tab.
        /// </summary>
        /// <param name="datum">The datum to get the extent of.</param>
        protected virtual BoxUV GetDefaultExtent(IDatumPlanarBase datum)
        {
            return DatumPlaneDisplay.DefaultExtent;
        }

        /// <summary>
        /// Gets the extent of a datum plane display object in mm.
        /// </summary>
        /// <param name="datum">The datum to get the extent of.</param>
        public BoxUV GetExtent(IDatumPlanarBase datum)
        {
            DatumPlaneDisplay dpd = DemandDatumDisplay(datum);
            if (dpd != null)
                return dpd.GetExtent(this);
            return GetDefaultExtent(datum);
        }

        /// <summary>
        /// The color used for the display of secondary selections.
        /// </summary>
        public static Color SecondarySelectionColor
        {
            get
            {
                return secondarySelectionColor;
            }
            set
            {
                if (secondarySelectionColor != value)
                {
                    secondarySelectionColor = value;
                    // Dark is half the lightness of the base color, and light is three times the
                    // dark, which is 1.5 times the base. This assumes the ColorHls conversion
                    // limits out-of-range lightness.
                    ColorHls hsl = (ColorHls)value;
                    hsl.Light *= 0.5f;
                    secondarySelectionColorDark = hsl;
                    hsl.Light *= 3f;
                    secondarySelectionColorLight = hsl;
                    primarySecondarySelectionColorLight = ColorHelper.BlendColors(
                        secondarySelectionColorLight, facePrimarySelectColor, 150);
                }
            }
        }

        /// <summary>
        /// The color used for the display of highlighting.
        /// </summary>
        public static Color HighlightColor
        {
            get { return highlightColor; }
            set { highlightColor = value; }
        }


        /// <summary>
        /// Updated zoom extents.
        /// </summary>
        /// <param name="modelPoint">the key model location (e.g. the pivot point of
        /// interest) to be kept visible.</param>
        public void ZoomToFitModelPoint(Point3D modelPoint)
        {
            // Zooms out only when the point lies off screen. The scale brings the point back to
            // the edge, then the 0.75 factor moves it further inside. For example, with Width 100
            // and X 150, xScale is 100/200 = 0.5 and the final scale is 0.375.
            Point3D screenPoint = GetScreenPoint(modelPoint);
            double xScale = 1;
            double yScale = 1;
            if (screenPoint.X > Width || screenPoint.X < 0)
            {
                xScale = Width / System.Math.Abs(2 * screenPoint.X - Width);
            }
            if (screenPoint.Y > Height || screenPoint.Y < 0)
            {
                yScale = Height / System.Math.Abs(2 * screenPoint.Y - Height);
            }
            if (screenPoint.X > Width || screenPoint.Y > Height
                || screenPoint.X < 0 || screenPoint.Y < 0)
            {
                double zoomOutSafetyFactor = 0.75;
                double scale = System.Math.Min(xScale, yScale);
                // Infinite, zero or otherwise invalid scales are rejected, for instance for a
                // point exactly at a limit.
                if (Annotations.ScaleHelper.IsValidScale(scale))
                {
                    Commands.SetViewProjectionCommand.Execute(this,
                        Matrix.CreateScale(zoomOutSafetyFactor * scale) * Projection, false);
                }
            }
        }

        /// <summary>
        /// Moves the mouse cursor to attach to a model position. Warping occurs such that the
        /// cursor is simulated to be positioned at the same location relative to the top, left
        /// corner of the frame as it was when the mouse button was pressed again.
        /// </summary>
        /// <param name="modelPoint">the modelPoint to place the cursor at</param>
        public void WarpCursor(Point3D modelPoint)
        {
            int debugBorderWidth = 0;
            int debugBorderHeight = 0;

            ZoomToFitModelPoint(modelPoint);
            Point3D screenPoint = GetScreenPoint(modelPoint);
            // The cursor is kept at least 5 pixels inside each edge of the view.
            int anchorX = System.Math.Max(cursorWarpProximity, System.Math.Min(Width - cursorWarpProximity - debugBorderWidth, (int)screenPoint.X));
            int anchorY = System.Math.Max(cursorWarpProximity, System.Math.Min(Height - cursorWarpProximity - debugBorderHeight, (int)screenPoint.Y));
            Point viewPoint = new Point(anchorX, anchorY);

            // Don't warp if Journal is running. Otherwise it messes mouse input in the viewport.
            if (Session.Current.IsJournalRunning)
                return;

            // adjust for client/screen coordinates and move cursor
            Cursor.Position = PointToScreen(viewPoint);
        }

        /// <summary>
        /// Moves the mouse cursor to attach to a relative position within the view.
        /// Warping occurs such that the cursor is simulated to be positioned at the same
        /// location relative to the top, left corner of the frame as it was when the mouse
        /// button was pressed again.
        /// </summary>
        /// <param name="x">the x position relative to left border of the view in screen coordinates</param>
        /// <param name="y">the y position relative to top border of the view in screen coordinates</param>
        public void WarpCursor(int x, int y)
        {
            Cursor.Position = PointToScreen(new Point(x, y));
        }

        private bool ResizePending
        {
            get { return resizePending; }
            set { resizePending = value; }
        }

        private bool RepaintPending
        {
            get { return repaintPending; }
            set { repaintPending = value; }
        }

        internal void ResumeGraphics(bool updateNow)
        {
            // A resize deferred while graphics were suspended is applied before any pending
            // repaint, so the repaint uses the new size.
            if (ResizePending)
            {
                DoResized();
            }

            if (RepaintPending)
            {
                UpdateScene(UpdateSceneType.RedrawPending, false, updateNow);
            }
        }

        /// <summary>
        /// Clears the projection history for this frame
        /// </summary>
        public void ClearProjectionHistory()
        {
            // An index of -1 means the history is empty. Bumping the state counter lets observers
            // detect the change.
            projectionHistoryIndex = -1;
            projectionHistory.Clear();
            projectionHistoryState++;
        }

        /// <summary>
        /// Modifies projection history list to ensure that the current viewing position
        /// can be reverted to after a pan/zoom operation. Truncates history list when the
        /// index of the current projection is not the end of the list.
        /// </summary>
        /// <param name="projection">next projection.</param>
        public void UpdateProjectionHistory(Matrix projection)
        {
            /*
             *                          Forward Projections->
             *
             *       .-------------------^-----------------------.
             *       |        |          |         |             |
             *       | prev 2 | prev 1   | current | next 2      |
             *       |        |          |         |             |
             *       '-------------------^-----------------------'
             *                     Projection History
             */

            // truncate history list if not at end of list
            if (projectionHistoryIndex < projectionHistory.Count - 1)
            {
                int removeCount = projectionHistory.Count - projectionHistoryIndex - 1;
                projectionHistory.RemoveRange(projectionHistoryIndex + 1, removeCount);
            }

            // add new projection to end of list and update index. Don't add if same as current
            if (projectionHistoryIndex < 0 || projectionHistory[projectionHistoryIndex] != projection)
            {
                projectionHistoryIndex++;
                projectionHistory.Add(projection);
            }

            // limit the list size to avoid excess memory usage. Assumes no multiple selection.
            if (projectionHistory.Count > projectionHistoryMaxSize)
            {
                int removeCount = projectionHistory.Count - projectionHistoryMaxSize;
                projectionHistory.RemoveRange(0, removeCount);
                projectionHistoryIndex -= removeCount;
            }

            projectionHistoryState++;
        }

        /// <summary>
        /// Modifies projection history list to ensure that the current index is
        /// consistent with the passed projection. This can occur when using multiple
        /// selection, and may also occur when canceling the journal dialog (during Pan/Zoom).
        /// In such cases, projection index should match the scene actually activated.
        /// </summary>
        /// <param name="projection">the new projection.</param>
        public void TrySyncProjectionHistory(Matrix projection)
        {
            // synchronize arrows as needed
            int index = projectionHistoryIndex;

            // iterate backward...
            for (; index >= 0; index--)
            {
                // if found, update index
                if (projectionHistory[index] == projection)
                {
                    break;
                }
            }

            // keep same index if not found.
            if (index >= 0)
            {
                projectionHistoryIndex = index;
            }

            projectionHistoryState++;
        }

        /// <summary>Gets whether an earlier projection is available in the history for SetPreviousProjection() to use</summary>
        public bool CanSetPreviousProjection
        {
            get { return projectionHistoryIndex > 0 && !IsViewAnimationActive(); }
        }

        /// <summary>Gets whether a later projection is available in the history for SetNextProjection() to use</summary>
        public bool CanSetNextProjection
        {
            get { return projectionHistoryIndex < projectionHistory.Count - 1 && !IsViewAnimationActive(); }
        }
    }
}
#pragma warning restore 1591
