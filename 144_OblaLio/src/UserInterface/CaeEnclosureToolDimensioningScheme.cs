using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UserInterface;
using OblaLio.Nominal;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// A dimension scheme that displays the state of an enclosure tool, using dimensions
	/// for the cushions and radii of the enclosure.
	/// </summary>
	internal class CaeEnclosureToolDimensioningScheme : DimensioningScheme
	{
		/// <summary>
		/// Constructs a new instance of this class, from the given parameters.
		/// </summary>
		/// <param name="rootObject">The root user interface object owning this set
		/// of dimensions.</param>
		public CaeEnclosureToolDimensioningScheme(RootUIObject rootObject)
            : base(rootObject)
        { }

		/// <summary>
		/// Resets the state of this dimension scheme.
		/// </summary>
		public void Reset()
		{
			// Clears every dimension and creates nothing new in its place.
			RemoveAllDimensions();
		}

		/// <summary>
		/// Updates the state of this dimension scheme, clearing and recreating all relevant
		/// state.
		/// </summary>
		/// <param name="nomBodies">Nominal bodies to calculate internal maximal distances
		/// from a cushion, relevant if the cushion is a user-specified default cushion that
		/// doesn't immediately result in free space.</param>
		/// <param name="enclosure">The enclosure that is either being edited or created.</param>
		/// <param name="body">The solid body that would be created if the user finished the
		/// interaction as it currently appears.</param>
		/// <param name="showSymmetricDimensions">True to show symmetric dimensions along the axis
		/// of the enclosure; false to display the dimension to distinguish the positive and negative
		/// cushions along the axis of the enclosure.</param>
		/// <returns>Always true.</returns>
		public bool Update(ICollection<INominalBody> nomBodies, IEnclosure enclosure, ISolidBody body, bool showSymmetricDimensions)
		{
			// Dimensions are rebuilt from scratch each time, so an enclosure of another type
			// leaves no stale dimensions behind.
			RemoveAllDimensions();

			BoxEnclosure boxEnclosure = enclosure as BoxEnclosure;
			if (boxEnclosure != null)
			{
				// In symmetric mode only one end per axis is shown, which is positive X, negative
				// Y and positive Z, and the opposite end is hidden.
				if (!showSymmetricDimensions)
				{
					AddBoxEnclosureAxisDimension(boxEnclosure, nomBodies,
						boxEnclosure.GetNormalLine(BoxEnclosureCushion.Axis.X, BoxEnclosureCushion.End.Negative),
						BoxEnclosureCushion.Axis.X, BoxEnclosureCushion.End.Negative);
				}
				AddBoxEnclosureAxisDimension(boxEnclosure, nomBodies,
					boxEnclosure.GetNormalLine(BoxEnclosureCushion.Axis.X, BoxEnclosureCushion.End.Positive),
					BoxEnclosureCushion.Axis.X, BoxEnclosureCushion.End.Positive);

				if (!showSymmetricDimensions)
				{
					AddBoxEnclosureAxisDimension(boxEnclosure, nomBodies,
						boxEnclosure.GetNormalLine(BoxEnclosureCushion.Axis.Y, BoxEnclosureCushion.End.Positive),
						BoxEnclosureCushion.Axis.Y, BoxEnclosureCushion.End.Positive);
				}
				AddBoxEnclosureAxisDimension(boxEnclosure, nomBodies,
					boxEnclosure.GetNormalLine(BoxEnclosureCushion.Axis.Y, BoxEnclosureCushion.End.Negative),
					BoxEnclosureCushion.Axis.Y, BoxEnclosureCushion.End.Negative);

				if (!showSymmetricDimensions)
				{
					AddBoxEnclosureAxisDimension(boxEnclosure, nomBodies,
						boxEnclosure.GetNormalLine(BoxEnclosureCushion.Axis.Z, BoxEnclosureCushion.End.Negative),
						BoxEnclosureCushion.Axis.Z, BoxEnclosureCushion.End.Negative);
				}
				AddBoxEnclosureAxisDimension(boxEnclosure, nomBodies,
					boxEnclosure.GetNormalLine(BoxEnclosureCushion.Axis.Z, BoxEnclosureCushion.End.Positive),
					BoxEnclosureCushion.Axis.Z, BoxEnclosureCushion.End.Positive);
			}

			CylinderEnclosure cylinderEnclosure = enclosure as CylinderEnclosure;
			if (cylinderEnclosure != null)
			{
				if (!showSymmetricDimensions)
				{
					// The cylinder axis is reported as the Z axis so its dimensions share the box
					// cushion axis and end identifiers.
					AddEnclosureAxisDimension(nomBodies,
						cylinderEnclosure.GetAxisNormalLine(CylinderEnclosure.End.Negative),
						BoxEnclosureCushion.Axis.Z, BoxEnclosureCushion.End.Negative);
				}
				AddEnclosureAxisDimension(nomBodies,
					cylinderEnclosure.GetAxisNormalLine(CylinderEnclosure.End.Positive),
					BoxEnclosureCushion.Axis.Z, BoxEnclosureCushion.End.Positive);
				// An enclosure that is not a box, cylinder or sphere gets no dimensions.
				AddEnclosureCylinderRadiusDimension(cylinderEnclosure);
			}

			SphereEnclosure sphereEnclosure = enclosure as SphereEnclosure;
			if (sphereEnclosure != null)
			{
				AddEnclosureSphereRadiusDimension(sphereEnclosure);
			}

			return true;
		}

		private void AddBoxEnclosureAxisDimension(BoxEnclosure boxEnclosure, ICollection<INominalBody> nomBodies,
			ILine normalLine, BoxEnclosureCushion.Axis axis, BoxEnclosureCushion.End end)
		{
			// The reversed normal points back into the box, so its first hit with the box gives
			// the face the cushion is measured from.
			ILine distanceLine = normalLine.Reverse;
			// The line is moved into the box's local frame because the box test is done in that
			// frame while the parameters stay valid on the world line.
			ILine localLine = distanceLine.CreateTransformedCopy(boxEnclosure.TransformToWorld.Inverse);
			double minParam, maxParam;
			if (boxEnclosure.Box.Intersect(localLine, out minParam, out maxParam))
			{
				UIDimension dimension = new AxisDimension(rootObject,
					new ShortestDistanceUIDimensionGeometry(normalLine.Origin),
					axis, end);
				dimension.TargetPoint = distanceLine.Evaluate(minParam).Point;
				dimension.IsInformational = false;
				dimension.DrawRuler = false;
				AddDimension(dimension);
			}
			else
			{
				// When the line misses the box, the dimension is measured to the nearest extreme
				// point of the bodies instead.
				AddEnclosureAxisDimension(nomBodies, normalLine, axis, end);
			}
		}

		private void AddEnclosureAxisDimension(ICollection<INominalBody> nomBodies,
			ILine normalLine, BoxEnclosureCushion.Axis axis, BoxEnclosureCushion.End end)
		{
			// This is the parameter of the line origin, usually 0, and body points are ranked by
			// their parameter distance from it.
			double normalParam = normalLine.ProjectPoint(normalLine.Origin).Param;
			
			double minParam = 0;
			Point3D? minPoint = null;
			foreach (INominalBody body in nomBodies)
			{
				Point3D point;
				if (body.TryGetExtremePoint(normalLine.Direction, Direction.Zero, Direction.Zero, out point))
				{
					ICurveEvaluation eval = normalLine.ProjectPoint(point);
					// The first extreme point found is kept, and a later one replaces it only if
					// it is strictly closer to the origin, so ties keep the earlier body.
					if (!minPoint.HasValue)
					{
						minPoint = eval.Point;
						minParam = eval.Param;
					}
					else if (Math.Abs(eval.Param - normalParam) < Math.Abs(minParam - normalParam))
					{
						minPoint = eval.Point;
						minParam = eval.Param;
					}
				}
			}

			// If no body gives an extreme point, for example when nomBodies is empty, no dimension
			// is added.
			if (minPoint.HasValue)
			{
				UIDimension dimension = new AxisDimension(rootObject,
					new ShortestDistanceUIDimensionGeometry(normalLine.Origin),
					axis, end);
				dimension.TargetPoint = minPoint.Value;
				dimension.IsInformational = false;
				dimension.DrawRuler = false;
				AddDimension(dimension);
			}
		}

		private void AddEnclosureCylinderRadiusDimension(CylinderEnclosure cylinderEnclosure)
		{
			Point3D origin = cylinderEnclosure.Axis.MidPoint;
			Direction direction
				= cylinderEnclosure.Axis.GetCurve<ILine>().Direction.ArbitraryPerpendicular;
			// The dimension runs from the tight radius to the enclosure radius, so it shows the
			// cushion. For example, a tight radius of 10 and a radius of 15 give 5.
			Point3D source = origin + direction * cylinderEnclosure.TightRadius;
			Point3D target = origin + direction * cylinderEnclosure.Radius;
			UIDimension dimension = new RadiusDimension(rootObject,
				new ShortestDistanceUIDimensionGeometry(source));
			dimension.TargetPoint = target;
			dimension.IsInformational = false;
			dimension.DrawRuler = false;
			AddDimension(dimension);
		}

		private void AddEnclosureSphereRadiusDimension(SphereEnclosure sphereEnclosure)
		{
			Point3D origin = sphereEnclosure.Origin;
			// A fixed X direction is enough because a sphere has the same radius in every
			// direction.
			Direction direction = Direction.DirX;
			Point3D source = origin + direction * sphereEnclosure.TightRadius;
			Point3D target = origin + direction * sphereEnclosure.Radius;
			UIDimension dimension = new RadiusDimension(rootObject,
				new ShortestDistanceUIDimensionGeometry(source));
			dimension.TargetPoint = target;
			dimension.IsInformational = false;
			dimension.DrawRuler = false;
			AddDimension(dimension);
		}

		/// <summary>
		/// Called when the value of dimension in this dimension scheme has changed.
		/// </summary>
		public EventHandler<ValueChangedEventArgs<double>> ValueChanged;

		protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
		{
			if (ValueChanged != null)
			{
				ValueChanged(sender, e);
			}
		}

		protected override void AddDimension(UIDimension dimension)
		{
			base.AddDimension(dimension);

			// Each added dimension takes focus, so after Update the last one added has focus: the
			// +Z axis for a box or cylinder, or the radius when one is present.
			rootObject.SetFocus(dimension.DimensionText);
		}

		/// <summary>
		/// A dimension within this dimension scheme. These dimensions are not
		/// considered persistent user interface elements within Customization API
		/// terms, since they only exist in the context of this dimension scheme.
		/// </summary>
		public class Dimension : UIDimension
		{
			/// <summary>
			///  Constructs a new instance of this class. Creates a dimension with the given
			/// parent, and the given feature and target geometry.
			/// </summary>
			/// <param name="parent">Dimension's parent object</param>
			/// <param name="dimensionGeometry">Geometry of distance being dimensioned</param>
			public Dimension(UIObject parent, IUIDimensionGeometry dimensionGeometry)
				: base(parent, true, dimensionGeometry, true)
			{
			}

			/// <summary>
			/// If true, allow this dimension to be moved onto new geometry.
			/// </summary>
			public override bool AllowReanchoring
			{
				get
				{
					// Dimensions stay attached to their enclosure geometry and cannot be
					// reanchored.
					return false;
				}
			}
		}

		/// <summary>
		/// An axis dimension that corresponds a along one of the cardinal
		/// axes, to distinguish one of the sides of an enclosure.
		/// </summary>
		public class AxisDimension : Dimension
		{
			private readonly BoxEnclosureCushion.Axis axis;
			private readonly BoxEnclosureCushion.End end;
			
			/// <summary>
			///  Constructs a new instance of this class. Creates a dimension with the given
			/// parent, and the given feature and target geometry.
			/// </summary>
			/// <param name="parent">Dimension's parent object</param>
			/// <param name="dimensionGeometry">Geometry of distance being dimensioned</param>
			/// <param name="axis">The axis along which the dimension is oriented.</param>
			/// <param name="end">The end that the dimension corresponds to.</param>
			public AxisDimension(UIObject parent, IUIDimensionGeometry dimensionGeometry,
				BoxEnclosureCushion.Axis axis, BoxEnclosureCushion.End end)
				: base(parent, dimensionGeometry)
			{
				this.axis = axis;
				this.end = end;
			}

			/// <summary>
			/// The axis along which the dimension is oriented.
			/// </summary>
			public BoxEnclosureCushion.Axis Axis
			{
				get { return axis; }
			}

			/// <summary>
			/// The end that the dimension corresponds to.
			/// </summary>
			public BoxEnclosureCushion.End End
			{
				get { return end; }
			}
		}

		/// <summary>
		/// A dimension that corresponds to a radius.
		/// </summary>
		public class RadiusDimension : Dimension
		{
			/// <summary>
			///  Constructs a new instance of this class. Creates a dimension with the given
			/// parent, and the given feature and target geometry.
			/// </summary>
			/// <param name="parent">Dimension's parent object</param>
			/// <param name="dimensionGeometry">Geometry of distance being dimensioned</param>
			public RadiusDimension(UIObject parent, IUIDimensionGeometry dimensionGeometry)
				: base(parent, dimensionGeometry)
			{
			}
		}
	}
}
