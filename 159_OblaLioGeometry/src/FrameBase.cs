using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace OblaLio.Geometry
{
	using Xml.Serialization;

	/// <summary>
	/// Abstract base class for classes that keep track of an origin and orthogonal axes.
	/// </summary>
	[Serializable]
	public abstract class FrameBase : Base, IHasFrame
	{
		private readonly Point3D origin;
		private readonly Direction dirX;
		private readonly Direction dirY;

		/// <summary>
		/// Compares this object to otherGeom.
		/// </summary>
		/// <param name="otherGeom">Object to compare to.</param>
		/// <returns>DifferentType, DifferentForm, SameForm, AppliedRadiusChange, AppliedCenterChange, AppliedSenseChange, or Equal</returns>
		public abstract GeometryComparison CompareTo(IGeometry otherGeom);

		/// <summary>
		/// Compares this object to otherGeom.
		/// </summary>
		/// <param name="otherGeom">Object to compare to.</param>
		/// <returns>DifferentType, DifferentForm, SameForm, AppliedRadiusChange, AppliedCenterChange, AppliedSenseChange, or Equal</returns>
		public abstract GeometryComparison CompareGeometry( IHasGeometry otherGeom );

		/// <summary>
		/// Default constructor.
		/// </summary>
		protected FrameBase()
		{
			// The default constructor leaves dirX and dirY at their default values.
			this.origin = Point3D.Origin;
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="frame">Frame to copy.</param>
		public FrameBase(IHasFrame frame)
		{
			this.origin = frame.Origin;
			this.dirX = frame.DirX;
			this.dirY = frame.DirY;
		}

		/// <summary>
		/// Creates a new object.
		/// </summary>
		/// <param name="origin">Origin to use.</param>
		/// <param name="dirZ">Direction to align z axis to.</param>
		public FrameBase(Point3D origin, Direction dirZ)
		{
            this.origin = origin;
			// Only Z is given, so X is taken as any perpendicular to it and Y as Z × X, which
			// gives a right-handed frame.
			dirX = dirZ.ArbitraryPerpendicular;
			dirY = Direction.Cross(dirZ, dirX);
		}

		/// <summary>
		/// Creates a new object.
		/// </summary>
		/// <param name="origin">New origin.</param>
		/// <param name="dirX">Direction to align X axis to.</param>
		/// <param name="dirY">Direction to align Y axis to.</param>
		public FrameBase(Point3D origin, Direction dirX, Direction dirY)
		{
			// dirX and dirY are stored as given, without checking that they are perpendicular.
			this.origin = origin;
			this.dirX = dirX;
			this.dirY = dirY;
		}

		/// <summary>
		/// Gets this as a local coordinate frame.
		/// </summary>
		public IFrame Frame => new Frame(origin, dirX, dirY);

		/// <summary>
		/// Gets the x axis direction of the frame.
		/// </summary>
		public Direction DirX => dirX;

		/// <summary>
		/// Gets the y axis direction of the frame.
		/// </summary>
		public Direction DirY => dirY;

		/// <summary>
		/// Gets the z axis direction of the frame.
		/// </summary>
		public Direction DirZ => Direction.Cross(dirX, dirY);

		/// <summary>
		/// Gets the origin of the frame.
		/// </summary>
		public Point3D Origin => origin;

		/// <summary>
		/// Compares two frames.
		/// </summary>
		/// <param name="thisFrame">Frame to compare to.</param>
		/// <param name="other">Other frame to compare.</param>
		/// <returns>The comparison result between the two frames.</returns>
		public static GeometryComparison CompareFrames(IHasFrame thisFrame, IHasFrame other)
		{
			// This is a reference check, so the same instance compares Equal before the null test.
			if (thisFrame == other)
				return GeometryComparison.Equal;

			if (other == null)
				return GeometryComparison.DifferentType;

			Direction dirZ = thisFrame.DirZ;
			Point3D originToCompare = thisFrame.Origin;
			// The Z axes must be parallel and the origins must differ only within the plane
			// perpendicular to Z; otherwise the frames lie in different planes.
			if (!dirZ.IsParallelTo(other.DirZ) || !Accuracy.EqualLengths(Vector.Dot(dirZ, ( originToCompare - other.Origin )), 0))
				return GeometryComparison.DifferentForm;

			Direction dirX = thisFrame.DirX;
			// Parallel but unequal Z axes point in opposite directions, which is reported as
			// OppositeForm.
			if (dirZ == other.DirZ)
			{
				// Equal requires matching X axes and origins as well; matching only the plane and
				// its orientation gives SameForm.
				if ((dirX == other.DirX) && (originToCompare == other.Origin))
					return GeometryComparison.Equal;
				else
					return GeometryComparison.SameForm;
			}
			else
				return GeometryComparison.OppositeForm;
		}

		#region Overrides

		/// <summary>
		/// Returns a string representing the frame. Helpful for debugging.
		/// </summary>
		[SuppressMessage("SC.Performance",
			"AV1785:Implicit use of ToString() in string concatenation. Consider explicit call to ToString().")]
		public override string ToString()
		{
			return "origin = " + origin + ", dirX = " + dirX +
			       ", dirY = " + dirY + ", dirZ = " + DirZ;
		}

		#endregion
	}
}
