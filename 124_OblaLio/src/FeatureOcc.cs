/*
 * Presents a feature as it appears inside a transform instance, without keeping any state of its
 * own. Scalar reads, and the settable properties other than Parent, pass straight through to
 * Master. Axis and geometry are copied from Master through TransformFromMaster. Related objects
 * such as nominal faces, patterns, datum features, control frames and datum reference frames are
 * read from Original and mapped to their counterparts in this instance with GetOccurrence or
 * GetOccurrences. Coordinate queries do the reverse, mapping face and datum target arguments back
 * to their masters before asking Master.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
	public class FeatureOcc : TransformOcc, IFeatureOcc, IFeature, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IFeature>, IHasName, IHasLayer, IHasVisibility, IOccurrence<IFeature>, IOccurrence, IHasMoniker<IOccurrence>, ITransformOcc, IOccurrence<IHasVisibility>
	{
		/// <summary>
		/// Both arguments go to the base class, which supplies Original, Master, Context and the
		/// transform used below.
		/// </summary>
		public FeatureOcc(ITransformInstance instance, IFeature original) : base(instance, original)
		{
		}

		public IEnumerable<INominalFace> NominalFaces
		{
			get
			{
				// Original's faces are copied into a new list, which is then mapped to this
				// instance's occurrences; the count below is read from Master without mapping
				// anything.
				return this.GetOccurrences<INominalFace>(new List<INominalFace>(this.Original.NominalFaces));
			}
		}

		public int NominalFacesCount
		{
			get
			{
				return this.Master.NominalFacesCount;
			}
		}

		public bool TryGetAxis(out ILine axis)
		{
			// Master's axis is in master space, so a transformed copy is made for this placement;
			// the result is true only when the final axis is non-null.
			if (this.Master.TryGetAxis(out axis))
			{
				axis = axis.CreateTransformedCopy(this.TransformFromMaster);
			}
			return axis != null;
		}

		public bool TryGetGeometry(out IGeometry geometry)
		{
			if (this.Master.TryGetGeometry(out geometry))
			{
				geometry = geometry.CreateTransformedCopy(this.TransformFromMaster);
			}
			return geometry != null;
		}

		public IEnumerable<IGeometry> Geometries
		{
			get
			{
				IGeometry iGeometry;
				// Yields either nothing or the single transformed geometry from TryGetGeometry.
				if (this.TryGetGeometry(out iGeometry))
				{
					yield return iGeometry;
				}
				yield break;
			}
		}

		public bool TryGetPattern(out IPattern pattern)
		{
			// Cleared first so the out value is null whenever Original has no pattern; true
			// requires both a pattern and a non-null occurrence for it.
			pattern = null;
			IPattern original;
			bool result;
			if (!this.Original.TryGetPattern(out original))
			{
				result = false;
			}
			else
			{
				pattern = base.GetOccurrence<IPattern>(original);
				result = (pattern != null);
			}
			return result;
		}

		public bool IsValid
		{
			get
			{
				return this.Master.IsValid;
			}
		}

		public bool HasAngularityTolerance
		{
			get
			{
				return this.Master.HasAngularityTolerance;
			}
		}

		public bool TryGetDimensionRepresentation(out IDimensionRepresentation dimensionRepresentation)
		{
			// The representation comes from Master as is, with no transform or occurrence mapping.
			return this.Master.TryGetDimensionRepresentation(out dimensionRepresentation);
		}

		public IEnumerable<IDimensionRepresentation> DimensionRepresentations
		{
			get
			{
				foreach (IDimensionRepresentation representation in this.Master.DimensionRepresentations)
				{
					yield return representation;
				}
				yield break;
			}
		}

		public ICollection<INominalFace> VisualResponse
		{
			get
			{
				return this.GetOccurrences<INominalFace>(this.Original.VisualResponse);
			}
		}

		public bool TryGetDatumFeature(out IDatumFeature datumFeature)
		{
			// The return value reflects only Original's lookup and is not rechecked after mapping
			// to the occurrence.
			bool result = this.Original.TryGetDatumFeature(out datumFeature);
			if (result)
			{
				datumFeature = base.GetOccurrence<IDatumFeature>(datumFeature);
			}
			return result;
		}

		public IEnumerable<IFeatureControlFrame> FeatureControlFrames
		{
			get
			{
				foreach (IFeatureControlFrame original in this.Original.FeatureControlFrames)
				{
					// Each frame is mapped lazily as the caller enumerates.
					yield return base.GetOccurrence<IFeatureControlFrame>(original);
				}
				yield break;
			}
		}

		public bool TryGetX(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
		{
			// Arguments may be occurrences, so they are turned back into master objects that
			// Master can resolve; the value returned is Master's, not passed through
			// TransformFromMaster.
			return this.Master.TryGetX(out value, Occurrence.GetMaster<INominalFace>(face), Occurrence.GetMaster<IDatumTarget>(datumTarget));
		}

		public bool TryGetY(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
		{
			return this.Master.TryGetY(out value, Occurrence.GetMaster<INominalFace>(face), Occurrence.GetMaster<IDatumTarget>(datumTarget));
		}

		public bool TryGetZ(out double value, INominalFace face = null, IDatumTarget datumTarget = null)
		{
			return this.Master.TryGetZ(out value, Occurrence.GetMaster<INominalFace>(face), Occurrence.GetMaster<IDatumTarget>(datumTarget));
		}

		public bool TryGetU(out double value, out AxisId axisId, INominalFace face = null, IDatumTarget datumTarget = null)
		{
			// As with X, Y and Z, but the axis id also comes from Master unchanged.
			return this.Master.TryGetU(out value, out axisId, Occurrence.GetMaster<INominalFace>(face), Occurrence.GetMaster<IDatumTarget>(datumTarget));
		}

		public bool TryGetV(out double value, out AxisId axisId, INominalFace face = null, IDatumTarget datumTarget = null)
		{
			return this.Master.TryGetV(out value, out axisId, Occurrence.GetMaster<INominalFace>(face), Occurrence.GetMaster<IDatumTarget>(datumTarget));
		}

		public bool TryGetW(out double value, out AxisId axisId, INominalFace face = null, IDatumTarget datumTarget = null)
		{
			return this.Master.TryGetW(out value, out axisId, Occurrence.GetMaster<INominalFace>(face), Occurrence.GetMaster<IDatumTarget>(datumTarget));
		}

		public IEnumerable<IDatumReferenceFrame> DatumReferenceFrames
		{
			get
			{
				// Only frames implementing IDatumReferenceFrameEval are kept, because the mapping
				// works on that type; other frames are dropped from the result.
				List<IDatumReferenceFrameEval> list = new List<IDatumReferenceFrameEval>();
				foreach (IDatumReferenceFrame iDatumReferenceFrame in this.Original.DatumReferenceFrames)
				{
					IDatumReferenceFrameEval iDatumReferenceFrameEval = iDatumReferenceFrame as IDatumReferenceFrameEval;
					if (iDatumReferenceFrameEval != null)
					{
						list.Add(iDatumReferenceFrameEval);
					}
				}
				return this.GetOccurrences<IDatumReferenceFrameEval>(list);
			}
		}

		public IDatumReferenceFrame BestDatumReferenceFrame
		{
			get
			{
				IDatumReferenceFrame bestDatumReferenceFrame = this.Original.BestDatumReferenceFrame;
				// The empty frame is returned unmapped; any other frame is cast with as, so one
				// not implementing IDatumReferenceFrameEval reaches GetOccurrence as null.
				if (bestDatumReferenceFrame is EmptyDatumReferenceFrame)
				{
					return bestDatumReferenceFrame;
				}
				return base.GetOccurrence<IDatumReferenceFrameEval>(bestDatumReferenceFrame as IDatumReferenceFrameEval);
			}
		}

		public bool Locked
		{
			get
			{
				return this.Master.Locked;
			}
			set
			{
				this.Master.Locked = value;
			}
		}

		public string Name
		{
			get
			{
				return ((IHasName)this.Master).Name;
			}
			set
			{
				((IHasName)this.Master).Name = value;
			}
		}

		/// <summary>
		/// Narrows the base value to IFeature with a hard cast, which throws if the base holds
		/// something else; Master below works the same way.
		/// </summary>
		public new IFeature Original
		{
			get
			{
				return (IFeature)base.Original;
			}
		}

		public new IFeature Master
		{
			get
			{
				return (IFeature)base.Master;
			}
		}

		/// <summary>
		/// Builds the moniker relative to the given context, whereas Moniker uses this occurrence's
		/// own Context.
		/// </summary>
		public IMoniker<IFeature> GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<IFeature>(sourceContext);
		}

		public IMoniker<IFeature> Moniker
		{
			get
			{
				return this.GetMoniker<IFeature>(base.Context);
			}
		}

		public new IFeatureDef Definition
		{
			get
			{
				return (IFeatureDef)base.Definition;
			}
		}

		public new IPart Parent
		{
			get
			{
				return (IPart)base.Parent;
			}
			set
			{
				// The parent comes from the instance placement, so assigning it is rejected.
				throw Occurrence.ErrorNotSupported;
			}
		}

		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			// The new occurrence takes this one as its original, so occurrences can nest one
			// placement inside another.
			return new FeatureOcc((ITransformInstance)instance, this);
		}

		IHasVisibility IOccurrence<IHasVisibility>.Original
		{
			// Explicit implementations send the visibility interface to the typed Original and
			// Master above.
			get
			{
				return this.Original;
			}
		}

		IHasVisibility IOccurrence<IHasVisibility>.Master
		{
			get
			{
				return this.Master;
			}
		}

		public ILayer Layer
		{
			get
			{
				// Layer members cast Master to IHasLayer, so writes change the master object
				// itself rather than this occurrence.
				return ((IHasLayer)this.Master).Layer;
			}
			set
			{
				((IHasLayer)this.Master).Layer = value;
			}
		}

		public bool IsLayerReadOnly
		{
			get
			{
				return ((IHasLayer)this.Master).IsLayerReadOnly;
			}
		}

		public bool IsLocked
		{
			get
			{
				return ((IHasLayer)this.Master).IsLocked;
			}
			set
			{
				((IHasLayer)this.Master).IsLocked = value;
			}
		}

		public ILineStyle LineStyle
		{
			get
			{
				return ((IHasLayer)this.Master).LineStyle;
			}
			set
			{
				((IHasLayer)this.Master).LineStyle = value;
			}
		}

		public LineWeight LineWeight
		{
			get
			{
				return ((IHasLayer)this.Master).LineWeight;
			}
			set
			{
				((IHasLayer)this.Master).LineWeight = value;
			}
		}

	}
}
