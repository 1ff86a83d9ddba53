#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Fonts;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    /// <summary>
    /// The evaluation of an <see cref="AnnotationDef"/>: the base of notes, tables, symbols and the
    /// other annotations placed on a frame. Its frame, transforms and detail-settings values are
    /// cached and dropped by <see cref="Update"/>; subclasses read them after <see cref="CheckUpdate"/>.
    /// </summary>
    public abstract class Annotation : Evaluation, IAnnotation
    {
        /// <summary>
        /// The text height, in view space, that a text scale of 1 stands for (3.5 mm, the height
        /// an empty note is given when its font gives no size).
        /// </summary>
        public const double DefaultTextHeight = 0.0035;

        private CachedDataStateInDefAndEval cachedDataState;
        private bool doCheckUpdate = true;
        private readonly bool viewSpaceValuesDependent;

        protected IFrame cachedFrame;
        private Matrix transformToFrame;
        private double? modelScale;
        private double? cachedSettingsScale;
        private double? cachedSettingsLineStyleScale;
        private bool areCachedScaledDetailSettingCached;
        private IScaledDetailSettings cachedScaledDetailSettings;
        private IObjectDetailSettings cachedObjectDetailSettings;
        private ILayer cachedLayer;
        private bool isSuppressed;

        /// <param name="viewSpaceValuesDependent">true when the annotation's view-space values follow
        /// another object (a symbol placed on a dimension), so they are not scaled on their own.</param>
        protected Annotation(IEvalContext context, IAnnotationDef def, bool viewSpaceValuesDependent)
            : base(context, def)
        {
            this.viewSpaceValuesDependent = viewSpaceValuesDependent;
        }

        public new IAnnotationDef Definition
        {
            get { return (IAnnotationDef)base.Definition; }
        }

        #region Update

        protected void CheckUpdate()
        {
            // A deleted annotation never checks its cache state.
            if (doCheckUpdate && !IsDeleted)
                cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// Runs the pending update once and suspends further checks while a cached value is built;
        /// pair it with <see cref="RestoreCheckUpdate"/> in a finally block.
        /// </summary>
        protected bool CheckUpdateAndSuspend()
        {
            bool old = doCheckUpdate;
            CheckUpdate();
            doCheckUpdate = false;
            return old;
        }

        protected void RestoreCheckUpdate(bool old)
        {
            doCheckUpdate = old;
        }

        public override void Update()
        {
            base.Update();
            cachedFrame = null;
            transformToFrame = null;
            modelScale = null;
            cachedSettingsScale = null;
            cachedSettingsLineStyleScale = null;
            cachedScaledDetailSettings = null;
            areCachedScaledDetailSettingCached = false;
            cachedObjectDetailSettings = null;
        }

        public override void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            IEvaluatedAnnotationFrame evaluatedFrame = Definition.EvaluatedFrame;
            if (evaluatedFrame != null)
            {
                ICollection<IEvaluation> determinants = evaluatedFrame.Determinants(this);
                if (determinants != null)
                {
                    foreach (IEvaluation determinant in determinants)
                    {
                        if (determinant != null && !determinant.IsDeleted)
                            state.AddState(determinant.UpdateState);
                    }
                }
            }
            IObjectDetailSettings dsObject = GetObjectDetailSettings();
            if (dsObject != null)
                state.AddState(dsObject.UpdateState);
            IScaledDetailSettings dsScale = GetScaledDetailSettings();
            if (dsScale != null && dsScale != dsObject)
                state.AddState(dsScale.UpdateState);
            IScaledDetailSettings dsScaleLineStyle = GetScaledDetailSettingsForLineStyle();
            if (dsScaleLineStyle != null && dsScaleLineStyle != dsScale && dsScaleLineStyle != dsObject)
                state.AddState(dsScaleLineStyle.UpdateState);
        }

        public virtual void UpdateChildren()
        {
            RecursiveChildrenUpdate(this);
        }

        public virtual void UpdateAnnotationLayout()
        {
            Definition.UpdateAnnotationLayout();
        }

        #endregion

        #region Frame and transforms

        public virtual IEvaluatedAnnotationFrame EvaluatedFrame
        {
            get { return Definition.EvaluatedFrame; }
            set { Definition.EvaluatedFrame = value; }
        }

        public virtual IFrame Frame
        {
            get
            {
                bool checkState = CheckUpdateAndSuspend();
                try
                {
                    if (cachedFrame == null)
                        cachedFrame = Definition.EvaluatedFrame.EvaluatedObject(this);
                    return cachedFrame;
                }
                finally
                {
                    RestoreCheckUpdate(checkState);
                }
            }
            set { SetFrame(value, null); }
        }

        /// <summary>
        /// Stores the frame on the definition as a new expression whose result is the given frame,
        /// then drops every value derived from the old one.
        /// </summary>
        public virtual void SetFrame(IFrame frame, double? selectionEps)
        {
            Definition.EvaluatedFrame = Definition.EvaluatedFrame.CopyAndSetForm(frame, this, selectionEps, true);
            Update();
        }

        public virtual BoxUV PlaneBox
        {
            get { return new BoxUV(new Interval(0, Width), new Interval(0, Height)); }
        }

        public virtual ParamUV PlaneLocation
        {
            get { return new ParamUV(0, 0); }
            set { }
        }

        public Matrix TransformFromModel
        {
            get { return TransformToModel.Inverse; }
        }

        public Matrix TransformToModel
        {
            get
            {
                bool checkState = CheckUpdateAndSuspend();
                try
                {
                    if (transformToFrame == null)
                        transformToFrame = CreateTransformToModel(TransformToModelScale, Frame);
                    return transformToFrame;
                }
                finally
                {
                    RestoreCheckUpdate(checkState);
                }
            }
        }

        /// <summary>
        /// The scale of the effective scaled detail settings (1 with none): view-space lengths are
        /// multiplied by it to give annotation lengths.
        /// </summary>
        public virtual double TransformFromModelScale
        {
            get
            {
                bool checkState = CheckUpdateAndSuspend();
                try
                {
                    if (!modelScale.HasValue)
                    {
                        modelScale = 1.0;
                        IScaledDetailSettings ds = AnnotationHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(this);
                        if (ds != null)
                            modelScale = ds.Scale;
                    }
                    return modelScale.Value;
                }
                finally
                {
                    RestoreCheckUpdate(checkState);
                }
            }
        }

        public virtual double TransformToModelScale
        {
            get { return 1.0 / TransformFromModelScale; }
        }

        public virtual double Width
        {
            get { return Definition.Width * TransformToModelScale; }
            set { Definition.Width = value * TransformFromModelScale; }
        }

        public virtual double Height
        {
            get { return Definition.Height * TransformToModelScale; }
            set { Definition.Height = value * TransformFromModelScale; }
        }

        public virtual AnchorPosition AnchorPosition
        {
            get { return Definition.AnchorPosition; }
            set { Definition.AnchorPosition = value; }
        }

        /// <summary>
        /// The point of the frame that the anchor position names: offsets run along the frame's
        /// DirX and DirY by the annotation's width and height.
        /// </summary>
        public virtual Point3D GetAnchorPoint(AnchorPosition anchor)
        {
            double x = 0.0;
            double y = 0.0;
            switch (anchor)
            {
                case AnchorPosition.LeftTop: y = Height; break;
                case AnchorPosition.RightBottom: x = Width; break;
                case AnchorPosition.RightTop: x = Width; y = Height; break;
                case AnchorPosition.LeftCenter: y = Height / 2.0; break;
                case AnchorPosition.RightCenter: x = Width; y = Height / 2.0; break;
                case AnchorPosition.TopCenter: x = Width / 2.0; y = Height; break;
                case AnchorPosition.BottomCenter: x = Width / 2.0; break;
                case AnchorPosition.Center: x = Width / 2.0; y = Height / 2.0; break;
            }
            IFrame frame = Frame;
            return frame.Origin + x * frame.DirX + y * frame.DirY;
        }

        public virtual CosmeticSpaceType CosmeticSpace
        {
            get { return Definition.CosmeticSpace; }
            set { Definition.CosmeticSpace = value; }
        }

        public virtual bool IsSuppressed
        {
            get { return isSuppressed; }
            set { isSuppressed = value; }
        }

        public virtual bool CanBeRotated
        {
            get { return Definition.EvaluatedFrame == null || Definition.EvaluatedFrame.CanBeRotated(this); }
        }

        public virtual void Backup()
        {
            Definition.Backup();
        }

        public virtual void Mirror()
        {
        }

        #endregion

        #region Connect points

        public virtual IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
        {
            get { yield break; }
        }

        public virtual bool TryEvaluateOuterPoint(IAnnotationConnectPointTag tag, out Point3D point)
        {
            point = Point3D.Origin;
            return false;
        }

        public virtual bool TryEvaluateInnerPoint(IAnnotationConnectPointTag tag, out Point3D point)
        {
            point = Point3D.Origin;
            return false;
        }

        public virtual bool TryEvaluateNormal(IAnnotationConnectPointTag tag, out Direction direction)
        {
            direction = Direction.Zero;
            return false;
        }

        public virtual bool TryGetDisambiguationTag(IAnnotationConnectPointTag tag, out IAnnotationConnectPointTag disambiguationTag)
        {
            disambiguationTag = null;
            return false;
        }

        public virtual void AdjustConnectionTag()
        {
        }

        #endregion

        #region Master and slaves

        public virtual void Attach(IAnnotation slave)
        {
            Argument.IsNotNull("slave", slave);
            Definition.Attach(GetMoniker<IAnnotation>(Context), slave.Definition, slave.GetTargetMoniker(Context));
        }

        public virtual void Detach(IAnnotation slave)
        {
            Argument.IsNotNull("slave", slave);
            Definition.Detach(slave.Definition, slave.GetTargetMoniker(Context));
        }

        public virtual bool TryGetMaster(out IAnnotation master)
        {
            master = null;
            IMoniker<IAnnotation> masterMoniker;
            if (Definition.TryGetMaster(out masterMoniker) && masterMoniker != null)
                master = masterMoniker.Resolve(Context);
            return master != null && !master.IsDeleted;
        }

        public virtual IEnumerable<IAnnotation> Slaves
        {
            get
            {
                foreach (IMoniker<IAnnotation> slaveMoniker in Definition.SlavesMonikers)
                {
                    IAnnotation slave = slaveMoniker.Resolve(Context);
                    if (slave != null && !slave.IsDeleted)
                        yield return slave;
                }
            }
        }

        /// <summary>
        /// A slave takes the frame of its master; false when there is no master or it has no frame.
        /// </summary>
        public virtual bool TryGetFrameFromMaster(out IFrame frame)
        {
            frame = null;
            IAnnotation master;
            if (TryGetMaster(out master))
                frame = master.Frame;
            return frame != null;
        }

        #endregion

        #region Text properties (each annotation with text gives its own)

        ICollection<ITrimmedCurve> IAnnotation.TrimmedCurves
        {
            get { return EmptyCollection<ITrimmedCurve>.Default; }
        }

        bool IAnnotation.TryGetFontProperties(out IFontProperties fontProperties)
        {
            fontProperties = null;
            return false;
        }

        void IAnnotation.SetFontProperties(IFontProperties fontProperties)
        {
        }

        bool IAnnotation.TryGetParagraphProperties(out IParagraphProperties paragraphProperties)
        {
            paragraphProperties = null;
            return false;
        }

        void IAnnotation.SetParagraphProperties(IParagraphProperties paragraphProperties)
        {
        }

        void IAnnotation.IncrementWidthFactor(double increment)
        {
        }

        #endregion

        #region Bounds

        public virtual Box GetBoundingBox(Matrix transf)
        {
            return GetBoundingBox(transf, 0.0);
        }

        /// <summary>
        /// The box of the plane box's corners carried to the model and through the given transform.
        /// </summary>
        public virtual Box GetBoundingBox(Matrix transf, double extension)
        {
            BoxUV planeBox = PlaneBox;
            if (planeBox.IsEmpty)
                return Box.Empty;
            IFrame frame = Frame;
            Box box = Box.Empty;
            foreach (double u in new[] { planeBox.IntervalU.Start, planeBox.IntervalU.End })
            {
                foreach (double v in new[] { planeBox.IntervalV.Start, planeBox.IntervalV.End })
                    box += transf * (frame.Origin + u * frame.DirX + v * frame.DirY);
            }
            return extension == 0.0 ? box : box.Inflate(extension);
        }

        public virtual Box GetSceneBox(Matrix transf)
        {
            return GetBoundingBox(transf);
        }

        #endregion

        #region Detail settings

        public virtual void ScaleViewSpaceValues(double scale, bool force)
        {
        }

        public virtual bool AreViewSpaceValuesIndependent
        {
            get { return !viewSpaceValuesDependent; }
        }

        public bool Editable
        {
            get { return true; }
        }

        private IScaledDetailSettings GetScaledDetailSettings()
        {
            return AnnotationHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(this);
        }

        private IScaledDetailSettings GetScaledDetailSettingsForLineStyle()
        {
            return DetailSettingsHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(Parent);
        }

        private IObjectDetailSettings GetObjectDetailSettings()
        {
            return AnnotationHelper.GetEffectiveDetailSettingsEval<IObjectDetailSettings>(this);
        }

        private IScaledDetailSettings ScaledDetailSettings
        {
            get
            {
                bool checkState = CheckUpdateAndSuspend();
                try
                {
                    if (!areCachedScaledDetailSettingCached)
                    {
                        cachedScaledDetailSettings = GetScaledDetailSettings();
                        areCachedScaledDetailSettingCached = true;
                    }
                    return cachedScaledDetailSettings;
                }
                finally
                {
                    RestoreCheckUpdate(checkState);
                }
            }
        }

        public double SettingsScale
        {
            get
            {
                bool checkState = CheckUpdateAndSuspend();
                try
                {
                    if (!cachedSettingsScale.HasValue)
                    {
                        IScaledDetailSettings ds = ScaledDetailSettings;
                        cachedSettingsScale = ds != null ? ds.Scale : 1.0;
                    }
                    return cachedSettingsScale.Value;
                }
                finally
                {
                    RestoreCheckUpdate(checkState);
                }
            }
        }

        public double SettingsLineStyleScale
        {
            get
            {
                bool checkState = CheckUpdateAndSuspend();
                try
                {
                    if (!cachedSettingsLineStyleScale.HasValue)
                    {
                        IScaledDetailSettings ds = GetScaledDetailSettingsForLineStyle();
                        cachedSettingsLineStyleScale = ds != null ? ds.Scale : 1.0;
                    }
                    return cachedSettingsLineStyleScale.Value;
                }
                finally
                {
                    RestoreCheckUpdate(checkState);
                }
            }
        }

        public IDetailSettings DetailSettings
        {
            get
            {
                IDetailSettings ds = AnnotationHelper.GetEffectiveDetailSettingsEval<IObjectDetailSettings>(this);
                return ds ?? DetailSettingsHelper.GetSettings(Context);
            }
        }

        IDetailSettings IHasDetailSettings.DetailSettings
        {
            get { return DetailSettings; }
        }

        IScaledDetailSettings IHasScaledDetailSettings.DetailSettings
        {
            get { return ScaledDetailSettings; }
        }

        IScaledDetailSettings IHasDetailSettings<IScaledDetailSettings>.DetailSettings
        {
            get { return ScaledDetailSettings; }
        }

        public IScaledDetailSettings DemandSettings
        {
            get { throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation"); }
        }

        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DetailSettings
        {
            get
            {
                CheckUpdate();
                return cachedObjectDetailSettings ?? (cachedObjectDetailSettings = GetObjectDetailSettings());
            }
        }

        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DemandSettings
        {
            get { throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation"); }
        }

        #endregion

        #region Layer, locking, line weight, colour and visibility

        public bool IsLayerReadOnly
        {
            get { return false; }
        }

        public ILayer Layer
        {
            get
            {
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                if (!Definition.LayerId.IsEmpty && Layer == value)
                    return;
                cachedLayer = LayerHelper.AssignLayer(value, this);
                foreach (IHasLayer child in GetChildren<IHasLayer>())
                    child.Layer = cachedLayer;
            }
        }

        bool IHasLayer.IsLocked
        {
            get { return ((IHasLocking)this).EffectiveLocking; }
            set { Definition.IsLocked = value; }
        }

        ILineStyle IHasLayer.LineStyle
        {
            get { return OblaLio.LineStyle.GetSystemStyle(Definition.LineStyleId); }
            set { Definition.LineStyleId = value.StyleId; }
        }

        public virtual LineWeight LineWeight
        {
            get { return EffectiveLineWeight; }
            set { OverrideLineWeight = value; }
        }

        /// <summary>
        /// A valid override wins; otherwise the annotation line weight of the detail settings.
        /// </summary>
        public virtual LineWeight EffectiveLineWeight
        {
            get
            {
                LineWeight overrideLineWeight = OverrideLineWeight;
                if (overrideLineWeight.IsValid)
                    return overrideLineWeight;
                return LineWeight.GetDefaultLineweight(DetailSettingsHelper.GetSettings(this), UserDetailSettings.AnnotationType);
            }
        }

        public virtual LineWeight OverrideLineWeight
        {
            get { return Definition.OverrideLineWeight; }
            set { Definition.OverrideLineWeight = value; }
        }

        public virtual bool IsReadOnly
        {
            get { return false; }
        }

        public virtual Color? MasterOverrideColor
        {
            get { return Definition.MasterOverrideColor; }
            set { Definition.MasterOverrideColor = value; }
        }

        bool? IHasModifiableMasterVisibility.MasterOverrideVisibility
        {
            get { return Definition.MasterOverrideVisibility; }
            set { Definition.MasterOverrideVisibility = value; }
        }

        bool? IHasMasterVisibility.MasterOverrideVisibility
        {
            get { return Definition.MasterOverrideVisibility; }
        }

        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
        {
            get { return VisibilityLinkageType.Parent; }
        }

        bool IHasLinkedVisibility.HasSpecialVisibilityParent
        {
            get { return false; }
        }

        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
        {
            get { return null; }
        }

        bool? IHasLocking.OverrideLocking
        {
            get { return Definition.OverrideLocking; }
            set { Definition.OverrideLocking = value; }
        }

        bool IHasLocking.EffectiveLocking
        {
            get
            {
                bool? isLocked = Definition.IsLocked;
                return isLocked ?? (Layer != null && ((IHasLayer)Layer).IsLocked);
            }
        }

        IHasColor IHasLinkedColor.ColorDeterminant
        {
            get { return null; }
        }

        bool IHasLinkedColor.SetColorOnDeterminant
        {
            get { return false; }
        }

        #endregion

        #region Monikers

        IMoniker<IAnnotation> IAnnotation.Moniker
        {
            get { return GetMoniker<IAnnotation>(Context); }
        }

        IMoniker<IAnnotation> IAnnotation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IAnnotation>(sourceContext);
        }

        IAnnotationDef IAnnotation.Definition
        {
            get { return Definition; }
        }

        IMoniker<IAnnotation> IHasMoniker<IAnnotation>.Moniker
        {
            get { return GetMoniker<IAnnotation>(Context); }
        }

        IMoniker<IAnnotation> IHasMoniker<IAnnotation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IAnnotation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(Context); }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(Context); }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        #endregion

        #region Static helpers

        /// <summary>
        /// The transform from annotation space to the model: a uniform scale by the given factor,
        /// then the frame.
        /// </summary>
        public static Matrix CreateTransformToModel(double scale, IFrame frame)
        {
            return Matrix.CreateTransformToFrame(frame.Origin, frame.DirX, frame.DirY) * Matrix.CreateScale(scale);
        }

        /// <summary>
        /// The view-space to model scale of an evaluation: the reciprocal of its effective scaled
        /// detail settings' scale, 1 with none.
        /// </summary>
        public static double GetTransformToModelScale(IEvaluation evaluation)
        {
            IAnnotation annotation = evaluation as IAnnotation;
            if (annotation != null)
                return annotation.TransformToModelScale;
            IScaledDetailSettings ds = DetailSettingsHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(evaluation);
            return ds != null ? 1.0 / ds.Scale : 1.0;
        }

        /// <summary>
        /// Updates every child of the evaluation, and their children in turn.
        /// </summary>
        public static void RecursiveChildrenUpdate(IEvaluation evaluation)
        {
            foreach (IEvaluation child in evaluation.GetChildren<IEvaluation>())
            {
                child.Update();
                RecursiveChildrenUpdate(child);
            }
        }

        /// <summary>
        /// The GD&amp;T standard of the annotation's effective detail settings.
        /// </summary>
        public static GdtStandard GetGdtStandard(IEvaluation annotation)
        {
            return DetailSettingsHelper.GetSettings(annotation).DefaultGtolFontGdtStandard;
        }

        /// <summary>
        /// The frame the determinant must take so that the dependent, which keeps its place
        /// relative to the determinant, lands on the given frame.
        /// </summary>
        public static IFrame GetDeterminantFrameFromDependent(IAnnotation dependent, IFrame dependentFrame, IAnnotation determinant)
        {
            Matrix currentDependent = Matrix.CreateTransformToFrame(dependent.Frame);
            Matrix currentDeterminant = Matrix.CreateTransformToFrame(determinant.Frame);
            Matrix newDeterminant = Matrix.CreateTransformToFrame(dependentFrame) * currentDependent.Inverse * currentDeterminant;
            return new Frame(newDeterminant * Point3D.Origin, newDeterminant * Direction.DirX, newDeterminant * Direction.DirY);
        }

        /// <summary>
        /// The plane turned so that an annotation on it reads from the view: its normal faces the
        /// viewer and its x direction is the one of ±DirX, ±DirY nearest the screen's right. With
        /// <paramref name="failOnEdgeView"/>, a plane seen edge-on gives null.
        /// </summary>
        public static IPlane TryGetOrientedPlane(IPlane plane, Matrix projection, bool failOnEdgeView)
        {
            if (plane == null)
                return null;
            Matrix viewToModel = projection.Inverse;
            Direction toViewer = viewToModel * Direction.DirZ;
            Direction screenRight = viewToModel * Direction.DirX;

            Direction dirZ = plane.DirZ;
            if (failOnEdgeView && dirZ.IsPerpendicularTo(toViewer))
                return null;
            Direction dirX = plane.DirX;
            Direction dirY = plane.DirY;
            if (dirZ * toViewer < 0)
            {
                // Turned over about its x direction: the normal now faces the viewer.
                dirY = -dirY;
                dirZ = -dirZ;
            }

            Direction bestX = dirX;
            double best = dirX * screenRight;
            foreach (Direction candidate in new[] { dirY, -dirX, -dirY })
            {
                double dot = candidate * screenRight;
                if (dot > best)
                {
                    best = dot;
                    bestX = candidate;
                }
            }
            return new Plane(plane.Origin, bestX, Direction.Cross(dirZ, bestX));
        }

        #endregion
    }
}
