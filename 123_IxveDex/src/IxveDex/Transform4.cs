using System;
using OblaLio.Geometry;

namespace DxWrapper
{
	/// <summary>
	/// A 4x4 double transform in the device's convention: a point is a row vector multiplied on
	/// the left, so <c>a * b</c> applies a first, the translation is in A30..A32, and a point is
	/// divided by its W after the transform. A geometry <see cref="OblaLio.Geometry.Matrix"/> (column vectors) is
	/// taken transposed, so its A33, the reciprocal of its scale, stays in A33.
	/// </summary>
	public struct Transform4
	{
		public static readonly Transform4 Identity = new Transform4 { A00 = 1.0, A11 = 1.0, A22 = 1.0, A33 = 1.0 };

		public double A00;
		public double A01;
		public double A02;
		public double A03;
		public double A10;
		public double A11;
		public double A12;
		public double A13;
		public double A20;
		public double A21;
		public double A22;
		public double A23;
		public double A30;
		public double A31;
		public double A32;
		public double A33;

		public Transform4(OblaLio.Geometry.Matrix matrix)
		{
			A00 = matrix.A00; A01 = matrix.A10; A02 = matrix.A20; A03 = matrix.A30;
			A10 = matrix.A01; A11 = matrix.A11; A12 = matrix.A21; A13 = matrix.A31;
			A20 = matrix.A02; A21 = matrix.A12; A22 = matrix.A22; A23 = matrix.A32;
			A30 = matrix.A03; A31 = matrix.A13; A32 = matrix.A23; A33 = matrix.A33;
		}

		/// <summary>
		/// A translation by (x, y, z).
		/// </summary>
		public Transform4(double x, double y, double z)
		{
			this = Identity;
			A30 = x;
			A31 = y;
			A32 = z;
		}

		/// <summary>
		/// The sixteen values row by row.
		/// </summary>
		public Transform4(double a00, double a01, double a02, double a03, double a10, double a11, double a12, double a13,
			double a20, double a21, double a22, double a23, double a30, double a31, double a32, double a33)
		{
			A00 = a00; A01 = a01; A02 = a02; A03 = a03;
			A10 = a10; A11 = a11; A12 = a12; A13 = a13;
			A20 = a20; A21 = a21; A22 = a22; A23 = a23;
			A30 = a30; A31 = a31; A32 = a32; A33 = a33;
		}

		/// <summary>
		/// Where the z axis goes: the third row.
		/// </summary>
		public Direction DirZ => new Direction(A20, A21, A22);

		public bool IsIdentity
		{
			get
			{
				return A00 == 1.0 && A01 == 0.0 && A02 == 0.0 && A03 == 0.0
					&& A10 == 0.0 && A11 == 1.0 && A12 == 0.0 && A13 == 0.0
					&& A20 == 0.0 && A21 == 0.0 && A22 == 1.0 && A23 == 0.0
					&& A30 == 0.0 && A31 == 0.0 && A32 == 0.0 && A33 == 1.0;
			}
		}

		/// <summary>
		/// The float copy the device takes (A(i)(j) goes to M(i+1)(j+1)).
		/// </summary>
		/// <summary>
		/// The geometry matrix of this transform (the layout Transform4(Matrix) takes, turned back), made
		/// well formed: a view's projection scales, and the callers read its frame (directions).
		/// </summary>
		public OblaLio.Geometry.Matrix Matrix()
		{
			return OblaLio.Geometry.Matrix.CreateWellFormed(A00, A10, A20, A30, A01, A11, A21, A31, A02, A12, A22, A32, A03, A13, A23, A33);
		}

		public Matrix4 Matrix4()
		{
			return new Matrix4
			{
				M11 = (float)A00, M12 = (float)A01, M13 = (float)A02, M14 = (float)A03,
				M21 = (float)A10, M22 = (float)A11, M23 = (float)A12, M24 = (float)A13,
				M31 = (float)A20, M32 = (float)A21, M33 = (float)A22, M34 = (float)A23,
				M41 = (float)A30, M42 = (float)A31, M43 = (float)A32, M44 = (float)A33
			};
		}

		/// <summary>
		/// Inverts in place; a singular transform throws, since its points cannot be mapped back.
		/// </summary>
		public void Invert()
		{
			double[] m =
			{
				A00, A01, A02, A03, A10, A11, A12, A13, A20, A21, A22, A23, A30, A31, A32, A33
			};
			double[] inv = new double[16];
			inv[0] = m[5] * m[10] * m[15] - m[5] * m[11] * m[14] - m[9] * m[6] * m[15] + m[9] * m[7] * m[14] + m[13] * m[6] * m[11] - m[13] * m[7] * m[10];
			inv[4] = -m[4] * m[10] * m[15] + m[4] * m[11] * m[14] + m[8] * m[6] * m[15] - m[8] * m[7] * m[14] - m[12] * m[6] * m[11] + m[12] * m[7] * m[10];
			inv[8] = m[4] * m[9] * m[15] - m[4] * m[11] * m[13] - m[8] * m[5] * m[15] + m[8] * m[7] * m[13] + m[12] * m[5] * m[11] - m[12] * m[7] * m[9];
			inv[12] = -m[4] * m[9] * m[14] + m[4] * m[10] * m[13] + m[8] * m[5] * m[14] - m[8] * m[6] * m[13] - m[12] * m[5] * m[10] + m[12] * m[6] * m[9];
			inv[1] = -m[1] * m[10] * m[15] + m[1] * m[11] * m[14] + m[9] * m[2] * m[15] - m[9] * m[3] * m[14] - m[13] * m[2] * m[11] + m[13] * m[3] * m[10];
			inv[5] = m[0] * m[10] * m[15] - m[0] * m[11] * m[14] - m[8] * m[2] * m[15] + m[8] * m[3] * m[14] + m[12] * m[2] * m[11] - m[12] * m[3] * m[10];
			inv[9] = -m[0] * m[9] * m[15] + m[0] * m[11] * m[13] + m[8] * m[1] * m[15] - m[8] * m[3] * m[13] - m[12] * m[1] * m[11] + m[12] * m[3] * m[9];
			inv[13] = m[0] * m[9] * m[14] - m[0] * m[10] * m[13] - m[8] * m[1] * m[14] + m[8] * m[2] * m[13] + m[12] * m[1] * m[10] - m[12] * m[2] * m[9];
			inv[2] = m[1] * m[6] * m[15] - m[1] * m[7] * m[14] - m[5] * m[2] * m[15] + m[5] * m[3] * m[14] + m[13] * m[2] * m[7] - m[13] * m[3] * m[6];
			inv[6] = -m[0] * m[6] * m[15] + m[0] * m[7] * m[14] + m[4] * m[2] * m[15] - m[4] * m[3] * m[14] - m[12] * m[2] * m[7] + m[12] * m[3] * m[6];
			inv[10] = m[0] * m[5] * m[15] - m[0] * m[7] * m[13] - m[4] * m[1] * m[15] + m[4] * m[3] * m[13] + m[12] * m[1] * m[7] - m[12] * m[3] * m[5];
			inv[14] = -m[0] * m[5] * m[14] + m[0] * m[6] * m[13] + m[4] * m[1] * m[14] - m[4] * m[2] * m[13] - m[12] * m[1] * m[6] + m[12] * m[2] * m[5];
			inv[3] = -m[1] * m[6] * m[11] + m[1] * m[7] * m[10] + m[5] * m[2] * m[11] - m[5] * m[3] * m[10] - m[9] * m[2] * m[7] + m[9] * m[3] * m[6];
			inv[7] = m[0] * m[6] * m[11] - m[0] * m[7] * m[10] - m[4] * m[2] * m[11] + m[4] * m[3] * m[10] + m[8] * m[2] * m[7] - m[8] * m[3] * m[6];
			inv[11] = -m[0] * m[5] * m[11] + m[0] * m[7] * m[9] + m[4] * m[1] * m[11] - m[4] * m[3] * m[9] - m[8] * m[1] * m[7] + m[8] * m[3] * m[5];
			inv[15] = m[0] * m[5] * m[10] - m[0] * m[6] * m[9] - m[4] * m[1] * m[10] + m[4] * m[2] * m[9] + m[8] * m[1] * m[6] - m[8] * m[2] * m[5];
			double det = m[0] * inv[0] + m[1] * inv[4] + m[2] * inv[8] + m[3] * inv[12];
			if (det == 0.0)
			{
				throw new InvalidOperationException("The transform cannot be inverted.");
			}

			double f = 1.0 / det;
			A00 = inv[0] * f; A01 = inv[1] * f; A02 = inv[2] * f; A03 = inv[3] * f;
			A10 = inv[4] * f; A11 = inv[5] * f; A12 = inv[6] * f; A13 = inv[7] * f;
			A20 = inv[8] * f; A21 = inv[9] * f; A22 = inv[10] * f; A23 = inv[11] * f;
			A30 = inv[12] * f; A31 = inv[13] * f; A32 = inv[14] * f; A33 = inv[15] * f;
		}

		public void Transpose()
		{
			double t;
			t = A01; A01 = A10; A10 = t;
			t = A02; A02 = A20; A20 = t;
			t = A03; A03 = A30; A30 = t;
			t = A12; A12 = A21; A21 = t;
			t = A13; A13 = A31; A31 = t;
			t = A23; A23 = A32; A32 = t;
		}

		/// <summary>
		/// Takes the box given by the six values, transforms its eight corners and gives back the
		/// box around them in the same six values.
		/// </summary>
		public void GetBox2D(ref double minX, ref double minY, ref double minZ, ref double maxX, ref double maxY, ref double maxZ)
		{
			double x0 = minX, y0 = minY, z0 = minZ, x1 = maxX, y1 = maxY, z1 = maxZ;
			minX = minY = minZ = double.MaxValue;
			maxX = maxY = maxZ = double.MinValue;
			for (int corner = 0; corner < 8; corner++)
			{
				Point3D p = this * new Point3D((corner & 1) == 0 ? x0 : x1, (corner & 2) == 0 ? y0 : y1, (corner & 4) == 0 ? z0 : z1);
				minX = Math.Min(minX, p.X); maxX = Math.Max(maxX, p.X);
				minY = Math.Min(minY, p.Y); maxY = Math.Max(maxY, p.Y);
				minZ = Math.Min(minZ, p.Z); maxZ = Math.Max(maxZ, p.Z);
			}
		}

		/// <summary>
		/// a then b.
		/// </summary>
		public static Transform4 operator *(Transform4 a, Transform4 b)
		{
			Transform4 r;
			r.A00 = a.A00 * b.A00 + a.A01 * b.A10 + a.A02 * b.A20 + a.A03 * b.A30;
			r.A01 = a.A00 * b.A01 + a.A01 * b.A11 + a.A02 * b.A21 + a.A03 * b.A31;
			r.A02 = a.A00 * b.A02 + a.A01 * b.A12 + a.A02 * b.A22 + a.A03 * b.A32;
			r.A03 = a.A00 * b.A03 + a.A01 * b.A13 + a.A02 * b.A23 + a.A03 * b.A33;
			r.A10 = a.A10 * b.A00 + a.A11 * b.A10 + a.A12 * b.A20 + a.A13 * b.A30;
			r.A11 = a.A10 * b.A01 + a.A11 * b.A11 + a.A12 * b.A21 + a.A13 * b.A31;
			r.A12 = a.A10 * b.A02 + a.A11 * b.A12 + a.A12 * b.A22 + a.A13 * b.A32;
			r.A13 = a.A10 * b.A03 + a.A11 * b.A13 + a.A12 * b.A23 + a.A13 * b.A33;
			r.A20 = a.A20 * b.A00 + a.A21 * b.A10 + a.A22 * b.A20 + a.A23 * b.A30;
			r.A21 = a.A20 * b.A01 + a.A21 * b.A11 + a.A22 * b.A21 + a.A23 * b.A31;
			r.A22 = a.A20 * b.A02 + a.A21 * b.A12 + a.A22 * b.A22 + a.A23 * b.A32;
			r.A23 = a.A20 * b.A03 + a.A21 * b.A13 + a.A22 * b.A23 + a.A23 * b.A33;
			r.A30 = a.A30 * b.A00 + a.A31 * b.A10 + a.A32 * b.A20 + a.A33 * b.A30;
			r.A31 = a.A30 * b.A01 + a.A31 * b.A11 + a.A32 * b.A21 + a.A33 * b.A31;
			r.A32 = a.A30 * b.A02 + a.A31 * b.A12 + a.A32 * b.A22 + a.A33 * b.A32;
			r.A33 = a.A30 * b.A03 + a.A31 * b.A13 + a.A32 * b.A23 + a.A33 * b.A33;
			return r;
		}

		/// <summary>
		/// The point transformed and divided by its W.
		/// </summary>
		public static Point3D operator *(Transform4 t, Point3D p)
		{
			double x = p.X * t.A00 + p.Y * t.A10 + p.Z * t.A20 + t.A30;
			double y = p.X * t.A01 + p.Y * t.A11 + p.Z * t.A21 + t.A31;
			double z = p.X * t.A02 + p.Y * t.A12 + p.Z * t.A22 + t.A32;
			double w = p.X * t.A03 + p.Y * t.A13 + p.Z * t.A23 + t.A33;
			return new Point3D(x / w, y / w, z / w);
		}

		/// <summary>
		/// The geometry matrix then t.
		/// </summary>
		public static Transform4 operator *(OblaLio.Geometry.Matrix m, Transform4 t)
		{
			return new Transform4(m) * t;
		}

		/// <summary>
		/// The geometry matrix as a transform (160's selectors cast a matrix to it).
		/// </summary>
		public static explicit operator Transform4(OblaLio.Geometry.Matrix m)
		{
			return new Transform4(m);
		}

		/// <summary>
		/// The direction turned by the transform (its translation and W left out).
		/// </summary>
		public static Direction operator *(Transform4 t, Direction d)
		{
			return new Direction(
				d.X * t.A00 + d.Y * t.A10 + d.Z * t.A20,
				d.X * t.A01 + d.Y * t.A11 + d.Z * t.A21,
				d.X * t.A02 + d.Y * t.A12 + d.Z * t.A22);
		}

		/// <summary>
		/// The box around the transformed corners; an empty box stays empty.
		/// </summary>
		public static OblaLio.Geometry.Box operator *(Transform4 t, OblaLio.Geometry.Box box)
		{
			if (box.IsEmpty)
			{
				return OblaLio.Geometry.Box.Empty;
			}

			double minX = box.Minimum.X, minY = box.Minimum.Y, minZ = box.Minimum.Z;
			double maxX = box.Maximum.X, maxY = box.Maximum.Y, maxZ = box.Maximum.Z;
			t.GetBox2D(ref minX, ref minY, ref minZ, ref maxX, ref maxY, ref maxZ);
			return new OblaLio.Geometry.Box(minX, minY, minZ, maxX, maxY, maxZ);
		}

		public static Transform4 Scale(double x, double y, double z)
		{
			Transform4 r = Identity;
			r.A00 = x;
			r.A11 = y;
			r.A22 = z;
			return r;
		}

		/// <summary>
		/// Scales by 1 / <paramref name="a33"/> about the origin, then moves the origin to
		/// <paramref name="origin"/> (a unit shape drawn at a centre with a radius takes 1 / radius).
		/// The translation is stored times A33, as the W divide takes it back out.
		/// </summary>
		public static Transform4 Translation(Point3D origin, double a33)
		{
			Transform4 r = Identity;
			r.A30 = origin.X * a33;
			r.A31 = origin.Y * a33;
			r.A32 = origin.Z * a33;
			r.A33 = a33;
			return r;
		}

		/// <summary>
		/// Right-handed view: the eye looks from <paramref name="eye"/> at <paramref name="target"/>,
		/// the camera's z axis points from the target back to the eye.
		/// </summary>
		public static Transform4 LookAtRH(Point3D eye, Point3D target, Vector up)
		{
			double zx = eye.X - target.X, zy = eye.Y - target.Y, zz = eye.Z - target.Z;
			double zl = Math.Sqrt(zx * zx + zy * zy + zz * zz);
			zx /= zl; zy /= zl; zz /= zl;
			double xx = up.Y * zz - up.Z * zy, xy = up.Z * zx - up.X * zz, xz = up.X * zy - up.Y * zx;
			double xl = Math.Sqrt(xx * xx + xy * xy + xz * xz);
			xx /= xl; xy /= xl; xz /= xl;
			double yx = zy * xz - zz * xy, yy = zz * xx - zx * xz, yz = zx * xy - zy * xx;
			Transform4 r;
			r.A00 = xx; r.A01 = yx; r.A02 = zx; r.A03 = 0.0;
			r.A10 = xy; r.A11 = yy; r.A12 = zy; r.A13 = 0.0;
			r.A20 = xz; r.A21 = yz; r.A22 = zz; r.A23 = 0.0;
			r.A30 = -(xx * eye.X + xy * eye.Y + xz * eye.Z);
			r.A31 = -(yx * eye.X + yy * eye.Y + yz * eye.Z);
			r.A32 = -(zx * eye.X + zy * eye.Y + zz * eye.Z);
			r.A33 = 1.0;
			return r;
		}

		/// <summary>
		/// Right-handed orthographic projection of a view <paramref name="width"/> by
		/// <paramref name="height"/> (a negative height flips y), depth from near to far onto 0 to 1.
		/// </summary>
		public static Transform4 OrthoRH(double width, double height, double near, double far)
		{
			Transform4 r = Identity;
			r.A00 = 2.0 / width;
			r.A11 = 2.0 / height;
			r.A22 = 1.0 / (near - far);
			r.A32 = near / (near - far);
			return r;
		}

		/// <summary>
		/// Right-handed perspective projection whose view at the near plane is
		/// <paramref name="width"/> by <paramref name="height"/>, depth from near to far onto 0 to 1.
		/// </summary>
		public static Transform4 PerspectiveRH(double width, double height, double near, double far)
		{
			Transform4 r = new Transform4();
			r.A00 = 2.0 * near / width;
			r.A11 = 2.0 * near / height;
			r.A22 = far / (near - far);
			r.A23 = -1.0;
			r.A32 = near * far / (near - far);
			return r;
		}
	}
}
