using System;
using OblaLio.Geometry;

namespace OblaLio.Api.V19.Geometry
{
	internal class NurbsSurfaceStatic : RemoteStatic
	{
		/// <summary>
		/// A new exception on each access, so each throw gets its own stack trace.
		/// </summary>
		private static ArgumentException BadData
		{
			get
			{
				return new ArgumentException("Could not create a NURBS surface from the data supplied.");
			}
		}

		/// <summary>Creates a new NURBS surface from the specified control points.</summary>
		/// <param name="dataU">The NURBS data in the U direction.</param>
		/// <param name="dataV">The NURBS data in the V direction.</param>
		/// <param name="controlPoints">The control points to use.</param>
		/// <returns>The newly created object.</returns>
		public NurbsSurface Create(NurbsData dataU, NurbsData dataV, ControlPoint[,] controlPoints)
		{
			Argument.ObjectIsNotNull("dataU", dataU);
			Argument.ObjectIsNotNull("dataV", dataV);
			Argument.ObjectIsNotNull("controlPoints", controlPoints);
			// Arguments are checked before the remote call; the build happens inside it.
			return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, delegate() {
				int order0 = dataU.Order;
				int nControlPoints0 = controlPoints.GetLength(0);
				// A clamped NURBS needs order + point count knots, e.g. order 4 with 5 points
				// gives 9.
				double[] knots0 = new double[order0 + nControlPoints0];
				int count = 0;
				// Knots are expanded by multiplicity; counts that go past the array size throw
				// IndexOutOfRangeException.
				for (int i = 0; i < dataU.Knots.Count; i++)
				{
					for (int j = 0; j < dataU.Knots[i].Multiplicity; j++)
					{
						knots0[count++] = dataU.Knots[i].Parameter;
					}
				}

				int order1 = dataV.Order;
				int nControlPoints1 = controlPoints.GetLength(1);
				double[] knots1 = new double[order1 + nControlPoints1];
				int count2 = 0;
				for (int i = 0; i < dataV.Knots.Count; i++)
				{
					for (int j = 0; j < dataV.Knots[i].Multiplicity; j++)
					{
						knots1[count2++] = dataV.Knots[i].Parameter;
					}
				}

				// Points are flattened row-major with U outer, the same layout GetControlPoints
				// reads back.
				int nControlPoints = nControlPoints0 * nControlPoints1;
				double[] vertices = new double[3 * nControlPoints];
				double[] weights = new double[nControlPoints];
				int count3 = 0;
				int count4 = 0;
				for (int i = 0; i < nControlPoints0; i++)
				{
					for (int j = 0; j < nControlPoints1; j++)
					{
						Point point = controlPoints[i, j].Position;
						vertices[count3++] = point.X;
						vertices[count3++] = point.Y;
						vertices[count3++] = point.Z;
						weights[count4++] = controlPoints[i, j].Weight;
					}
				}

				// The kernel takes orders, not degrees, together with expanded knots and packed
				// vertices.
				INurbsSurface s = (INurbsSurface)OblaLio.Modeler.DefaultModeler.Modeler.CreateBSplineSurface(
						order0,
						order1,
						nControlPoints0,
						nControlPoints1,
						dataU.IsClosed,
						dataV.IsClosed,
						dataU.IsPeriodic,
						dataV.IsPeriodic,
						knots0,
						knots1,
						vertices,
						weights);

				// A null from the kernel means inconsistent data, such as wrong knot counts.
				if (s == null)
				{
					throw BadData;
				}

				return NurbsSurface.Wrap(s);
			});
		}

		/// <summary>Creates a new surface containing only the part of this surface corresponding to the specified boundary.</summary>
		/// <param name="boxUV">The parameter space boundary.</param>
		/// <returns>The newly created object.</returns>
		public NurbsSurface Trim(INurbsSurface surface, BoxUV boxUV)
		{
			return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, delegate() {
				OblaLio.Geometry.BoxUV box = BoxUV.Unwrap("boxUV", boxUV);

				// The result is null if the subset is not a NURBS surface, since the as cast
				// yields null.
				return NurbsSurface.Wrap(((IModelerSurface)surface).Unsubset().Subset(box) as INurbsSurface);
			});
		}

	}
}
