/*
 * Computes a point and normal on a revolved surface from (u, v). It evaluates the profile curve at
 * v and turns that profile point by angle u about DirZ through Origin. Both properties evaluate
 * the generatrix again on every read.
 */
using System;


namespace OblaLio.Geometry
{
	/// <summary>Represents a point on a revolved surface.</summary>
	public sealed class RevolvedSurfaceEvaluation : ISurfaceEvaluation
	{
		readonly IRevolvedSurface revolvedSurface;
		ParamUV param;

		public RevolvedSurfaceEvaluation(IRevolvedSurface revolvedSurface, ParamUV param)
		{
			this.revolvedSurface = revolvedSurface;
			this.param = param;
		}

		/// <inheritdoc />
		public ParamUV Param
		{
			get { return param; }
		}

		/// <inheritdoc />
		public Point3D Point
		{
			get
			{
				Vector pnt = revolvedSurface.Generatrix.Evaluate(param.V).Point - revolvedSurface.Origin;
				// Only the DirX and DirZ parts of the profile point are used, and any DirY part is
				// ignored.
				double vector_x = Vector.Dot(pnt, revolvedSurface.DirX);
				double vector_z = Vector.Dot(pnt, revolvedSurface.DirZ);

				return revolvedSurface.Origin
					+ vector_x * (Math.Cos(param.U) * revolvedSurface.DirX + Math.Sin(param.U) * revolvedSurface.DirY)
					+ vector_z * revolvedSurface.DirZ;
			}
		}

		/// <inheritdoc />
		public Direction Normal
		{
			get
			{
				ICurveEvaluation pointOnProfile = revolvedSurface.Generatrix.Evaluate(param.V);
				// The profile tangent is projected onto DirX and DirZ to get its radial and axial parts.
				double tangent_r = Vector.Dot(pointOnProfile.Tangent, revolvedSurface.DirX);
				double tangent_z = Vector.Dot(pointOnProfile.Tangent, revolvedSurface.DirZ);
				// Pairing the axial part with the radial direction and the negated radial part
				// with DirZ gives a vector perpendicular to both the meridian tangent and the
				// circle direction.
				return (tangent_z * (Math.Cos(param.U) * revolvedSurface.DirX + Math.Sin(param.U) * revolvedSurface.DirY)
									  - tangent_r * revolvedSurface.DirZ).Direction;
			}
		}
	}
}
