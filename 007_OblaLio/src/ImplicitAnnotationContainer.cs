/*
 * Abstract base for an implicit annotation container whose identity is its parent plus an integer
 * index: equality, hashing and every moniker are built from those two values. Most annotation,
 * layer, visibility and locking members return fixed defaults. The frame, transform, scale and
 * detail-settings values are computed lazily and cached in fields. Reads are guarded by
 * CheckUpdate, which consults cachedDataState. CheckUpdateAndSuspend and RestoreCheckUpdate
 * bracket a getter so the check runs once and nested getters skip it; for example,
 * TransformToModel reads Frame and the scale properties while checking is suspended.
 */
using System.Collections;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio
{
	using Matrix = OblaLio.Geometry.Matrix;
	public abstract class ImplicitAnnotationContainer : ImplicitEvaluation<IImplicitAnnotationContainer>, IImplicitAnnotationContainer
	{
		/// <summary>
		/// Distinguishes this container from its siblings under the same parent, and is part of
		/// both equality and the moniker.
		/// </summary>
		private int index;
		/// <summary>
		/// CheckUpdate hands this object to cachedDataState while checking is enabled.
		/// </summary>
		private CachedDataState cachedDataState;
		private IFrame cachedFrame;
		private BoxUV? cachedPlaneBox;
		private Box? cachedBox;
		/// <summary>
		/// Not serialized, so after deserialization it is null and TransformToModel rebuilds it on
		/// the next read.
		/// </summary>
		[System.NonSerialized]
		private Matrix transformToFrame;
		/// <summary>
		/// Null means the scale has not been computed yet.
		/// </summary>
		private double? modelScale;
		private bool isSuppressed;

		private double? cachedSettingsScale;
		private double? cachedSettingsLineStyleScale;

		/// <summary>
		/// A separate flag is needed because the settings lookup may legitimately return null.
		/// Without it, a null result would be looked up again on every access.
		/// </summary>
		private bool areCachedScaledDetailSettingCached;
		private IScaledDetailSettings cachedScaledDetailSettings;

		private IObjectDetailSettings cachedObjectDetailSettings;

		public abstract bool HandleChildDeletion(IEvaluation child);

		public ImplicitAnnotationContainer(IImplicitAnnotationContainerParent parent, int index) : base(parent)
		{
			this.index = index;
		}

		/// <summary>
		/// The parent is fixed by the constructor, so the setter throws.
		/// </summary>
		public new IImplicitAnnotationContainerParent Parent
		{
			get { return (IImplicitAnnotationContainerParent)base.Parent; }
			set { throw ErrorNotSupported; }
		}

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return null;
		}

		public int Index
		{
			get { return index; }
		}

		#region IImplicitAnnotationContainer Members

		IMoniker<IImplicitAnnotationContainer> IImplicitAnnotationContainer.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IImplicitAnnotationContainer>(sourceContext);
		}
		IMoniker<IImplicitAnnotationContainer> IImplicitAnnotationContainer.Moniker
		{
			get { return GetMoniker<IImplicitAnnotationContainer>(Context); }
		}

		#endregion

		/// <summary>
		/// Two distinct objects at the same position, meaning the same parent reference and the
		/// same index, compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is ImplicitAnnotationContainer))
				return false;
			ImplicitAnnotationContainer other = (ImplicitAnnotationContainer)obj;
			return other.Parent == Parent && other.Index == Index;
		}

		/// <summary>
		/// Combines the same two values that Equals compares.
		/// </summary>
		public override int GetHashCode()
		{
			return Parent.GetHashCode() ^ Index.GetHashCode();
		}

		/// <summary>
		/// The moniker is the parent's target moniker in the given context plus the index, so it is
		/// resolved through the parent first. All explicit moniker members delegate here, passing
		/// either Context or the caller's source context.
		/// </summary>
		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
		{
			return new ImplicitAnnotationContainerMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), Index);
		}

		/// <summary>
		/// Skipped while a getter has suspended checking.
		/// </summary>
		protected void CheckUpdate()
		{
			if (doCheckUpdate)
				cachedDataState.CheckUpdate(this);
		}

		/// <summary>
		/// Adds the parent's update state, so a change to the parent also counts as a change to
		/// this container.
		/// </summary>
		public new void RecordUpdateState(IUpdateState state)
		{
			base.RecordUpdateState(state);
			state.AddState(Parent.UpdateState);
		}

		public new virtual void Update()
		{
			base.Update();
		}

		public bool IsDeleted
		{
			get
			{
				IImplicitAnnotationContainerParent parent = Parent;
				// A missing parent counts as deleted, as does a deleted parent.
				return parent == null || parent.IsDeleted;
			}
		}

		protected override StringFormat StringFormat
		{
			get
			{
				// If adding the Parent property throws, a plain base format is returned instead,
				// so formatting never fails here.
				try
				{
					StringFormat format = base.StringFormat;
					if (Parent != null)
						format.AddProperty("Parent", Parent);
					return format;
				}
				catch (System.Exception)
				{
					return base.StringFormat;
				}
			}
		}

		public virtual IEvaluatedAnnotationFrame EvaluatedFrame
		{ 
			get
			{
				return null;
			}
			set
			{
			}
		}

		public IFrame Frame
		{
			get
			{
				// Runs the update check once, then suspends it for nested reads. The finally block
				// restores the previous flag even on an exception, so an outer suspension stays in
				// effect.
				bool old = CheckUpdateAndSuspend(); try
				{
					// On the first read the frame defaults to the world frame.
					if (cachedFrame == null)
						cachedFrame = OblaLio.Geometry.Frame.World;
					return cachedFrame;
				}
				finally
				{
					RestoreCheckUpdate(old);
				}
			}
			set
			{
				// The property setter passes no selection epsilon.
				SetFrame(value, null);
			}
		}

		public BoxUV PlaneBox
		{
			get
			{
				CheckUpdate();
				// Until a box is cached, an empty box is returned.
				if (cachedPlaneBox == null)
					cachedPlaneBox = BoxUV.Empty;
				return cachedPlaneBox.Value;
			}
		}

		public Box GetBoundingBox(Matrix transf)
		{
			return GetBoundingBox(transf, 0);
		}
		public Box GetBoundingBox(Matrix transf, double extension)
		{
			CheckUpdate();
			if (cachedBox == null)
				cachedBox = Box.Empty;
			return cachedBox.Value;
		}

		public Box GetSceneBox(Matrix transf)
		{
			return GetBoundingBox(transf, 0);
		}

		/// <summary>
		/// True by default; it is false only between CheckUpdateAndSuspend and the matching
		/// RestoreCheckUpdate.
		/// </summary>
		private bool doCheckUpdate = true;

		public ParamUV PlaneLocation
		{
			get { return new ParamUV(0, 0); }
			set 
			{
			}
		}

		public void SetFrame(IFrame frame, double? selectionEps)
		{               
		}

		protected void RestoreCheckUpdate(bool old)
		{
			doCheckUpdate = old;
		}

		/// <summary>
		/// Returns the previous flag, which the caller must pass to RestoreCheckUpdate in a finally
		/// block. A nested call returns false, so only the outermost restore turns checking back
		/// on.
		/// </summary>
		protected bool CheckUpdateAndSuspend()
		{
			bool cur = doCheckUpdate;
			CheckUpdate();
			doCheckUpdate = false;
			return cur;
		}

		public Matrix TransformFromModel
		{
			get
			{
				// Inverts the cached TransformToModel on every read; the inverse itself is not
				// cached.
				return TransformToModel.Inverse;
			}
		}

		public Matrix TransformToModel
		{
			get
			{
				bool old = CheckUpdateAndSuspend();
				try
				{
					// Built once from the model scale and the frame, and reused until the field is
					// reset. For example, a settings scale of 2 gives a to-model scale of 0.5.
					if (transformToFrame == null)
					{
						transformToFrame = Annotation.CreateTransformToModel
							(TransformToModelScale, this.Frame);
					}
					return transformToFrame;
				}
				finally
				{
					RestoreCheckUpdate(old);
				}
			}
		}


		public virtual double TransformFromModelScale
		{
			get
			{
				bool old = CheckUpdateAndSuspend();
				try
				{
					if (modelScale == null)
					{
						// The scale defaults to 1.0 when no scaled detail settings are found;
						// otherwise it takes the settings' scale.
						modelScale = 1.0;
						IScaledDetailSettings settings = AnnotationHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(this);
						if (settings != null)
							modelScale = settings.Scale;
					}
					return modelScale.Value;
				}
				finally
				{
					RestoreCheckUpdate(old);
				}
			}
		}

		public virtual double TransformToModelScale
		{
			// The reciprocal of TransformFromModelScale: a scale of 4 gives 0.25, and a scale of
			// zero gives infinity through double division rather than an exception.
			get { return 1.0 / TransformFromModelScale; }
		}
		public virtual double Width
		{
			get { return 0;}
			set {}
		}

		public virtual double Height
		{
			get { return 0;}
			set {}
		}

		public virtual void UpdateAnnotationLayout() {}

		#region IAnnotation Members

		public IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
		{
			get
			{
				yield break;

			}
		}

		/// <summary>
		/// Only an IBlockInstanceConnectPointTag can succeed, and it evaluates the point against
		/// this container. A null tag, another tag type, or a failed evaluation gives the origin
		/// and false.
		/// </summary>
		public bool TryEvaluateOuterPoint(IAnnotationConnectPointTag tag, out Point3D point)
		{
			if (tag == null)
			{
				point = Point3D.Origin;
				return false;
			}

			IBlockInstanceConnectPointTag bit = tag as IBlockInstanceConnectPointTag;
			if (bit != null && bit.TryEvaluateOuterPoint(this, out point))
				return true;

			point = Point3D.Origin;
			return false;
		}

		/// <summary>
		/// Follows the same rules as TryEvaluateOuterPoint, but asks the tag for the inner point.
		/// </summary>
		public bool TryEvaluateInnerPoint(IAnnotationConnectPointTag tag, out Point3D point)
		{
			if (tag == null)
			{
				point = Point3D.Origin;
				return false;
			}

			IBlockInstanceConnectPointTag bit = tag as IBlockInstanceConnectPointTag;
			if (bit != null && bit.TryEvaluateInnerPoint(this, out point))
				return true;

			point = Point3D.Origin;
			return false;
		}

		public bool TryEvaluateNormal(IAnnotationConnectPointTag tag, out Direction direction)
		{
			direction = Direction.Zero;
			return false;
		}

		public bool TryGetDisambiguationTag(IAnnotationConnectPointTag tag, out IAnnotationConnectPointTag disambiguationTag)
		{
			// Resolution is delegated to the leader helper, whatever the tag's type.
			return
				OblaLio.Annotations.LeaderHelper.TryGetSurfaceFinishDisambiguityTag(tag, out disambiguationTag);
		}

		public void UpdateChildren()
		{
			// Child updates are delegated to the shared recursive update in Annotation.
			Annotation.RecursiveChildrenUpdate(this);
		}

		public CosmeticSpaceType CosmeticSpace
		{
			get
			{
				return CosmeticSpaceType.OnModel;
			}
			set
			{
			}
		}

		public ICollection<ITrimmedCurve> TrimmedCurves
		{
			get { return OblaLio.Collections.EmptyCollection<ITrimmedCurve>.Default; }
		}

		public virtual AnchorPosition AnchorPosition
		{
			get { return AnchorPosition.LeftTop; }
			set { }
		}

		public virtual bool IsSuppressed
		{
			get { return isSuppressed; }
			set { isSuppressed = value; }
		}

		public virtual bool TryGetFontProperties(out IFontProperties fontProperties)
		{
			fontProperties = null;
			return false;
		}

		public virtual void SetFontProperties(IFontProperties fontProperties)
		{ }

		public bool TryGetParagraphProperties(out IParagraphProperties paragraphProperties)
		{
			paragraphProperties = null;
			return false;
		}

		public void SetParagraphProperties(IParagraphProperties paragraphProperties)
		{ ; }

		public void IncrementWidthFactor(double increment) { }

		public void Backup() { }

		public bool CanBeRotated
		{
			get { return false; }
		}

		public void Mirror() { }

		public void Attach(IAnnotation slave) { }

		public void Detach(IAnnotation slave) { }

		public bool TryGetMaster(out IAnnotation master)
		{
			master = null;
			return false;
		}

		public IEnumerable<IAnnotation> Slaves
		{
			get { yield break; }
		}

		public bool TryGetFrameFromMaster(out IFrame frame)
		{
			frame = null;
			return false;
		}

		public void AdjustConnectionTag()
		{ }

		#endregion

		#region IFramedEvaluation Members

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

		#region IHasDetailSettings Members

		private double GetSettingsScale()
		{
			// Falls back to 1.0 when no scaled settings apply; it reads through the cached
			// ScaledDetailSettings.
			IScaledDetailSettings settings = ScaledDetailSettings;
			if (settings != null)
				return settings.Scale;
			return 1.0;
		}

		public double SettingsScale
		{
			get
			{
				bool old = CheckUpdateAndSuspend();
				try
				{
					// Computed on the first read and kept until the field is reset.
					if (cachedSettingsScale == null)
						cachedSettingsScale = GetSettingsScale();
					return cachedSettingsScale.Value;
				}
				finally
				{
					RestoreCheckUpdate(old);
				}
			}
		}

		private IScaledDetailSettings GetScaledDetailSettingsForLineStyle()
		{
			// Resolved from the parent rather than from this container, so the line-style scale
			// follows the parent's effective settings and can differ from SettingsScale.
			return DetailSettingsHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(Parent);
		}

		private double GetSettingsLineStyleScale()
		{
			IScaledDetailSettings settings = GetScaledDetailSettingsForLineStyle();
			if (settings != null)
				return settings.Scale;
			return 1.0;
		}

		public double SettingsLineStyleScale
		{
			get
			{
				bool old = CheckUpdateAndSuspend();
				try
				{
					if (cachedSettingsLineStyleScale == null)
						cachedSettingsLineStyleScale = GetSettingsLineStyleScale();
					return cachedSettingsLineStyleScale.Value;
				}
				finally
				{
					RestoreCheckUpdate(old);
				}
				
			}
		}


		public IDetailSettings DetailSettings
		{
			// Effective object settings for this container, falling back to the context-wide
			// settings when there are none. This property is not cached, unlike the explicit
			// IObjectDetailSettings member.
			get { return AnnotationHelper.GetEffectiveDetailSettingsEval<IObjectDetailSettings>(this) ?? DetailSettingsHelper.GetSettings(Context); }
		}

		IScaledDetailSettings IHasScaledDetailSettings.DetailSettings
		{ 
			get{
				return ScaledDetailSettings;
			}
		}

		IScaledDetailSettings IHasDetailSettings<IScaledDetailSettings>.DetailSettings
		{ 
			get
			{
				return ScaledDetailSettings;
			}
		}

		private IScaledDetailSettings GetScaledDetailSettings()
		{
			return AnnotationHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(this);
		}

		private IScaledDetailSettings ScaledDetailSettings
		{
			get
			{
				bool old = CheckUpdateAndSuspend();
				try
				{
					// The result is cached once whether or not it is null.
					if (!areCachedScaledDetailSettingCached)
					{
						cachedScaledDetailSettings = GetScaledDetailSettings(); // could be null
						areCachedScaledDetailSettingCached = true;
					}
					return cachedScaledDetailSettings;
				}
				finally
				{
					RestoreCheckUpdate(old);
				}
				
			}
		}


		public IScaledDetailSettings DemandSettings
		{
			// Any access throws, because settings must not be demanded from an annotation.
			get { throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation"); }
		}

		IDetailSettings IHasDetailSettings.DetailSettings
		{
			get { return DetailSettings; }
		}

		private IObjectDetailSettings GetObjectDetailSettings()
		{
			return AnnotationHelper.GetEffectiveDetailSettingsEval<IObjectDetailSettings>(this);
		}

		IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DetailSettings
		{ 
			get
			{
				CheckUpdate();
				// Cached only when non-null, so a null result is looked up again on each access.
				if (cachedObjectDetailSettings == null)
					cachedObjectDetailSettings = GetObjectDetailSettings();
				return cachedObjectDetailSettings;
			}
		}

		IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DemandSettings
		{
			get { throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation"); }
		}
		#endregion

		#region IHasScaledDetailSettings Members

		public void ScaleViewSpaceValues(double scale, bool force)
		{

		}

		public bool AreViewSpaceValuesIndependent
		{
			get { return true; }
		}

		public bool Editable
		{
			get { return true; }
		}

		#endregion
		
		#region IAnnotation Members

		IMoniker<OblaLio.Annotations.IAnnotation> OblaLio.Annotations.IAnnotation.Moniker
		{
			get { return GetMoniker<OblaLio.Annotations.IAnnotation>(Context); }
		}

		IMoniker<OblaLio.Annotations.IAnnotation> OblaLio.Annotations.IAnnotation.GetTargetMoniker(
			IEvalContext sourceContext)
		{
			return GetMoniker<OblaLio.Annotations.IAnnotation>(sourceContext);
		}

		IAnnotationDef OblaLio.Annotations.IAnnotation.Definition
		{
			// Casts the base Definition; this throws if that definition is not an IAnnotationDef.
			get { return (IAnnotationDef)Definition; }
		}

		IMoniker<OblaLio.Annotations.IAnnotation> IHasMoniker<OblaLio.Annotations.IAnnotation>.Moniker
		{
			get { return GetMoniker<OblaLio.Annotations.IAnnotation>(Context); }
		}

		IMoniker<OblaLio.Annotations.IAnnotation> IHasMoniker<OblaLio.Annotations.IAnnotation>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<OblaLio.Annotations.IAnnotation>(sourceContext);
		}

		#endregion

		#region IHasLayer Members

		/// <summary>
		/// Whether the layer of an annotation can be changed independently of its master.
		/// </summary>
		public bool IsLayerReadOnly
		{
			get { return false; }
		}

		public virtual ILayer Layer
		{
			get { return null; }
			set { }
		}

		bool IHasLayer.IsLocked
		{
			// Mirrors the explicit EffectiveLocking member, which is false here.
			get { return ((IHasLocking)this).EffectiveLocking; }
			set { }
		}

		ILineStyle IHasLayer.LineStyle
		{
			get { return null; }
			set { }
		}

		#endregion

		#region IHasLineWeight Members

		/// <summary>
		/// Exposes this container as IAnnotation, so the LineWeight setter reaches
		/// OverrideLineWeight through the interface.
		/// </summary>
		protected IAnnotation IAnnotation
		{
			get { return this; }
		}

		/// <summary>
		/// Note that this must match the semantics of real linestyle - i.e. OverrideLineStyle overrides LineStyle
		/// </summary>
		public virtual LineWeight LineWeight
		{
			get { return EffectiveLineWeight; }
			// The getter reports EffectiveLineWeight, while the setter writes the override through
			// IAnnotation; a subclass overriding either member changes that half only.
			set { IAnnotation.OverrideLineWeight = value; }
		}

		public virtual LineWeight EffectiveLineWeight
		{
			get { return LineWeight.None; }
		}

		public virtual bool IsReadOnly
		{
			get { return true; }
		}

		public virtual LineWeight OverrideLineWeight
		{
			get { return LineWeight.None; }
			set { }
		}

		#endregion

		public virtual System.Drawing.Color? MasterOverrideColor
		{
			get { return null; }
			set { }
		}

		#region IHasModifiableMasterVisibility members
		/// <summary>
		/// Both visibility interfaces forward to the private MasterOverrideVisibility, which always
		/// reads null and ignores writes.
		/// </summary>
		bool? IHasModifiableMasterVisibility.MasterOverrideVisibility
		{
			get { return this.MasterOverrideVisibility; }
			set { this.MasterOverrideVisibility = value; }
		}
		#endregion

		#region IHasMasterVisibility Members

		bool? IHasMasterVisibility.MasterOverrideVisibility
		{
			get { return this.MasterOverrideVisibility; }
		}
		bool? MasterOverrideVisibility
		{
			get { return null; }
			set { }
		}
		#endregion

		#region IHasLinkedVisibility Members

		VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
		{
			get { return VisibilityLinkageType.Always; }
		}

		bool IHasLinkedVisibility.HasSpecialVisibilityParent
		{
			get { return false; }
		}

		IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
		{
			get { return null; }
		}

		#endregion

		#region IHasLocking
		bool? IHasLocking.OverrideLocking
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		bool IHasLocking.EffectiveLocking
		{
			get
			{
				return false;
			}
		}
		#endregion

		public IHasColor ColorDeterminant { get { return null; } }
		public bool SetColorOnDeterminant { get { return true; } }
	}
}
