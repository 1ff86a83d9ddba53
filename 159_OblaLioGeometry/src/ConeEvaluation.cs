using System;

namespace OblaLio.Geometry
{
	/// <summary>Represents a point on a cone.</summary>
	public sealed class ConeEvaluation : ISurfaceMathEvaluation
	{
		private readonly ICone cone;
		private readonly ParamUV param;

		/// <summary>Creates an instance of this class.</summary>
		public ConeEvaluation(ICone cone, ParamUV param)
		{
			this.cone = cone;
			this.param = param;
		}

		/// <inheritdoc />
		public ParamUV Param
		{
			get { return this.param; }
		}

		/// <inheritdoc />
		public Point3D Point
		{
			// Point = origin + v along the axis + the radius at v in the radial direction set by
			// u.
			get { return cone.Origin + param.V * cone.DirZ + RadiusV * CylinderNormal; }
		}

		/// <summary>
		/// Computes a normal at this location using the <see cref="ICone.HalfAngle"/>.
		/// </summary>
		/// <param name="cylinderNormal">The normal on a cylindrical surface.</param>
		/// <param name="cone">The surface.</param>
		/// <returns>A direction, normal to the cone.</returns>
		public static Direction GetConeNormal(Direction cylinderNormal, ICone cone)
		{
			// Tilts the cylinder normal back along the axis by the half angle. A half angle of 0
			// returns the cylinder normal.
			return (cylinderNormal * Math.Cos(cone.HalfAngle) - cone.DirZ * Math.Sin(cone.HalfAngle)).Direction;
		}

		/// <inheritdoc />
		public Direction Normal
		{
			get
			{
				Vector normal = CylinderNormal;
				normal = normal.Direction * Math.Cos(cone.HalfAngle) - cone.DirZ * Math.Sin(cone.HalfAngle);
				return normal.Direction;
			}
		}

		double RadiusV
		{
			// Linear radius along the axis: r(v) = r + v * tan(a). For example, r 2, a PI/4 and v
			// 1 give 3.
			get { return cone.Radius + param.V * Math.Tan(cone.HalfAngle); }
		}

		private Vector CylinderNormal
		{
			get { return Math.Cos(param.U) * cone.DirX + Math.Sin(param.U) * cone.DirY; }
		}

		private Vector CylinderTangent
		{
			get { return -Math.Sin(param.U) * cone.DirX + Math.Cos(param.U) * cone.DirY; }
		}

		/// <inheritdoc />
		public Vector UDerivative
		{
			get { return RadiusV * CylinderTangent; }
		}

		/// <inheritdoc />
		public Vector VDerivative
		{
			// The V derivative is not unit length. Its length is 1/cos(halfAngle).
			get { return cone.DirZ.UnitVector + Math.Tan(cone.HalfAngle) * CylinderNormal; }
		}

		/// <inheritdoc />
		public Vector UUDerivative
		{
			get { return -RadiusV * CylinderNormal; }
		}

		/// <inheritdoc />
		public Vector UVDerivative
		{
			get { return Math.Tan(cone.HalfAngle) * CylinderTangent; }
		}

		/// <inheritdoc />
		public Vector VVDerivative
		{
			get { return Vector.Zero; }
		}

		/// <inheritdoc />
		public double MinimumCurvature
		{
			get { return 0.0; }
		}

		/// <inheritdoc />
		public Direction MinimumCurvatureDirection
		{
			get { return VDerivative.Direction; }
		}

		/// <inheritdoc />
		public double MaximumCurvature
		{
			// This is infinite at the apex, where RadiusV is 0, and it has a sign that follows
			// RadiusV.
			get { return Math.Cos(cone.HalfAngle) / RadiusV; }
		}

		/// <inheritdoc />
		public Direction MaximumCurvatureDirection
		{
			get { return UDerivative.Direction; }
		}
	}
}
