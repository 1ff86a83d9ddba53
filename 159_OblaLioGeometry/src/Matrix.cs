/*
 * Represents a 4×4 affine transform with a uniform scale. It stores the upper 3×4 block plus a33,
 * and the bottom row left of a33 is fixed at zero. Factories build translations, rotations (the Z
 * column is derived as X × Y), scales, frame changes and mirrors, and exact-identity input returns
 * the shared Identity instance so that reference checks in multiplication and Inverse can skip
 * arithmetic. Points are mapped by dividing by a33 as the homogeneous w, vectors and lengths are
 * scaled by 1/a33, and directions use the 3×3 block alone. Equality uses Accuracy tolerances, and
 * the class maps geometry through IGeometryMapping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml;
using OblaLio.Collections;

#pragma warning disable 1591

namespace OblaLio.Geometry
{
  /// <summary>
  /// No public member writes the fields once a matrix has been returned; OnDeserialization, which
  /// can rewrite the Z column, is the one exception.
  /// </summary>
  [Serializable]
  [OblaLio.Xml.Serialization.XmlValueTypeAttribute]
  [TypeConverter(typeof(MatrixConverter))]
  public class Matrix : IGeometryMapping, IDeserializationCallback
  {
    /// <summary>
    /// Elements are row-major, so aij is row i, column j. Columns 0–2 hold the images of the X, Y
    /// and Z axes, and column 3 holds the translation multiplied by a33.
    /// </summary>
    double a00;
    double a01;
    double a02;
    double a03;

    double a10;
    double a11;
    double a12;
    double a13;

    double a20;
    double a21;
    double a22;
    double a23;

    /// <summary>
    /// Homogeneous w. The uniform scale is 1/a33 (see Scale), so a33 = 0.5 means scale 2.
    /// </summary>
    double a33;

    /// <summary>
    /// Because the bottom row left of a33 is zero, the product, the determinant and the inverse can
    /// drop every term that contains these values.
    /// </summary>
    const double a30 = 0.0;
    const double a31 = 0.0;
    const double a32 = 0.0;

    /// <summary>
    /// Shared instance returned by the factories for exact identity. Several methods compare
    /// against it by reference, so a separately built identity takes the full arithmetic path but
    /// gives the same values.
    /// </summary>
    public static readonly Matrix Identity = new Matrix();
    public double A00 { get { return a00; } }
    public double A01 { get { return a01; } }
    public double A02 { get { return a02; } }
    public double A03 { get { return a03; } }
    public double A10 { get { return a10; } }
    public double A11 { get { return a11; } }
    public double A12 { get { return a12; } }
    public double A13 { get { return a13; } }
    public double A20 { get { return a20; } }
    public double A21 { get { return a21; } }
    public double A22 { get { return a22; } }
    public double A23 { get { return a23; } }
    public double A30 { get { return a30; } }
    public double A31 { get { return a31; } }
    public double A32 { get { return a32; } }
    public double A33 { get { return a33; } }

    /// <summary>
    /// Identity values. It is also the starting point for matrices that the multiply operator and
    /// CreateWellFormed fill in directly, which bypasses the IsWellFormed check.
    /// </summary>
    private Matrix()
    {
      this.a00 = 1;
      this.a01 = 0;
      this.a02 = 0;
      this.a03 = 0;

      this.a10 = 0;
      this.a11 = 1;
      this.a12 = 0;
      this.a13 = 0;

      this.a20 = 0;
      this.a21 = 0;
      this.a22 = 1;
      this.a23 = 0;

      this.a33 = 1;
    }

    /// <summary>
    /// Translation plus a homogeneous a33, used by CreateScaleThenTranslation after a03..a23 have
    /// already been divided by the scale factor.
    /// </summary>
    private Matrix(double a03, double a13, double a23, double a33)
    {
      // assume the rotation part is identity
      this.a00 = 1;
      this.a01 = 0;
      this.a02 = 0;
      this.a03 = a03;

      this.a10 = 0;
      this.a11 = 1;
      this.a12 = 0;
      this.a13 = a13;

      this.a20 = 0;
      this.a21 = 0;
      this.a22 = 1;
      this.a23 = a23;

      this.a33 = a33;
    }

    /// <summary>
    /// Runs after deserialization and does not trust the stored Z column. If Z is not parallel to X
    /// × Y it is rewritten as that cross product, and X, Y, the translation and a33 are left
    /// untouched.
    /// </summary>
    public void OnDeserialization(object sender)
    {
      Direction dirx = this.DirX;
      Direction diry = this.DirY;
      Direction dirz = Vector.Cross(dirx, diry).Direction;
      if (!dirz.IsParallelTo(this.DirZ))
      {
        // Components of column 0 × column 1. The same formula appears in the rotation constructor
        // and in the 10-element array constructor.
        this.a02 = a10*a21 - a11*a20;
        this.a12 = a01*a20 - a00*a21;
        this.a22 = a00*a11 - a01*a10;
      }
    }

    /// <summary>
    /// Tolerant test through operator ==, so a matrix within Accuracy tolerance of identity also
    /// returns true. The reference checks in multiplication and Inverse fire only for the shared
    /// instance.
    /// </summary>
    public bool IsIdentity
    {
      get
      {
        if (this == Matrix.Identity)
          return true;
        else
          return false;
      }
    }

    /// <summary>
    /// Exact comparison with no tolerance, so an a00 of 1.0000000001 counts as not identity. The
    /// a30..a32 arguments are compared even though the constructor ignores them.
    /// </summary>
    static bool IsExactlyIdentity(double a00, double a01, double a02, double a03, double a10, double a11, double a12, double a13, double a20, double a21, double a22, double a23, double a30, double a31, double a32, double a33)
    {
      if (a00 != 1 || a01 != 0 || a02 != 0 || a03 != 0)
        return false;
      if (a10 != 0 || a11 != 1 || a12 != 0 || a13 != 0)
        return false;
      if (a20 != 0 || a21 != 0 || a22 != 1 || a23 != 0)
        return false;
      if (a30 != 0 || a31 != 0 || a32 != 0 || a33 != 1)
        return false;
      return true;
    }

    // this doesn't quite testIsIdentity; it tests that all the double value are exactly those for identity
    static bool IsExactlyIdentity(double[] array)
    {
      if (array == null || array.Length != 10)
        return false;
      double a00 = array[0];
      double a01 = array[1];
      double a02 = array[2];
      double a10 = array[3];
      double a11 = array[4];
      double a12 = array[5];
      double a20 = array[6];
      double a21 = array[7];
      double a22 = array[8];
      double a33 = array[9];
      if (a00 != 1 || a01 != 0 || a02 != 0)
        return false;
      if (a10 != 0 || a11 != 1 || a12 != 0)
        return false;
      if (a20 != 0 || a21 != 0 || a22 != 0)
        return false;
      if (a33 != 1)
        return false;
      return true;
    }

    static bool IsExactlyIdentity(double a00, double a01, double a03, double a10, double a11, double a13, double a20, double a21, double a23, double a33)
    {
      if (a00 != 1 || a01 != 0 || a03 != 0)
        return false;
      if (a10 != 0 || a11 != 1 || a13 != 0)
        return false;
      if (a20 != 0 || a21 != 0 || a23 != 0)
        return false;
      if (a33 != 1)
        return false;
      return true;
    }

    /// <summary>
    /// Creates a 4X4 transformation matrix whose last row is stored as (0, 0, 0, a33).
    /// </summary>
    public static Matrix Create(double a00, double a01, double a02, double a03, double a10, double a11, double a12, double a13, double a20, double a21, double a22, double a23, double a30, double a31, double a32, double a33)
    {
      // Returning the shared instance lets later reference checks against Identity short-circuit.
      // Any other input goes through the validating constructor and can throw.
      if (Matrix.IsExactlyIdentity(a00, a01, a02, a03, a10, a11, a12, a13, a20, a21, a22, a23, a30, a31, a32, a33))
        return Matrix.Identity; 
      else
        return new Matrix(a00, a01, a02, a03, a10, a11, a12, a13, a20, a21, a22, a23, a30, a31, a32, a33);
    }

    /// <summary>
    /// Creates a 4X4 transformation matrix whose last row is stored as (0, 0, 0, a33).
    /// </summary>
    public Matrix(double a00, double a01, double a02, double a03, double a10, double a11, double a12, double a13, double a20, double a21, double a22, double a23, double a30, double a31, double a32, double a33)
    {
      this.a00 = a00;
      this.a01 = a01;
      this.a02 = a02;
      this.a03 = a03;

      this.a10 = a10;
      this.a11 = a11;
      this.a12 = a12;
      this.a13 = a13;

      this.a20 = a20;
      this.a21 = a21;
      this.a22 = a22;
      this.a23 = a23;

      this.a33 = a33;

      // Throws ArgumentException when a33 is zero or the 3×3 block is not orthonormal within
      // tolerance. For example, a scale folded into the columns (a00 = 2) is rejected, because
      // scale must be expressed through a33.
      if (!this.IsWellFormed)
        throw new ArgumentException();
    }

    /// <summary>
    /// Any array other than the exact-identity case goes to the protected constructor, which
    /// accepts only 10 or 16 elements and throws on null.
    /// </summary>
    public static Matrix Create(double[] array)
    {
      if (Matrix.IsExactlyIdentity(array))
        return Matrix.Identity;
      else
        return new Matrix(array);
    }

    /// <summary>
    /// Accepts an approximate rotation block and returns the orthonormalised result of WellFormed,
    /// so callers can pass values that have drifted through rounding. The a30..a32 arguments are
    /// ignored. The intermediate matrix is filled in place and is never validated; only the final
    /// result is.
    /// </summary>
    public static Matrix CreateWellFormed(double a00, double a01, double a02, double a03, double a10, double a11, double a12, double a13, double a20, double a21, double a22, double a23, double a30, double a31, double a32, double a33)
    {
      Matrix matrix = new Matrix();
      matrix.a00 = a00;
      matrix.a01 = a01;
      matrix.a02 = a02;
      matrix.a03 = a03;

      matrix.a10 = a10;
      matrix.a11 = a11;
      matrix.a12 = a12;
      matrix.a13 = a13;

      matrix.a20 = a20;
      matrix.a21 = a21;
      matrix.a22 = a22;
      matrix.a23 = a23;

      matrix.a33 = a33;

      return matrix.WellFormed;
    }

    protected Matrix(double[] array)
    {
      if (array == null)
        throw new ArgumentException();
      // 10-element layout: three rows of (ai0, ai1, ai3) followed by a33. The Z column is not
      // supplied and is computed as X × Y.
      if (array.Length == 10)
      {
        this.a00 = array[0];
        this.a01 = array[1];
        this.a02 = 0;
        this.a03 = array[2];

        this.a10 = array[3];
        this.a11 = array[4];
        this.a12 = 0;
        this.a13 = array[5];

        this.a20 = array[6];
        this.a21 = array[7];
        this.a22 = 0;
        this.a23 = array[8];

        this.a33 = array[9];

        // Must run after a00..a21 are assigned, since the cross product reads them. The zeros
        // written to a02, a12 and a22 just above are placeholders that these lines overwrite.
        this.a02 = a10*a21 - a11*a20;
        this.a12 = a01*a20 - a00*a21;
        this.a22 = a00*a11 - a01*a10;
      }
      else if (array.Length == 16)
      {
        this.a00 = array[0];
        this.a01 = array[1];
        this.a02 = array[2];
        this.a03 = array[3];

        this.a10 = array[4];
        this.a11 = array[5];
        this.a12 = array[6];
        this.a13 = array[7];

        this.a20 = array[8];
        this.a21 = array[9];
        this.a22 = array[10];
        this.a23 = array[11];

        this.a33 = array[15];
      }
      else
        throw new ArgumentException();
      // Both layouts are validated, so a 10-element array whose first two columns are not unit and
      // perpendicular throws.
      if (!this.IsWellFormed)
        throw new ArgumentException();
    }

    /// <summary>
    /// Copies the fields without validation, so the copy is exactly as well formed as the source. A
    /// null argument throws NullReferenceException on the first field read.
    /// </summary>
    public Matrix(Matrix other)
    {
      this.a00 = other.a00;
      this.a01 = other.a01;
      this.a02 = other.a02;
      this.a03 = other.a03;

      this.a10 = other.a10;
      this.a11 = other.a11;
      this.a12 = other.a12;
      this.a13 = other.a13;

      this.a20 = other.a20;
      this.a21 = other.a21;
      this.a22 = other.a22;
      this.a23 = other.a23;

      this.a33 = other.a33;
    }

    /// <summary>
    /// Requires a non-zero a33 and first three columns that are unit length and mutually
    /// perpendicular, each within Accuracy tolerances. The translation column is not constrained.
    /// </summary>
    public bool IsWellFormed
    {
      get
      {
        if (Accuracy.EqualDoubles(this.a33, 0.0))
          return false;

        // Check if the rotation part is well-formed. That is, bottom row is
        // all zeros, the top three rows columns are length 1.0, and are mutually
        // perpendicular.

        Vector col0 = new Vector(a00, a10, a20);
        Vector col1 = new Vector(a01, a11, a21);
        Vector col2 = new Vector(a02, a12, a22);

        if (!col0.IsLength(1.0)) return false;
        if (!col1.IsLength(1.0)) return false;
        if (!col2.IsLength(1.0)) return false;

        if (!Accuracy.LengthIsZero(Vector.Dot(col0, col1))) return false;
        if (!Accuracy.LengthIsZero(Vector.Dot(col1, col2))) return false;
        if (!Accuracy.LengthIsZero(Vector.Dot(col2, col0))) return false;

        // Check cross product is a unit vector in the right direction
        if (!Vector.Cross(col0, col1).IsLength(1.0))
          return false;
        return true;
      }
    }

    /// <summary>
    /// Always builds a new instance, even for a zero vector. CreateTranslation(0, 0, 0) is
    /// therefore equal to Identity but is not the same reference.
    /// </summary>
    static public Matrix CreateTranslation(Vector translation)
    {
      return new Matrix(translation.X, translation.Y, translation.Z);
    }
    static public Matrix CreateTranslation(double x, double y, double z)
    {
      return new Matrix(x, y, z);
    }

    private Matrix(double x, double y, double z)
    {
      this.a00 = 1;
      this.a01 = 0;
      this.a02 = 0;
      this.a03 = x;

      this.a10 = 0;
      this.a11 = 1;
      this.a12 = 0;
      this.a13 = y;

      this.a20 = 0;
      this.a21 = 0;
      this.a22 = 1;
      this.a23 = z;

      this.a33 = 1.0;
    }

    /// <summary>
    /// Compares the 3×3 block and a33 with identity within tolerance. With includingIdentity false,
    /// a matrix whose translation column is also near zero returns false.
    /// </summary>
    public bool IsTranslation(bool includingIdentity)
    {
      if (!Accuracy.EqualDoubles(a00, 1.0)) return false;
      if (!Accuracy.EqualDoubles(a01, 0.0)) return false;
      if (!Accuracy.EqualDoubles(a02, 0.0)) return false;

      if (!Accuracy.EqualDoubles(a10, 0.0)) return false;
      if (!Accuracy.EqualDoubles(a11, 1.0)) return false;
      if (!Accuracy.EqualDoubles(a12, 0.0)) return false;

      if (!Accuracy.EqualDoubles(a20, 0.0)) return false;
      if (!Accuracy.EqualDoubles(a21, 0.0)) return false;
      if (!Accuracy.EqualDoubles(a22, 1.0)) return false;
      if (!Accuracy.EqualDoubles(a33, 1.0)) return false;

      if (!includingIdentity)
      {
        if (Accuracy.EqualDoubles(a03, 0.0))
          if (Accuracy.EqualDoubles(a13, 0.0))
            if (Accuracy.EqualDoubles(a23, 0.0))
              return false;
      }
      return true;
    }

    public bool IsAxialPermutationOf(Matrix other)
    {
      // Handle identity explicitly, since it is arbitrary into which axes the other
      // transform maps the cartesian axes.
      if ((object) this == (object) other) return true;

      // Looks for an axis of other parallel to this X axis, then for a different axis of other
      // parallel to this Y axis; this Z axis is not compared. Example: if this X matches other's Z
      // and this Y matches other's X, the result is true.
      for (int iOtherAxis1 = 0; iOtherAxis1 < 3; iOtherAxis1++)
      {
        if (this.DirX.IsParallelTo(other.GetAxisDirection(iOtherAxis1)))
        {
          for (int iOtherAxis2 = 0; iOtherAxis2 < 3; iOtherAxis2++)
          {
            if (iOtherAxis2 != iOtherAxis1)
            {
              if (this.DirY.IsParallelTo(other.GetAxisDirection(iOtherAxis2)))
                return true;
            }
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Columns 0 and 1 are taken from dirX and dirY as given, with no orthonormalisation or
    /// validation. Column 2 is their cross product.
    /// </summary>
    public static Matrix CreateRotation(Direction dirX, Direction dirY)
    {
      return new Matrix(dirX.X, dirX.Y, dirX.Z, dirY.X, dirY.Y, dirY.Z);
    }
    public static Matrix CreateRotation(double a00, double a10, double a20, double a01, double a11, double a21)
    {
      return new Matrix(a00, a10, a20, a01, a11, a21);
    }

    /// <summary>
    /// Arguments come in column order (the X column, then the Y column), not row order. Example: X
    /// = (1,0,0) and Y = (0,0,1) give a02 = 0, a12 = −1 and a22 = 0, so Z = (0,−1,0) = X × Y.
    /// </summary>
    private Matrix(double a00, double a10, double a20, double a01, double a11, double a21)
    {
      this.a00 = a00;
      this.a01 = a01;
      this.a02 = a10*a21 - a11*a20;
      this.a03 = 0.0;

      this.a10 = a10;
      this.a11 = a11;
      this.a12 = a01*a20 - a00*a21;
      this.a13 = 0.0;

      this.a20 = a20;
      this.a21 = a21;
      this.a22 = a00*a11 - a01*a10;
      this.a23 = 0.0;

      this.a33 = 1.0;
    }

    /// <summary>
    /// A factor of exactly 1.0 returns the shared Identity. Any other factor is stored as a33 =
    /// 1/scaleFactor, so factor 2 gives a33 = 0.5, and the point (1,0,0) maps to (2,0,0) after the
    /// division by w.
    /// </summary>
    public static Matrix CreateScale(double scaleFactor)
    {
      if (scaleFactor == 1.0)
        return Matrix.Identity;

      return new Matrix(scaleFactor);
    }

    /// <summary>
    /// Performs a check of lengthIsPositive via <see cref="Accuracy"/>.
    /// This is done in DEBUG/Conditional blocks, as they have an overhead.
    /// </summary>
    [Conditional("DEBUG")]
    static private void AssertLengthIsPositive(double scaleFactor)
    {
      /* Explicitly throw away returned value */
      Accuracy.LengthIsPositive(scaleFactor);
    }

    private Matrix(double scaleFactor)
    {
      this.a00 = 1;
      this.a01 = 0;
      this.a02 = 0;
      this.a03 = 0;

      this.a10 = 0;
      this.a11 = 1;
      this.a12 = 0;
      this.a13 = 0;

      this.a20 = 0;
      this.a21 = 0;
      this.a22 = 1;
      this.a23 = 0;

      this.a33 = 1.0 / scaleFactor;
    }

    static public Matrix CreateScaleThenTranslation(double x, double y, double z, double scaleFactor)
    {
      Matrix matrix;

      if (scaleFactor == 1)
        matrix = new Matrix(x, y, z);
      else
      {
        // The translation is pre-divided by the scale because point mapping and Translation divide
        // a03..a23 by a33. With scale 2 and x = 3: a03 = 1.5 and a33 = 0.5, so point x = 1 maps to
        // (1 + 1.5) / 0.5 = 5 = 2·1 + 3, and Translation reads back 3.
        double bigScaleFactor = 1 / scaleFactor;
        matrix = new Matrix(x * bigScaleFactor, y * bigScaleFactor, z * bigScaleFactor, bigScaleFactor);
      }
      return matrix;
    }

    static public Matrix CreateScaleThenTranslation(Vector translation, double scaleFactor)
    {
      Matrix matrix;
      if (scaleFactor == 1)
        matrix = new Matrix(translation.X, translation.Y, translation.Z);
      else
      {
        // Same pre-division as the double overload: each component of translation is divided by
        // scaleFactor so that the later division by a33 restores it.
        double bigScaleFactor = 1 / scaleFactor;
        matrix = new Matrix(translation.X * bigScaleFactor, translation.Y * bigScaleFactor, translation.Z * bigScaleFactor, bigScaleFactor);
      }
      return matrix;
    }

    /// <summary>
    /// The right factor runs first: it shifts point to the origin, then the matrix scales and
    /// shifts back. A point q maps to point + s·(q − point), so point itself stays fixed.
    /// </summary>
    static public Matrix CreateScaleAboutPoint(double scaleFactor, Point3D point)
    {
      return (Matrix.CreateScaleThenTranslation(point - Point3D.Origin, scaleFactor)) * (Matrix.CreateTranslation(Point3D.Origin - point));
    }

    static public Matrix CreateTransformToFrame(IFrame frame)
    {
      return Matrix.CreateTransformToFrame(frame.Origin, frame.DirX, frame.DirY);
    }
    /// <summary>
    /// Maps frame-local coordinates to world coordinates. The rotation puts the local axes onto
    /// dirX, dirY and their cross product, and the translation then moves the local origin to
    /// origin.
    /// </summary>
    static public Matrix CreateTransformToFrame(Point3D origin, Direction dirX, Direction dirY)
    {
      return Matrix.CreateTranslation(origin - Point3D.Origin)
           * Matrix.CreateRotation(dirX, dirY);
    }
    static public Matrix CreateTransformFromFrameToFrame(IFrame oldFrame, IFrame newFrame)
    {
      // t1 takes world coordinates into oldFrame's local coordinates, and t2 places those
      // coordinates in newFrame, so geometry keeps its pose relative to the frame as it moves.
      // Inverse returns its result through the validating constructor.
      Matrix t1 = Matrix.CreateTransformToFrame(oldFrame).Inverse;
      Matrix t2 = Matrix.CreateTransformToFrame(newFrame);
      return t2 * t1;
    }

    static public Matrix CreateRotationAboutAxis(ILine axis, double angle)
    {
      Point3D origin = axis.Origin;
      Direction direction = axis.Direction;

      // The images of the world X and Y axes under rotation about the axis direction define the
      // rotation block. The translations around it then move the fixed axis from the world origin
      // to axis.Origin.
      Direction newX = direction.RotateVector(Direction.DirX.UnitVector, angle).Direction;
      Direction newY = direction.RotateVector(Direction.DirY.UnitVector, angle).Direction;

      return Matrix.CreateTranslation(origin - Point3D.Origin)
           * Matrix.CreateRotation(newX, newY)
           * Matrix.CreateTranslation(Point3D.Origin - origin);
    }

    static public Matrix CreateRotationAboutPoint(Point3D origin, Direction dir, double angle)
    {
      // Same construction as CreateRotationAboutAxis, with the axis given as a point and a
      // direction.
      Direction newX = dir.RotateVector(Direction.DirX.UnitVector, angle).Direction;
      Direction newY = dir.RotateVector(Direction.DirY.UnitVector, angle).Direction;

      return Matrix.CreateTranslation(origin - Point3D.Origin)
           * Matrix.CreateRotation(newX, newY)
           * Matrix.CreateTranslation(Point3D.Origin - origin);
    }

    static public Matrix CreateTransformFromPlaneToPlane(IPlane srcPlane, IPlane dstPlane, Direction? parallelAxis = null)
    {
      // Applied right to left: back moves the source plane's origin to the world origin. rot comes
      // from AngleHelper, called with the destination direction first, then the source direction
      // and the optional parallelAxis. forth then moves the result to the destination origin.
      Matrix back = Matrix.CreateTranslation(Point3D.Origin - srcPlane.Origin);
      Matrix rot = AngleHelper.CreateRotation(dstPlane.Direction, srcPlane.Direction,parallelAxis);
      Matrix forth = Matrix.CreateTranslation(dstPlane.Origin - Point3D.Origin);
      return forth * rot * back;
    }

    #region Read-Only Indexer

    public double this[int i, int j]
    {
      get
      {
        // Row 3, columns 0–2, return the constant zeros. Any i or j outside 0..3 falls out of the
        // switches to the final throw.
        switch (i)
        {
          case 0:
          {
            switch (j)
            {
              case 0:
                return this.a00;
              case 1:
                return this.a01;
              case 2:
                return this.a02;
              case 3:
                return this.a03;
            }
          }
            break;
          case 1:
          {
            switch (j)
            {
              case 0:
                return this.a10;
              case 1:
                return this.a11;
              case 2:
                return this.a12;
              case 3:
                return this.a13;
            }
          }
            break;
          case 2:
          {
            switch (j)
            {
              case 0:
                return this.a20;
              case 1:
                return this.a21;
              case 2:
                return this.a22;
              case 3:
                return this.a23;
            }
          }
            break;
          case 3:
          {
            switch (j)
            {
              case 0:
                return a30;
              case 1:
                return a31;
              case 2:
                return a32;
              case 3:
                return this.a33;
            }
          }
            break;
        }
        throw new IndexOutOfRangeException();
      }
    }

    #endregion

    #region Public Properties

    public Direction DirX
    {
      get
      {
        return new Direction(a00, a10, a20);
      }
    }

    public Direction DirY
    {
      get
      {
        return new Direction(a01, a11, a21);
      }
    }

    /// <summary>
    /// Index 0, 1 and 2 select DirX, DirY and DirZ. Any other index throws
    /// IndexOutOfRangeException.
    /// </summary>
    public Direction GetAxisDirection(int i)
    {
      switch(i)
      {
        case 0: return DirX;
        case 1: return DirY;
        case 2: return DirZ;
        default: throw new IndexOutOfRangeException();
      }
    }

    public Direction DirZ
    {
      get
      {
        return new Direction(a02, a12, a22);
      }
    }

    /// <summary>
    /// Divides out w. For scale 2 with translation (3,0,0), the stored a03 is 1.5 and a33 is 0.5,
    /// which gives (3,0,0).
    /// </summary>
    public Vector Translation
    {
      get
      {
        return new Vector(a03 / a33, a13 / a33, a23 / a33);
      }
    }

    /// <summary>
    /// Inverse of w. For example, a33 = 0.25 gives scale 4.
    /// </summary>
    public double Scale
    {
      get
      {
        return 1 / a33;
      }
    }

    /// <summary>
    /// The shared Identity is returned as itself. Otherwise each element is a cofactor divided by
    /// det, and the terms that contain a30..a32 vanish. The result goes through the validating
    /// public constructor, so it throws ArgumentException if its block is not orthonormal within
    /// tolerance. Example: for scale 2 then translation (3,0,0), a33 = 0.5, a03 = 1.5 and det =
    /// 0.5, so the inverse has a33 = 2 and a03 = −3, giving Translation −1.5 and Scale 0.5, that is
    /// q → 0.5q − 1.5.
    /// </summary>
    public Matrix Inverse
    {
      get
      {
        if ((object) this == (object) Matrix.Identity)
          return Matrix.Identity;
        double det = this.Determinant;

        double i00 = (a12 * a23 * a30 - a13 * a22 * a30 + a13 * a21 * a32 - a11 * a23 * a32 - a12 * a21 * a33 + a11 * a22 * a33) / det;
        double i01 = (a03 * a22 * a30 - a02 * a23 * a30 - a03 * a21 * a32 + a01 * a23 * a32 + a02 * a21 * a33 - a01 * a22 * a33) / det;
        double i02 = (a02 * a13 * a30 - a03 * a12 * a30 + a03 * a11 * a32 - a01 * a13 * a32 - a02 * a11 * a33 + a01 * a12 * a33) / det;
        double i03 = (a03 * a12 * a21 - a02 * a13 * a21 - a03 * a11 * a22 + a01 * a13 * a22 + a02 * a11 * a23 - a01 * a12 * a23) / det;

        double i10 = (a13 * a22 * a30 - a12 * a23 * a30 - a13 * a20 * a32 + a10 * a23 * a32 + a12 * a20 * a33 - a10 * a22 * a33) / det;
        double i11 = (a02 * a23 * a30 - a03 * a22 * a30 + a03 * a20 * a32 - a00 * a23 * a32 - a02 * a20 * a33 + a00 * a22 * a33) / det;
        double i12 = (a03 * a12 * a30 - a02 * a13 * a30 - a03 * a10 * a32 + a00 * a13 * a32 + a02 * a10 * a33 - a00 * a12 * a33) / det;
        double i13 = (a02 * a13 * a20 - a03 * a12 * a20 + a03 * a10 * a22 - a00 * a13 * a22 - a02 * a10 * a23 + a00 * a12 * a23) / det;

        double i20 = (a11 * a23 * a30 - a13 * a21 * a30 + a13 * a20 * a31 - a10 * a23 * a31 - a11 * a20 * a33 + a10 * a21 * a33) / det;
        double i21 = (a03 * a21 * a30 - a01 * a23 * a30 - a03 * a20 * a31 + a00 * a23 * a31 + a01 * a20 * a33 - a00 * a21 * a33) / det;
        double i22 = (a01 * a13 * a30 - a03 * a11 * a30 + a03 * a10 * a31 - a00 * a13 * a31 - a01 * a10 * a33 + a00 * a11 * a33) / det;
        double i23 = (a03 * a11 * a20 - a01 * a13 * a20 - a03 * a10 * a21 + a00 * a13 * a21 + a01 * a10 * a23 - a00 * a11 * a23) / det;

        double i30 = (a12 * a21 * a30 - a11 * a22 * a30 - a12 * a20 * a31 + a10 * a22 * a31 + a11 * a20 * a32 - a10 * a21 * a32) / det;
        double i31 = (a01 * a22 * a30 - a02 * a21 * a30 + a02 * a20 * a31 - a00 * a22 * a31 - a01 * a20 * a32 + a00 * a21 * a32) / det;
        double i32 = (a02 * a11 * a30 - a01 * a12 * a30 - a02 * a10 * a31 + a00 * a12 * a31 + a01 * a10 * a32 - a00 * a11 * a32) / det;
        double i33 = (a01 * a12 * a20 - a02 * a11 * a20 + a02 * a10 * a21 - a00 * a12 * a21 - a01 * a10 * a22 + a00 * a11 * a22) / det;

        return new Matrix(i00, i01, i02, i03, i10, i11, i12, i13, i20, i21, i22, i23, i30, i31, i32, i33);
      }
    }

    /// <summary>
    /// Whether <see cref="Inverse"/> can be taken: the determinant is not zero.
    /// </summary>
    public bool IsInvertible
    {
      // Exact comparison with no tolerance, so a determinant as small as 1e-300 still counts as
      // invertible.
      get { return this.Determinant != 0; }
    }

    public double Determinant
    {
      get
      {
        // With a30..a32 zero, only the last six terms survive, giving a33 times the determinant of
        // the 3×3 block. Identity gives 1, CreateScale(2) gives 0.5, and a reflected block gives a
        // negative value.
        return
            a03 * a12 * a21 * a30
          - a02 * a13 * a21 * a30
          - a03 * a11 * a22 * a30
          + a01 * a13 * a22 * a30
          + a02 * a11 * a23 * a30
          - a01 * a12 * a23 * a30
          - a03 * a12 * a20 * a31
          + a02 * a13 * a20 * a31
          + a03 * a10 * a22 * a31
          - a00 * a13 * a22 * a31
          - a02 * a10 * a23 * a31
          + a00 * a12 * a23 * a31
          + a03 * a11 * a20 * a32
          - a01 * a13 * a20 * a32
          - a03 * a10 * a21 * a32
          + a00 * a13 * a21 * a32
          + a01 * a10 * a23 * a32
          - a00 * a11 * a23 * a32
          - a02 * a11 * a20 * a33
          + a01 * a12 * a20 * a33
          + a02 * a10 * a21 * a33
          - a00 * a12 * a21 * a33
          - a01 * a10 * a22 * a33
          + a00 * a11 * a22 * a33;
      }
    }

    public bool IsMirror
    {
      get
      {
        // A negative a33, which is a negative scale, also makes the determinant negative. Identity
        // is excluded before the determinant is computed.
        return !this.IsIdentity && this.Determinant < 0;
      }
    }

    public Matrix Mirror(IPlane plane)
    {
      Direction dir;
      Double angle;
      this.RotationElement.TryGetRotation(out dir, out angle);
      Matrix rotation = Matrix.CreateRotationAboutAxis(new Line(Point3D.Origin.Mirror(plane), dir.Mirror(plane)), -angle);

      Matrix translation = Matrix.CreateTranslation(this.Translation.Mirror(plane));

      return (translation * this.ScaleElement) * rotation;
    }


    /// <summary>
    /// The columns are the images of the world axes under the mirror, and column 3 is the mirrored
    /// world origin. a33 is 1, and this constructor does not validate.
    /// </summary>
    private Matrix(IPlane mirrorPlane)
    {
      Direction dirX = Direction.DirX.Mirror(mirrorPlane);
      Direction dirY = Direction.DirY.Mirror(mirrorPlane);
      Direction dirZ = Direction.DirZ.Mirror(mirrorPlane);
      Point3D point = Point3D.Origin.Mirror(mirrorPlane);

      this.a00 = dirX.X;
      this.a01 = dirY.X;
      this.a02 = dirZ.X;
      this.a03 = point.X;

      this.a10 = dirX.Y;
      this.a11 = dirY.Y;
      this.a12 = dirZ.Y;
      this.a13 = point.Y;

      this.a20 = dirX.Z;
      this.a21 = dirY.Z;
      this.a22 = dirZ.Z;
      this.a23 = point.Z;

      this.a33 = 1.0;
    }

    static public Matrix CreateMirror(IPlane mirrorPlane)
    {
      return new Matrix(mirrorPlane);
    }

    public Matrix RotationElement
    {
      get
      {
        // Keeps only the X and Y columns. The translation and a33 are dropped, and Z is recomputed
        // as X × Y, so any reflection in the source is not carried over.
        return Matrix.CreateRotation(this.a00, this.a10, this.a20, this.a01, this.a11, this.a21);
      }
    }
    public Matrix TranslationElement
    {
      get
      {
        return Matrix.CreateTranslation(a03, a13, a23);
      }
    }
    public Matrix ScaleElement
    {
      get
      {
        // CreateScale(1/a33) stores 1/(1/a33), which is a33 up to rounding. It returns the shared
        // Identity when Scale is exactly 1.
        return Matrix.CreateScale(this.Scale);
      }
    }

    /// <summary>
    /// A rotation leaves the component along its axis unchanged, so each difference between a
    /// rotated axis and its original is perpendicular to the rotation axis. The cross product of
    /// any two such differences is therefore along the axis.
    /// </summary>
    public bool TryGetRotationAxis(out Direction axisDir)
    {
      Vector diffX = this.DirX - Direction.DirX;
      Vector diffY = this.DirY - Direction.DirY;
      Vector diffZ = this.DirZ - Direction.DirZ;

      Vector xy = Vector.Cross(diffX, diffY);
      Vector xz = Vector.Cross(diffX, diffZ);
      Vector yz = Vector.Cross(diffY, diffZ);
      double xyMagSqr = xy.MagnitudeSquared;
      double xzMagSqr = xz.MagnitudeSquared;
      double yzMagSqr = yz.MagnitudeSquared;
      // Picks the cross product with the largest squared magnitude, because near-parallel
      // difference vectors give a short, poorly conditioned result. Ties fall through to yz.
      if (xyMagSqr > xzMagSqr)
      {
        if (xyMagSqr > yzMagSqr)
          axisDir = xy.Direction;
        else
          axisDir = yz.Direction;
      }
      else
      {
        if (xzMagSqr > yzMagSqr)
          axisDir = xz.Direction;
        else
          axisDir = yz.Direction;
      }

      // For an identity block every difference and every cross product is zero, and that is the
      // case this check reports as false.
      return !axisDir.IsZero;
    }

    public bool TryGetRotation(out Direction direction, out double angle)
    {
      // Measures the angle by rotating a vector perpendicular to the axis. Only the 3×3 block acts
      // on it, because the Direction operator ignores translation and scale.
      if (this.TryGetRotationAxis(out direction))
      {
        Direction arb0 = direction.ArbitraryPerpendicular;
        Direction arb90 = Direction.Cross(direction, arb0);
        Direction rotated = (this * arb0);
        // atan2 of the rotated vector's components along arb90 and arb0 gives the signed angle
        // about direction. A negative angle is made positive by flipping the axis, so angle ends
        // in the range [0, π].
        angle = Math.Atan2(Vector.Dot(arb90, rotated), Vector.Dot(arb0, rotated));
        if (angle < 0)
          direction = -direction;

        angle = Math.Abs(angle);
        return true;
      }
      // When no axis is found, the outputs are defined anyway: angle 0 about DirZ.
      angle = 0;
      direction = Direction.DirZ;
      return false;
    }

    public bool TryGetRotation(out ILine axis, out double angle)
    {
      Direction direction;
      if (!this.TryGetRotation(out direction, out angle))
      {
        // On failure the axis is still defined, as a line through the origin along the fallback
        // DirZ direction.
        axis = new Line(Point3D.Origin, direction);
        return false;
      }

      // Only the translation perpendicular to the axis moves the axis off the origin. The
      // component along the axis is discarded here.
      Vector axisOffset = this.Translation.RemoveComponent(direction);
      if (axisOffset == Vector.Zero)
        axis = new Line(Point3D.Origin, direction);
      else
      {
        // The perpendicular translation is a chord between a point and its rotated image, and the
        // chord subtends the angle at the axis. The axis therefore lies on the chord's
        // perpendicular bisector, at distance (chord/2)/tan(angle/2) from its midpoint. Example:
        // angle π gives tan(π/2), which is effectively infinite, so the distance is about 0 and
        // the axis passes through the midpoint.
        Vector halfway = axisOffset / 2;
        Direction normal = Direction.Cross(direction, halfway.Direction);
        double distance = halfway.Magnitude / Math.Tan(angle / 2);
        Point3D origin = Point3D.Origin + halfway + distance * normal;
        axis = new Line(origin, direction);
      }
      return true;
    }

    public void GetEulerAngles(out double xAngle, out double yAngle, out double zAngle)
    {
      // When |a20| is 1, the Y angle is ±π/2 and the X and Z rotations share an axis. X is then
      // fixed at 0, and Z alone is solved from a01 and a02.
      if (Accuracy.EqualDoubles(Math.Abs(this.A20), 1.0))
      {
        xAngle = 0.0;
        if (this.A20 < 0.0)
        {
          yAngle = Math.PI / 2;
          zAngle = -Math.Atan2(this.A01, this.A02);
        }
        else
        {
          yAngle = -Math.PI / 2;
          zAngle = Math.Atan2(-this.A01, -this.A02);
        }
      }
      else
      {
        // Asin returns a value in [−π/2, π/2], so cosY is positive here. Dividing by it keeps the
        // signs that atan2 uses, and the values are never divided by zero because the lock case is
        // handled above.
        yAngle = -Math.Asin(this.A20);
        double cosY = Math.Cos(yAngle);
        xAngle = Math.Atan2(this.A21 / cosY, this.A22 / cosY);
        zAngle = Math.Atan2(this.A10 / cosY, this.A00 / cosY);
      }
    }

    public bool IsRightAngledRotation
    {
      get
      {
        // Every element of the 3×3 block must be 0 or ±1 within length tolerance, so any
        // quarter-turn permutation of the axes passes, with or without reflections.
        for (int i = 0; i < 3; ++i)
        {
          for (int j = 0; j < 3; ++j)
          {
            double element = this[i, j];
            if (!Accuracy.EqualLengths(0, element) && !Accuracy.EqualLengths(1, Math.Abs(element)))
              return false;
          }
        }
        return true;
      }
    }
    #endregion

    #region Public Statics

    /// <summary>
    /// Composes so that (first * second) * p equals first * (second * p); second applies first. If
    /// either operand is the shared Identity by reference, the other operand itself is returned
    /// rather than a copy. Because both bottom rows are (0,0,0,w), the translation takes first's
    /// translation times second.a33, and the w values multiply. Example: CreateScale(2) *
    /// CreateTranslation(3,0,0) has a03 = 3 and a33 = 0.5, so the origin maps to 3 / 0.5 = 6 = 2·(0
    /// + 3). The result is built through the identity constructor, so no well-formed check runs.
    /// </summary>
    public static Matrix operator *(Matrix first, Matrix second)
    {
      if ((object) first == (object) Matrix.Identity)
        return second;
      if ((object) second == (object) Matrix.Identity)
        return first;
      return new Matrix
      {
        a00 = first.a00 * second.a00 + first.a01 * second.a10 + first.a02 * second.a20,
        a01 = first.a00 * second.a01 + first.a01 * second.a11 + first.a02 * second.a21,
        a02 = first.a00 * second.a02 + first.a01 * second.a12 + first.a02 * second.a22,
        a03 = first.a00 * second.a03 + first.a01 * second.a13 + first.a02 * second.a23 + first.a03 * second.a33,

        a10 = first.a10 * second.a00 + first.a11 * second.a10 + first.a12 * second.a20,
        a11 = first.a10 * second.a01 + first.a11 * second.a11 + first.a12 * second.a21,
        a12 = first.a10 * second.a02 + first.a11 * second.a12 + first.a12 * second.a22,
        a13 = first.a10 * second.a03 + first.a11 * second.a13 + first.a12 * second.a23 + first.a13 * second.a33,

        a20 = first.a20 * second.a00 + first.a21 * second.a10 + first.a22 * second.a20,
        a21 = first.a20 * second.a01 + first.a21 * second.a11 + first.a22 * second.a21,
        a22 = first.a20 * second.a02 + first.a21 * second.a12 + first.a22 * second.a22,
        a23 = first.a20 * second.a03 + first.a21 * second.a13 + first.a22 * second.a23 + first.a23 * second.a33,

        a33 = first.a33 * second.a33
      };
    }

    public static Point3D operator *(Matrix trans, Point3D point)
    {
      if ((object) trans == (object) Matrix.Identity)
        return point;

      // Applies the block and the translation, then divides by w = a33, which is how the uniform
      // scale reaches points. With a33 = 0.5, both the coordinates and the translation are
      // doubled.
      double x = trans.a00 * point.X + trans.a01 * point.Y + trans.a02 * point.Z + trans.a03;
      double y = trans.a10 * point.X + trans.a11 * point.Y + trans.a12 * point.Z + trans.a13;
      double z = trans.a20 * point.X + trans.a21 * point.Y + trans.a22 * point.Z + trans.a23;
      double w = trans.a33;
      return new Point3D(x / w, y / w, z / w);
    }

    /// <summary>
    /// A null input returns null; otherwise the result is the same as the operator.
    /// </summary>
    public Point3D? CreateTransformedCopy(Point3D? point)
    {
      if (point == null)
        return null;
      return this * point.Value;
    }

    public static Vector operator *(Matrix trans, Vector vec)
    {
      if ((object) trans == (object) Matrix.Identity)
        return vec;

      // Vectors get no translation and no division by w, so the scale is applied explicitly as
      // 1/a33.
      double scale = trans.Scale;
      return new Vector
      (
        scale * (trans.a00 * vec.X + trans.a01 * vec.Y + trans.a02 * vec.Z),
        scale * (trans.a10 * vec.X + trans.a11 * vec.Y + trans.a12 * vec.Z),
        scale * (trans.a20 * vec.X + trans.a21 * vec.Y + trans.a22 * vec.Z)
      );
    }

    public Vector? CreateTransformedCopy(Vector? vec)
    {
      if (vec == null)
        return null;
      return this * vec.Value;
    }

    public static Direction operator *(Matrix trans, Direction dir)
    {
      if ((object) trans == (object) Matrix.Identity)
        return dir;
      // A zero direction is returned as Direction.Zero. Otherwise only the 3×3 block applies, with
      // no translation or scale.
      if (dir.IsZero)
        return Direction.Zero;

      return new Direction
      (
        trans.a00 * dir.X + trans.a01 * dir.Y + trans.a02 * dir.Z,
        trans.a10 * dir.X + trans.a11 * dir.Y + trans.a12 * dir.Z,
        trans.a20 * dir.X + trans.a21 * dir.Y + trans.a22 * dir.Z
      );
    }

    public Direction? CreateTransformedCopy(Direction? dir)
    {
      if (dir == null)
        return null;
      return this * dir.Value;
    }

    public static double operator *(Matrix trans, double length)
    {
      if ((object) trans == (object) Matrix.Identity)
        return length;
      // Lengths pick up only the uniform scale, for example 1/a33 = 2 turns 5 into 10.
      return trans.Scale * length;
    }

    public double? CreateTransformedCopy(double? length)
    {
      if (length == null)
        return null;
      return this * length.Value;
    }

    public static bool operator ==(Matrix first, Matrix second)
    {
      // The same reference, including two nulls, is equal. A single null is unequal to any matrix.
      if ((object) first == (object) second)
        return true;

      if ((object) first == null || (object) second == null)
        return false;

      // Each of the 13 stored elements is compared within Accuracy tolerance; the constant
      // bottom-row zeros are not compared.
      return Accuracy.EqualDoubles(first.a00, second.a00)
        && Accuracy.EqualDoubles(first.a01, second.a01)
        && Accuracy.EqualDoubles(first.a02, second.a02)
        && Accuracy.EqualDoubles(first.a03, second.a03)
        && Accuracy.EqualDoubles(first.a10, second.a10)
        && Accuracy.EqualDoubles(first.a11, second.a11)
        && Accuracy.EqualDoubles(first.a12, second.a12)
        && Accuracy.EqualDoubles(first.a13, second.a13)
        && Accuracy.EqualDoubles(first.a20, second.a20)
        && Accuracy.EqualDoubles(first.a21, second.a21)
        && Accuracy.EqualDoubles(first.a22, second.a22)
        && Accuracy.EqualDoubles(first.a23, second.a23)
        && Accuracy.EqualDoubles(first.a33, second.a33);
    }

    public static bool operator !=(Matrix first, Matrix second)
    {
      return !(first == second);
    }

    public Matrix WellFormed
    {
      get
      {
        // Gram–Schmidt orthonormalisation: X is column 0 normalised, Y is column 1 with its part
        // along X removed, then normalised.
        Vector col0 = new Vector(a00, a10, a20);
        Vector col1 = new Vector(a01, a11, a21);
        Vector col2 = new Vector(a02, a12, a22);
        Direction dirX = col0.Direction;
        Direction dirY = (col1 - Vector.Dot(col1, dirX) * dirX).Direction;
        // Z is rebuilt from X and Y, then flipped when the original column 2 points the other way,
        // so a left-handed block stays left-handed.
        Direction dirZ = Direction.Cross(dirX, dirY);
        if (Vector.Dot(dirZ, col2) < 0)
          dirZ = -dirZ;

        // The translation column and a33 are kept as they are. The validating constructor still
        // throws if a33 is zero or a column degenerates, for example if column 1 was parallel to
        // column 0.
        return new Matrix
        (
          dirX.X, dirY.X, dirZ.X, this.a03,
          dirX.Y, dirY.Y, dirZ.Y, this.a13,
          dirX.Z, dirY.Z, dirZ.Z, this.a23,
          0, 0, 0, a33
        );
      }
   }
    #endregion

    #region Overridden Methods

    public override string ToString()
    {
      // Row-major across four lines separated by "\n", rounded to at most five decimals and
      // formatted with the current culture. Use ToStringFullPrecision for exact values.
      return String.Format(
        "{0:0.#####},{1:0.#####},{2:0.#####},{3:0.#####},\n"
        + "{4:0.#####},{5:0.#####},{6:0.#####},{7:0.#####},\n"
        + "{8:0.#####},{9:0.#####},{10:0.#####},{11:0.#####},\n"
        + "{12:0.#####},{13:0.#####},{14:0.#####},{15:0.#####}",
        a00, a01, a02, a03,
        a10, a11, a12, a13,
        a20, a21, a22, a23,
        a30, a31, a32, a33
        );
    }

    public double[] ToDouble()
    {
      return new double[16] {  a00, a01, a02, a03,
                               a10, a11, a12, a13,
                               a20, a21, a22, a23,
                               a30, a31, a32, a33  };
    }

    public IEnumerable<double> GetElements()
    {
      return Walk.Over(ToDouble());
    }

    public string ToStringFullPrecision()
    {
      string result = StringHelper.ConvertToInvariantString(this);
      // Each space in the invariant string is replaced by a comma.
      return result.Replace(' ', ','); // comma, not cultural specific
    }
    public static Matrix SetStringFullPrecision(double a00, double a01, double a02, double a03,
                                                double a10, double a11, double a12, double a13,
                                                double a20, double a21, double a22, double a23,
                                                double a30, double a31, double a32, double a33)
    {
       // Forwards to Create, so exact identity returns the shared instance and any other values
       // are validated.
       return Create(a00, a01, a02, a03, a10, a11, a12, a13, a20, a21, a22, a23, a30, a31, a32, a33);
    }

    public override bool Equals(object obj)
    {
      // A non-Matrix argument becomes null through "as", and == then returns false because this is
      // not null.
      return (this == (obj as Matrix));
    }

    public override int GetHashCode()
    {
      // Equality is tolerant and not transitive, so equal matrices must share one hash code.
      return 0;
    }

    #endregion

    #region IGeometryMapping members
    public TValue Map<TValue>(TValue old) where TValue : IHasGeometry
    {
      // IGeometry is tried first, so a value that is both IGeometry and ITrimmedCurve goes through
      // its own CreateTransformedCopy. Any other type throws ArgumentException.
      IGeometry geom = old as IGeometry;
      if (geom != null)
        return (TValue)(object)geom.CreateTransformedCopy(this);

      ITrimmedCurve curve = old as ITrimmedCurve;
      if (curve != null)
        return (TValue)(object) TrimmedCurve.Create(curve, this);

      throw new ArgumentException();
    }
    #endregion

    public Point3D Map(Point3D old)
    {
      return (this * old);
    }

    public IGeometryMapping CreateTransformedCopy(Matrix matrix)
    {
      // Returns this * matrix, so the argument is applied before this transform.
      return this * matrix;
    }

    private static string To22chars()
    {
      return "          -           ";
    }

    private static string To22chars(double x)
    {
      string s = String.Format("{0}", x);
      string ps = "";

      int m = s.Length;
      int p = 22 - m;
      if (22 - m < 0)
        s = s.Remove(22);
      int b = p / 2;
      int e = p - b;
      int i;
      for (i = 0; i < b; i++) ps += " ";
      ps += s;
      for (i = 0; i < e; i++) ps += " ";
      return ps;
    }

    public void Print()
    {
      Print("");
    }

    public void Print(string s)
    {
      int n = s.Length;
    }

    public PIMatrix GetTransferObject()
    {
      return new PIMatrix(this);
    }
  }
}
