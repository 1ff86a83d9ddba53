/*
 * Represents a coordinate-system axis as it appears through a transform instance, so one axis can
 * be reused in several placements. Axis data, label and geometry tests are read from Master. The
 * line and geometry handed back are copies moved by TransformFromMaster. The explicit Axis, Origin
 * and Direction members return Master's values as they are, with no transform applied. The parent
 * is fixed: assigning one throws.
 */
using OblaLio.Geometry;

namespace OblaLio
{
	public class CoordinateSystemAxisOcc : TransformOcc, ICoordinateSystemAxisOcc
	{
		public CoordinateSystemAxisOcc(ITransformInstance instance, ICoordinateSystemAxis original) : base(instance, original) { }

		/// <summary>
		/// Original and Master keep the base values and only narrow the type to
		/// ICoordinateSystemAxis; the cast throws if base holds another kind of object.
		/// </summary>
		public new ICoordinateSystemAxis Original { get { return (ICoordinateSystemAxis)base.Original; } }

		public new ICoordinateSystemAxis Master { get { return (ICoordinateSystemAxis)base.Master; } }

		public IMoniker<ICoordinateSystemAxis> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<ICoordinateSystemAxis>(sourceContext);
		}

		public new IMoniker<ICoordinateSystemAxis> Moniker { get { return GetMoniker<ICoordinateSystemAxis>(Context); } }

		public new ICoordinateSystemAxisDef Definition { get { return (ICoordinateSystemAxisDef)base.Definition; } }

		public new ICoordinateSystem Parent
		{
			get { return (ICoordinateSystem)base.Parent; }
			// An occurrence takes its parent from its own position, so assigning one throws
			// ErrorNotSupported rather than re-parenting.
			set { throw Occurrence.ErrorNotSupported; }
		}

		IGeometric IGeometricOcc.Original { get { return Original; } }

		IGeometric IGeometricOcc.Master { get { return Master; } }

		IGeometric IOccurrence<IGeometric>.Original { get { return Original; } }

		IGeometric IOccurrence<IGeometric>.Master { get { return Master; } }

		/// <summary>
		/// Builds an occurrence of this occurrence, with this as its original, so placements can
		/// nest through several instances.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new CoordinateSystemAxisOcc((ITransformInstance)instance, this);
		}

		/// <summary>
		/// These three pass Master's values straight through and are not moved by
		/// TransformFromMaster, unlike Line and TryGetGeometry.
		/// </summary>
		OblaLio.Geometry.ILine OblaLio.Geometry.IHasAxis.Axis { get { return ((OblaLio.Geometry.IHasAxis)Master).Axis; } }
		OblaLio.Geometry.Point3D OblaLio.Geometry.IHasOrigin.Origin { get { return ((OblaLio.Geometry.IHasOrigin)Master).Origin; } }
		OblaLio.Geometry.Direction OblaLio.Geometry.IHasDirection.Direction { get { return ((OblaLio.Geometry.IHasDirection)Master).Direction; } }

		public AxisId AxisId { get { return Master.AxisId; } }

		/// <summary>
		/// The setter writes to Master, so a label changed here is seen by anything else that reads
		/// Master's label.
		/// </summary>
		public string Label { get { return Master.Label; } set { Master.Label = value; } }

		public ICoordinateSystem CoordinateSystem { get { return Parent; } }

		/// <summary>
		/// Returns null when Master has no line; otherwise returns Master's line copied through
		/// TransformFromMaster.
		/// </summary>
		public OblaLio.Geometry.ILine Line { get { OblaLio.Geometry.ILine line = Master.Line; if (line != null) return line.CreateTransformedCopy(TransformFromMaster); return null; } }

		IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker { get { return GetMoniker<IGeometric>(Context); } }

		IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IGeometric>(sourceContext);
		}

		IMoniker<IGeometric> IGeometric.Moniker { get { return GetMoniker<IGeometric>(Context); } }

		IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IGeometric>(sourceContext);
		}

		public bool IsReversed { get { return false; } }

		/// <summary>
		/// Returns false if Master has no geometry, or if the transformed copy comes back null.
		/// </summary>
		public bool TryGetGeometry(out OblaLio.Geometry.IGeometry geometry)
		{
			if (((IGeometric)Master).TryGetGeometry(out geometry))
			{
				geometry = geometry.CreateTransformedCopy(TransformFromMaster);
				return geometry != null;
			}
			return false;
		}

		/// <summary>
		/// Only Line is ever offered, so any TGeometry the line cannot be cast to gives null.
		/// </summary>
		public TGeometry GetGeometry<TGeometry>() where TGeometry : class, OblaLio.Geometry.IGeometry
		{
			return Line as TGeometry;
		}

		/// <summary>
		/// Asks Master and not the transformed copy.
		/// </summary>
		public bool IsGeometry<TGeometry>() where TGeometry : class, OblaLio.Geometry.IGeometry
		{
			return ((IGeometric)Master).IsGeometry<TGeometry>();
		}
	}
}
