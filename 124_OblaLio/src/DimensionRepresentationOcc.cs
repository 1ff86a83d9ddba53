using System.Collections.Generic;

namespace OblaLio
{
	///<summary>Occurrence of an individual dimension representation. This occurrence contains the value of the dimension representation</summary>
	/// <cad-view>Occurrences of dimension representations exist. The dimension value and model reference are defined in the occurrence.</cad-view>
	public class DimensionRepresentationOcc : TransformOcc, IOccurrence<IHasVisibility>, IOccurrence, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IOccurrence>, IDimensionRepresentationOcc, IDimensionRepresentation, IHasLayer, IHasVisibility, IHasMoniker<IDimensionRepresentation>, IHasName, IOccurrence<IDimensionRepresentation>, ITransformOcc
	{
		/// <summary>
		/// Explicit implementations hand back the same objects as the typed Original and Master
		/// properties below.
		/// </summary>
		IHasVisibility IOccurrence<IHasVisibility>.Original
		{
			get
			{
				return Original;
			}
		}
		IHasVisibility IOccurrence<IHasVisibility>.Master
		{
			get
			{
				return Master;
			}
		}
		/// <summary>The layer of the feature</summary>
		public ILayer Layer
		{
			// Layer, lock, line style, line weight and name all read and write the master. A
			// change made through one placed copy is therefore seen by every copy of the same
			// dimension.
			get
			{
				return ((IHasLayer)Master).Layer;
			}
			set
			{
				((IHasLayer)Master).Layer = value;
			}
		}
		/// <summary>Whether or not the feature layer is read-only (short-hand to reduce nested conditionals when scripting)</summary>
		public bool IsLayerReadOnly => ((IHasLayer)Master).IsLayerReadOnly;
		/// <summary>Whether or not the feature is locked</summary>
		public bool IsLocked
		{
			get
			{
				return ((IHasLayer)Master).IsLocked;
			}
			set
			{
				((IHasLayer)Master).IsLocked = value;
			}
		}
		/// <summary>The line style of the feature</summary>
		public ILineStyle LineStyle
		{
			get
			{
				return ((IHasLayer)Master).LineStyle;
			}
			set
			{
				((IHasLayer)Master).LineStyle = value;
			}
		}
		/// <summary>The line weight of the feature</summary>
		public LineWeight LineWeight
		{
			get
			{
				return ((IHasLayer)Master).LineWeight;
			}
			set
			{
				((IHasLayer)Master).LineWeight = value;
			}
		}
		public DimensionRepresentationOcc(ITransformInstance instance, IDimensionRepresentation original) : base(instance, original)
		{
		}

		/// <summary>
		/// DimensionTolerance is a struct, so the getter returns a copy. Assign a whole new
		/// tolerance here; changing a field of the returned value never reaches the master.
		/// </summary>
		public DimensionTolerance Tolerance
		{
			get => Master.Tolerance;
			set => Master.Tolerance = value;
		}
		/// <summary>Additional geometries associated with this dimension representation</summary>
		public IEnumerable<IDerivedGeometry> DerivedGeometries
		{
			get => Master.DerivedGeometries;
			set => Master.DerivedGeometries = value;
		}
		public bool IsBasic => Master.IsBasic;
		public AxisId AxisId => Master.AxisId;
		public bool IsAngular => Master.IsAngular;

		public bool IsValid => Master.IsValid;
		/// <summary>Returns the nominal face instance associated with this dimension representation (diameters, distances...). Returns false if this dimension has no associated nominal face</summary>
		public bool TryGetNominalFace(out INominalFace nominalFace)
		{
			// The original's face is mapped to its occurrence under this instance, so callers get
			// the face as placed in the assembly, not the original's. The result is true only when
			// that mapped face is non-null.
			if (Original.TryGetNominalFace(out nominalFace))
				nominalFace = (INominalFace)(GetOccurrence<INominalFace>(nominalFace));
			return nominalFace != null;
		}
		/// <summary>Returns the second nominal face instance associated with a nominal feature. Returns false if there is no associated nominal face</summary>
		public bool TryGetSecondNominalFace(out INominalFace nominalFace)
		{
			if (Original.TryGetSecondNominalFace(out nominalFace))
				nominalFace = (INominalFace)(GetOccurrence<INominalFace>(nominalFace));
			return nominalFace != null;
		}
		/// <summary>Returns the datum target instance associated with a GD&amp;T dimension. Returns false if there is no associated datum target</summary>
		public bool TryGetDatumTarget(out IDatumTarget datumTarget)
		{
			// Same mapping as the nominal face lookups, applied to the datum target.
			if (Original.TryGetDatumTarget(out datumTarget))
				datumTarget = (IDatumTarget)(GetOccurrence<IDatumTarget>(datumTarget));
			return datumTarget != null;
		}
		public bool IsPatternStepX => Master.IsPatternStepX;
		public bool IsPatternStepY => Master.IsPatternStepY;
		public bool IsPatternStepAngle => Master.IsPatternStepAngle;
		public bool IsCompositeFeatureRadius => Master.IsCompositeFeatureRadius;
		public bool IsCompositeFeatureWidth => Master.IsCompositeFeatureWidth;
		public bool IsDistanceToAxis => Master.IsDistanceToAxis;
		public bool IsDatumAxisTargetsSetsStepAngle => Master.IsDatumAxisTargetsSetsStepAngle;
		/// <summary>The numeric value of the dimension. For dimensions without a value, this property will return null</summary>
		public double? Value => Master.Value;
		/// <summary>Whether or not the dimension value should be rigid and immune to design changes. A null value indicates that the value is not locked. If the dimension value is locked, this property will return that value. Refer to SetDimensionValue in IPart to set the dimension value</summary>

		public double? LockedValue
		{
			get => Master.LockedValue;
			set => Master.LockedValue = value;
		}
		public IDimensionRepresentation Original
		{
			get
			{
				// The base class stores the original under a general type. The constructor only
				// accepts an IDimensionRepresentation, so this cast holds.
				return (IDimensionRepresentation)(object)base.Original;
			}
		}
		public IDimensionRepresentation Master
		{
			get
			{
				return (IDimensionRepresentation)(object)base.Master;
			}
		}
		public IMoniker<IDimensionRepresentation> GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IDimensionRepresentation>(sourceContext);
		}

		public IMoniker<IDimensionRepresentation> Moniker
		{
			get
			{
				return this.GetMoniker<IDimensionRepresentation>(base.Context);
			}
		}
		public IDimensionRepresentationDef Definition
		{
			get
			{
				return (IDimensionRepresentationDef)(object)base.Definition;
			}
		}
		public new IFeature Parent
		{
			get
			{
				return (IFeature)(object)base.Parent;
			}
			set
			{
				// An occurrence's parent follows from its instance and cannot be reassigned.
				throw Occurrence.ErrorNotSupported;
			}
		}
		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			// Passing this as the original lets nested instances chain occurrences, each mapping
			// through its own instance.
			return new DimensionRepresentationOcc((ITransformInstance)(object)instance, this);
		}

		public string Name { get => ((IHasName)Master).Name; set => ((IHasName)Master).Name = value; }
	}
}
