using System.Xml.Serialization;

namespace OblaLio.Geometry
{
	/// <summary>
	/// Provides serialization support for the <see cref="Direction">Direction</see> class.
	/// </summary>
	public struct PIDirection
	{
		public double x;
		public double y;
		public double z;

		/// <summary>
		/// Stores the three components as plain public fields so the value can be serialized field
		/// by field.
		/// </summary>
		public PIDirection(Direction direction)
		{
			x = direction.X;
			y = direction.Y;
			z = direction.Z;
		}

		public Direction ToDirection()
		{
			return new Direction(x, y, z);
		}
	}
}
