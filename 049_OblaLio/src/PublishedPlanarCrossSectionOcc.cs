/*
 * Presents a published planar cross-section as an occurrence placed by a transform instance, so
 * the shared cross-section can appear inside that placement. Most members forward straight to
 * Master, so reads and writes of settings, layer, visibility, locking, line weight, layout and
 * connect points act on the master object rather than on this occurrence. Where placement matters,
 * values are converted: Frame, SetFrame and the boxes go through TransformFromMaster, while model
 * transforms and trimmed curves use the original's transforms and RootInstance.Transform. The many
 * explicit interface members give each typed view its own Moniker and GetTargetMoniker, built by
 * GetMoniker with either this occurrence's Context or a caller's context.
 */
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio
{
	/// <summary>
	/// Represents an occurrence of a <see cref="IPublishedPlanarCrossSection"/>
	/// </summary>
	public class PublishedPlanarCrossSectionOcc : PlanarCrossSectionOcc, 
		IPublishedPlanarCrossSectionOcc,
		// In theory this isn't necessary because we already derive from IPlanarCrossSectionOcc
		IOccurrence<IPublishedPlanarCrossSection>

	{
		/// <summary>
		/// Both arguments go straight to the base class, which supplies the inherited Master,
		/// Original, Context, RootInstance and TransformFromMaster members used throughout this
		/// class.
		/// </summary>
		public PublishedPlanarCrossSectionOcc(ITransformInstance instance, IPublishedPlanarCrossSection original)
			: base(instance, original)
		{
		}

		/// <summary>
		/// Gives derived classes this same object, typed as the published-occurrence interface.
		/// </summary>
		protected IPublishedPlanarCrossSectionOcc IAnnotationOcc
		{
			get { return this; }
		}

		/// <summary>
		/// Moniker resolves against this occurrence's own Context, while GetTargetMoniker resolves
		/// against the context the caller passes in. The same pair repeats below for every
		/// interface that asks for a moniker, each typed to that interface.
		/// </summary>
		IMoniker<IEvaluation> IHasMoniker<IEvaluation>.Moniker
		{
			get { return GetMoniker<IEvaluation>(Context); }
		}

		IMoniker<IEvaluation> IHasMoniker<IEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IEvaluation>(sourceContext);
		}

		/// <summary>
		/// IFramedEvaluation and IHasMoniker&lt;IFramedEvaluation&gt; both declare these members,
		/// and both pairs return the same GetMoniker&lt;IFramedEvaluation&gt; result.
		/// </summary>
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

		/// <summary>
		/// The scale and settings come from the master unchanged, so the placement transform has no
		/// effect on them.
		/// </summary>
		public double SettingsScale { get { return Master.SettingsScale; } }

		public double SettingsLineStyleScale { get { return Master.SettingsLineStyleScale; } }

		public IScaledDetailSettings DetailSettings { get { return Master.DetailSettings; } }

		public IScaledDetailSettings DemandSettings { get { return Master.DemandSettings; } }

		/// <summary>
		/// The explicit versions return the same master settings objects as the public properties,
		/// typed as each interface requires.
		/// </summary>
		IDetailSettings IHasDetailSettings.DetailSettings { get { return Master.DetailSettings; } }

		IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DetailSettings { get { return Master.DetailSettings; } }

		IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DemandSettings { get { return Master.DemandSettings; } }

		#region IAnnotationOcc.

		/// <summary>
		/// Both interface routes to Original and Master lead to the typed properties declared
		/// further down, which cast the base values.
		/// </summary>
		IAnnotation IAnnotationOcc.Original
		{
			get { return Original; }
		}

		IAnnotation IOccurrence<IAnnotation>.Master
		{
			get { return Master; }
		}

		IAnnotation IOccurrence<IAnnotation>.Original
		{
			get { return Original; }
		}

		IAnnotation IAnnotationOcc.Master
		{
			get { return Master; }
		}

		#endregion

		#region IAnnotation
		IMoniker<IAnnotation> IHasMoniker<IAnnotation>.Moniker
		{
			get { return GetMoniker<IAnnotation>(Context); }
		}

		IMoniker<IAnnotation> IAnnotation.Moniker
		{
			get { return GetMoniker<IAnnotation>(Context); }
		}

		IMoniker<IAnnotation> IHasMoniker<IAnnotation>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IAnnotation>(sourceContext);
		}

		IMoniker<IAnnotation> IAnnotation.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IAnnotation>(sourceContext);
		}


		/// <summary>
		/// Uses the typed Definition below, so the cast to IPublishedPlanarCrossSectionDef happens
		/// here too.
		/// </summary>
		IAnnotationDef IAnnotation.Definition { get { return Definition; } }

		/// <summary>
		/// Setters write through to the master; this occurrence keeps no copy of its own.
		/// </summary>
		public AnchorPosition AnchorPosition
		{
			get { return Master.AnchorPosition; }
			set { Master.AnchorPosition = value; }
		}
		public bool IsSuppressed
		{
			get
			{
				return Master.IsSuppressed;
			}
			set
			{
				Master.IsSuppressed = value;
			}
		}
		/// <summary>
		/// PlaneBox and PlaneLocation stay in the master's plane coordinates, and the placement
		/// transform is not applied to them.
		/// </summary>
		public BoxUV PlaneBox
		{
			get
			{
				return Master.PlaneBox;
			}
		}
		public ParamUV PlaneLocation
		{
			get
			{
				return Master.PlaneLocation;
			}
			set
			{
				Master.PlaneLocation = value;
			}
		}

		/// <summary>
		/// The incoming frame is expressed in this occurrence's space, so it is mapped back through
		/// the inverse of TransformFromMaster before the master stores it. The selection tolerance
		/// goes through the same inverse, so it reaches the master in the master's units.
		/// </summary>
		public void SetFrame(IFrame frame, double? selectionEps)
		{
			Matrix tMInv = TransformFromMaster.Inverse;
			// A null tolerance passes through as null; only a given value is transformed.
			double? selectionEpsInInstance = selectionEps.HasValue?tMInv *selectionEps.Value:selectionEps;
			Master.SetFrame(new Frame(frame, TransformFromMaster.Inverse),
				selectionEpsInInstance);
		}

		public IFrame Frame
		{
			// This is the reverse of SetFrame: the master's frame is mapped forward by
			// TransformFromMaster, and every read builds a new Frame object.
			get { return new Frame(Master.Frame, TransformFromMaster); }
			set { }
		}

		public Matrix TransformFromModel
		{
			// The original's model-to-local transform is composed with the inverse of the root
			// placement. TransformToModel composes the forward placement with the original's
			// local-to-model transform, so the two are inverses whenever the original's own pair
			// are.
			get { return Original.TransformFromModel * RootInstance.Transform.Inverse; }
		}

		public Matrix TransformToModel
		{
			get { return RootInstance.Transform * Original.TransformToModel ; }
		}

		public double TransformFromModelScale
		{
			// This is the original's scale divided by the placement scale, so with an original
			// scale of 1 a placement scale of 2 gives 0.5 here. A zero scale would make this infinite.
			get { return Original.TransformFromModelScale/RootInstance.Transform.Scale; }
		}

		public double TransformToModelScale
		{
			// This is the reciprocal of TransformFromModelScale: an original scale of 1 with a
			// placement scale of 2 gives 0.5 there and 2 here. With double arithmetic, a zero
			// divisor yields infinity rather than an exception.
			get { return 1/this.TransformFromModelScale; }
		}

		/// <summary>
		/// Width and Height are the master's values, and the placement scale is not applied to
		/// them.
		/// </summary>
		public double Width
		{
			get
			{
				return Master.Width;
			}
			set
			{
				Master.Width = value;
			}
		}
		public double Height
		{
			get
			{
				return Master.Height;
			}
			set
			{
				Master.Height = value;
			}
		}
		/// <summary>
		/// Layout is recomputed on the master, and this occurrence reads the result through the
		/// forwarding members.
		/// </summary>
		public void UpdateAnnotationLayout()
		{
			Master.UpdateAnnotationLayout();
		}

		public IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
		{
			get
			{
				return Master.ConnectPointTags;
			}
		}

		/// <summary>
		/// The connect-point points and normals are returned as the master evaluates them; unlike
		/// Frame and the boxes, they are not mapped through TransformFromMaster.
		/// </summary>
		public bool TryEvaluateOuterPoint(IAnnotationConnectPointTag tag, out Point3D point)
		{
			return Master.TryEvaluateOuterPoint(tag, out point);
		}

		public bool TryEvaluateInnerPoint(IAnnotationConnectPointTag tag, out Point3D point)
		{
			return Master.TryEvaluateInnerPoint(tag, out point);
		}

		public bool TryEvaluateNormal(IAnnotationConnectPointTag tag, out Direction direction)
		{
			return Master.TryEvaluateNormal(tag, out direction);
		}

		public bool TryGetDisambiguationTag(IAnnotationConnectPointTag tag, out IAnnotationConnectPointTag disambiguationTag)
		{
			return Master.TryGetDisambiguationTag(tag, out disambiguationTag);
		}

		public void UpdateChildren()
		{
			Master.UpdateChildren();
		}

		public IEvaluatedAnnotationFrame EvaluatedFrame
		{
			get
			{
				return Master.EvaluatedFrame;
			}
			set
			{
				Master.EvaluatedFrame = value;
			}
		}
		public CosmeticSpaceType CosmeticSpace
		{
			get
			{
				return Master.CosmeticSpace;
			}
			set
			{
				Master.CosmeticSpace = value;
			}
		}

		public ICollection<ITrimmedCurve> TrimmedCurves
		{
			// Each read rebuilds the curves from the original's curves, passing each one through
			// TrimmedCurve.Create with the inverse of the root placement transform.
			get { return CollectionHelper.ConvertAll(Original.TrimmedCurves, t => TrimmedCurve.Create(t,RootInstance.Transform.Inverse)); }
		}

		/// <summary>
		/// Font and paragraph properties live on the master, so a set here is seen through every
		/// read from the master.
		/// </summary>
		public bool TryGetFontProperties(out IFontProperties fontProperties)
		{
			return Master.TryGetFontProperties(out fontProperties);
		}

		public void SetFontProperties(IFontProperties fontProperties)
		{
			Master.SetFontProperties(fontProperties);
		}

		public bool TryGetParagraphProperties(out IParagraphProperties paragraphProperties)
		{
			return Master.TryGetParagraphProperties(out paragraphProperties);
		}

		public void SetParagraphProperties(IParagraphProperties paragraphProperties)
		{
			Master.SetParagraphProperties(paragraphProperties);
		}

		public void IncrementWidthFactor(double increment)
		{
			// This is not an editable annotation, and it would be nice to
			// fail not silently
		}

		public void Backup()
		{
			Master.Backup();
		}

		/// <summary>
		/// Rotation capability is decided by the master alone.
		/// </summary>
		public bool CanBeRotated { get { return Master.CanBeRotated; } }   

		public void Mirror()
		{
			Master.Mirror();
		}

		/// <summary>
		/// The attach and detach links are recorded on the master, and Slaves and TryGetMaster read
		/// them back from there.
		/// </summary>
		public void Attach(IAnnotation slave)
		{
			Master.Attach(slave);
		}

		public void Detach(IAnnotation slave)
		{
			Master.Detach(slave);
		}

		public bool TryGetMaster(out IAnnotation master)
		{
			return Master.TryGetMaster(out master);
		}

		public IEnumerable<IAnnotation> Slaves
		{
			get { return Master.Slaves; }
		}

		public bool TryGetFrameFromMaster(out IFrame frame)
		{
			return Master.TryGetFrameFromMaster(out frame);
		}

		public void AdjustConnectionTag()
		{
		}

		#endregion

		#region IAnnotationBase
		public Box GetBoundingBox(Matrix transf, double extension)
		{
			// The caller's matrix is combined with TransformFromMaster so the master's box is
			// computed directly in the caller's space.
			return Master.GetBoundingBox(transf * TransformFromMaster, extension);
		}

		public Box GetSceneBox(Matrix transf)
		{
			// Uses the same composition as GetBoundingBox, so the scene box comes back in the
			// caller's space.
			return Master.GetSceneBox(transf * TransformFromMaster);
		}

		public void ScaleViewSpaceValues(double scale, bool force)
		{
			// The scale is passed on unchanged; this occurrence's placement scale is not folded
			// in.
			Master.ScaleViewSpaceValues(scale, force);
		}

		public bool AreViewSpaceValuesIndependent
		{
			get
			{
				return Master.AreViewSpaceValuesIndependent;
			}
		}
		#endregion

		#region IOccurrence<IAnnotationBase>
		IAnnotationBase IOccurrence<IAnnotationBase>.Master
		{
			get { return Master; }
		}

		IAnnotationBase IOccurrence<IAnnotationBase>.Original
		{
			get { return Original; }
		}

		public bool Editable
		{
			get { return Master.Editable; }
		}
		#endregion

		#region IOccurrence<IHasVisibility>

		IHasVisibility IOccurrence<IHasVisibility>.Original
		{
			get { return Original; }
		}

		IHasVisibility IOccurrence<IHasVisibility>.Master
		{
			get { return Master; }
		}

		#endregion

		#region IOccurrence<IPublishedCrossSectionBase>
		IPublishedCrossSectionBase IOccurrence<IPublishedCrossSectionBase>.Master
		{
			// An explicit reference cast throws InvalidCastException if the master is not of the
			// published type; a null master passes through as null.
			get { return (IPublishedCrossSectionBase)Master; }
		}

		IPublishedCrossSectionBase IOccurrence<IPublishedCrossSectionBase>.Original
		{
			get { return (IPublishedCrossSectionBase)Original; }
		}
		#endregion

		#region IOccurrence<IPublishedPlanarCrossSectionBase>
		IPublishedPlanarCrossSectionBase IOccurrence<IPublishedPlanarCrossSectionBase>.Master
		{
			get { return (IPublishedPlanarCrossSectionBase)Master; }
		}

		IPublishedPlanarCrossSectionBase IOccurrence<IPublishedPlanarCrossSectionBase>.Original
		{
			get { return (IPublishedPlanarCrossSectionBase)Original; }
		}
		#endregion

		#region IOccurrence<IPublishedPlanarCrossSection>
		/// UIDocs: Drawing.IPublishedPlanarCrossSectionOcc.Original
		public new IPublishedPlanarCrossSection Original
		{
            // The new keyword hides the base property, so callers holding this object as
            // PlanarCrossSectionOcc still get the untyped base value.
            get { return (IPublishedPlanarCrossSection)base.Original; }
        }

        /// UIDocs: Drawing.IPublishedPlanarCrossSectionOcc.Master
		public new IPublishedPlanarCrossSection Master
		{
            get { return (IPublishedPlanarCrossSection)base.Master; }
        }


        /// UIDocs: Drawing.IPublishedPlanarCrossSectionOcc.GetTargetMoniker(IEvalContext)
        public IMoniker<IPublishedPlanarCrossSection> GetTargetMoniker(IEvalContext sourceContext)
		{
            return GetMoniker<IPublishedPlanarCrossSection>(sourceContext);
        }

        /// UIDocs: Drawing.IPublishedPlanarCrossSectionOcc.Moniker
		public IMoniker<IPublishedPlanarCrossSection> Moniker
		{
            get { return GetMoniker<IPublishedPlanarCrossSection>(Context); }
        }

		/// UIDocs: Drawing.IPublishedPlanarCrossSectionOcc.CreateOccurrence(IInstance)
        public override IOccurrence CreateOccurrence(IInstance instance)
		{
            // The new occurrence wraps this occurrence, not its original, so occurrences can nest.
            // The cast throws if the instance is not an ITransformInstance.
            return new PublishedPlanarCrossSectionOcc((ITransformInstance)instance, this);
        }

        /// UIDocs: Drawing.IPublishedPlanarCrossSectionOcc.Definition
		public new IPublishedPlanarCrossSectionDef Definition
		{
			get { return (IPublishedPlanarCrossSectionDef)base.Definition; }
		}
		#endregion
		#region IHasLayer
        /// <summary>
        /// Layer, locking and line style all read and write the master's values directly.
        /// </summary>
        public ILayer Layer { get { return Master.Layer; } set { Master.Layer = value; } }

        public bool IsLayerReadOnly { get { return Master.IsLayerReadOnly; } }

        public bool IsLocked { get { return Master.IsLocked; } set { Master.IsLocked = value; } }

        public ILineStyle LineStyle { get { return Master.LineStyle; } set { Master.LineStyle = value; } }

        public LineWeight LineWeight { get { return Master.LineWeight; } set { Master.LineWeight = value; } }
        #endregion

        #region IHasVisibility
		/// <summary>
		/// The null state of the nullable flag is passed through unchanged in both directions.
		/// </summary>
		public bool? MasterOverrideVisibility
		{ 
			get { return Master.MasterOverrideVisibility; }
			set { Master.MasterOverrideVisibility = value; }

		}

        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType { get { return Master.LinkedVisibilityType; } }

        bool IHasLinkedVisibility.HasSpecialVisibilityParent { get { return Master.HasSpecialVisibilityParent; } }

        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent { get { return Master.SpecialVisibilityParent; } }
        #endregion

        #region IHasLocking

        public bool? OverrideLocking { get { return Master.OverrideLocking; } set { Master.OverrideLocking = value; } }

        public bool EffectiveLocking { get { return Master.EffectiveLocking; } }
        #endregion

        #region IHasLineWeight

        public LineWeight OverrideLineWeight { get { return Master.OverrideLineWeight; } set { Master.OverrideLineWeight = value; } }

        public LineWeight EffectiveLineWeight { get { return Master.EffectiveLineWeight; } }

        public bool IsReadOnly { get { return Master.IsReadOnly; } }

        #endregion

        #region IHasLinkedColor

        /// <summary>
        /// Unlike the forwarding members, this starts from the original's determinant and maps it
        /// to its occurrence through GetOccurrence. The casts to IEvaluation and IHasColor throw if
        /// those objects are of other types.
        /// </summary>
        IHasColor IHasLinkedColor.ColorDeterminant { get { return (IHasColor)GetOccurrence((IEvaluation)Original.ColorDeterminant); } }

        bool IHasLinkedColor.SetColorOnDeterminant { get { return Master.SetColorOnDeterminant; } }
        #endregion

        #region IPublishedCrossSectionBase

        /// <summary>
        /// The arrow size, texts, polylines, arrows and planes are the master's, and
        /// TransformFromMaster is not applied to them.
        /// </summary>
        public double ArrowSize
        {
            get { return Master.ArrowSize; }
        }

        public IText[] SectionTexts
        {
            get { return Master.SectionTexts; }
        }

        public Point3D[][] BoundaryPolyline
        {
            get { return Master.BoundaryPolyline; }
        }

        public Point3D[] LeftArrow
        {
            get { return Master.LeftArrow; }
        }

        public Point3D[] RightArrow
        {
            get { return Master.RightArrow; }
        }

        public IPlane LeftPlane
        {
            get { return Master.LeftPlane; }
        }

        public IPlane RightPlane
        {
            get { return Master.RightPlane; }
        }
        #endregion

        /// <summary>
        /// The index goes to the master unchanged, so any range check is made there.
        /// </summary>
        public IPublishedPlanarCrossSectionNote GetNote(int index)
		{
			return Master.GetNote(index);
		}
	}
}
