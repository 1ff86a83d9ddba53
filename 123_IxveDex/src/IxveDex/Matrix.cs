/*
 * Holds transforms made of a rotation, a translation and a uniform scale as a 4x4 matrix: the
 * first three columns are the images of the X, Y and Z axes, the fourth column is a translation,
 * and the bottom-right entry A33 is the reciprocal of the scale. Constructors and factory methods
 * build translations, rotations and scales, which compose with the * operator. Applying a matrix
 * to points, vectors, directions or lengths divides by A33 wherever scale applies. Identity tests
 * compare against the shared Identity instance by reference, so only results returned as that
 * instance skip the arithmetic. IsWellFormed, checked by several constructors and by composition,
 * requires orthonormal axis columns and a nonzero A33.
 */
using System;
using System.Diagnostics;
using OblaLio.Geometry;

namespace DxWrapper
{
    /// <summary>
    /// Entries are named A followed by row and column. The bottom row's first three entries are the
    /// static A30, A31 and A32, so each instance stores only thirteen values.
    /// </summary>
    public class Matrix
    {

        /// <summary>
        /// Stores 1/scaleFactor in A33. For example, CreateScale(2) gives A33 = 0.5, so the point
        /// (1, 2, 3) maps to (2, 4, 6) after the point operator divides by A33.
        /// </summary>
        public Matrix(double scaleFactor)
        {
            A00 = 1.0;
            A01 = 0.0;
            A02 = 0.0;
            A03 = 0.0;
            A10 = 0.0;
            A11 = 1.0;
            A12 = 0.0;
            A13 = 0.0;
            A20 = 0.0;
            A21 = 0.0;
            A22 = 1.0;
            A23 = 0.0;
            A33 = 1.0 / scaleFactor;
            Debug.Assert(IsWellFormed);
        }


        /// <summary>
        /// The arguments are the X column and then the Y column; the Z column is their cross
        /// product X × Y, so X (1,0,0) and Y (0,1,0) give Z (0,0,1). The well-formedness check is a
        /// Debug.Assert, so release builds accept non-orthonormal input.
        /// </summary>
        public Matrix(double a00, double a10, double a20,
             double a01, double a11, double a21)
        {
            A00 = a00;
            A01 = a01;
            A02 = a10 * a21 - a20 * a11;
            A03 = 0.0;
            A10 = a10;
            A11 = a11;
            A12 = a20 * a01 - a00 * a21;
            A13 = 0.0;
            A20 = a20;
            A21 = a21;
            A22 = a00 * a11 - a10 * a01;
            A23 = 0.0;
            A33 = 1.0;
            Debug.Assert(IsWellFormed);
        }

        /// <summary>
        /// Builds an identity rotation with x, y and z in the translation column and an A33 of 1.
        /// Unlike the other checking constructors it does not test IsWellFormed, which holds anyway
        /// because the axis columns stay unit.
        /// </summary>
        public Matrix(double x, double y, double z)
        {
            A00 = 1.0;
            A01 = 0.0;
            A02 = 0.0;
            A03 = x;
            A10 = 0.0;
            A11 = 1.0;
            A12 = 0.0;
            A13 = y;
            A20 = 0.0;
            A21 = 0.0;
            A22 = 1.0;
            A23 = z;
            A33 = 1.0;
        }

        /// <summary>
        /// Accepts two row-major layouts and throws for any other length; after either layout it
        /// throws if the result is not well formed.
        /// </summary>
        public Matrix(double[] a)
        {
            int length = a.Length;
            switch (length)
            {
                // Ten values: three rows of (X column entry, Y column entry, translation), then
                // A33. The Z column is rebuilt as the cross product of the X and Y columns, as in
                // the six-value constructor.
                case 10:
                    A00 = a[0];
                    A01 = a[1];
                    A03 = a[2];
                    A10 = a[3];
                    A11 = a[4];
                    A13 = a[5];
                    A20 = a[6];
                    A21 = a[7];
                    A23 = a[8];
                    A33 = a[9];
                    A02 = A10 * A21 - A20 * A11;
                    A12 = A20 * A01 - A00 * A21;
                    A22 = A00 * A11 - A10 * A01;
                    break;
                // Sixteen values as a full row-major 4x4. a[12] to a[14] are ignored because the
                // bottom row lives in the static A30 to A32, and a[15] becomes A33.
                case 16:
                    A00 = a[0];
                    A01 = a[1];
                    A02 = a[2];
                    A03 = a[3];
                    A10 = a[4];
                    A11 = a[5];
                    A12 = a[6];
                    A13 = a[7];
                    A20 = a[8];
                    A21 = a[9];
                    A22 = a[10];
                    A23 = a[11];
                    A33 = a[15];
                    break;
                default:
                    throw new Exception();
            }
            if (!IsWellFormed)
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// Takes row-major entries. a30, a31 and a32 are not stored; debug builds only compare them
        /// with the static bottom row. Inverse and WellFormed build their results here, so a result
        /// failing IsWellFormed throws.
        /// </summary>
        public Matrix(double a00, double a01, double a02, double a03,
             double a10, double a11, double a12, double a13,
             double a20, double a21, double a22, double a23,
             double a30, double a31, double a32, double a33)
        {
            A00 = a00;
            A01 = a01;
            A02 = a02;
            A03 = a03;
            A10 = a10;
            A11 = a11;
            A12 = a12;
            A13 = a13;
            A20 = a20;
            A21 = a21;
            A22 = a22;
            A23 = a23;
            A33 = a33;
            Debug.Assert(Accuracy.EqualDoubles(A30, a30), "Accuracy::EqualDoubles(Matrix.a30, a30)");
            Debug.Assert(Accuracy.EqualDoubles(A31, a31), "Accuracy::EqualDoubles(Matrix.a31, a31)");
            Debug.Assert(Accuracy.EqualDoubles(A32, a32), "Accuracy::EqualDoubles(Matrix.a32, a32)");
            if (!IsWellFormed)
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// Fills in identity values in a new object. This instance is not the shared Identity, so
        /// IsIdentity is false for it and the operators do not take their identity shortcuts.
        /// </summary>
        public Matrix()
        {
            A00 = 1.0;
            A01 = 0.0;
            A02 = 0.0;
            A03 = 0.0;
            A10 = 0.0;
            A11 = 1.0;
            A12 = 0.0;
            A13 = 0.0;
            A20 = 0.0;
            A21 = 0.0;
            A22 = 1.0;
            A23 = 0.0;
            A33 = 1.0;
        }

        // Summary:
        //     Check if a matrix is the identity matrix.
        public bool IsIdentity
        {
            get
            {
                // Matrix does not overload ==, so this compares references: only the shared
                // Identity object counts, not a separate matrix holding identity values.
                bool result = this == Identity;
                return result;
            }
        }

        public static bool IsExactlyIdentity(double[] a)
        {
            // Checks only the ten-value layout, with exact comparisons. A sixteen-value identity
            // array, or one with tiny rounding errors, returns false and goes through the
            // constructor.
            bool result = a != null && a.Length == 10 && a[0] == 1.0 && a[1] == 0.0 && a[2] == 0.0 && a[3] == 0.0 && a[4] == 1.0 && a[5] == 0.0 && a[6] == 0.0 && a[7] == 0.0 && a[8] == 0.0 && a[9] == 1.0;
            return result;
        }

        public static Matrix Create(double[] a)
        {
            Matrix result;
            // Returning the shared instance lets later IsIdentity, Inverse and operator calls
            // recognise the identity by reference.
            if (IsExactlyIdentity(a))
            {
                result = Identity;
            }
            else
            {
                result = new Matrix(a);
            }
            return result;
        }

        // Summary:
        //     Check if a matrix is well formed.
        public bool IsWellFormed
        {
            get
            {
                bool result;
                // An A33 of zero would make every divide by it in Translation, Scale and the
                // operators undefined.
                if (Accuracy.EqualDoubles(A33, 0.0))
                {
                    result = false;
                }
                else
                {
                    // The axis columns must be unit length and pairwise orthogonal within Accuracy
                    // tolerances; the translation column is not limited.
                    Vector columnX = new Vector(A00, A10, A20);
                    Vector columnY = new Vector(A01, A11, A21);
                    Vector columnZ = new Vector(A02, A12, A22);
                    if (!columnX.IsLength(1.0))
                    {
                        result = false;
                    }
                    else if (!columnY.IsLength(1.0))
                    {
                        result = false;
                    }
                    else if (!columnZ.IsLength(1.0))
                    {
                        result = false;
                    }
                    else if (!Accuracy.LengthIsZero(Vector.Dot(columnX, columnY)))
                    {
                        result = false;
                    }
                    else if (!Accuracy.LengthIsZero(Vector.Dot(columnY, columnZ)))
                    {
                        result = false;
                    }
                    else if (!Accuracy.LengthIsZero(Vector.Dot(columnZ, columnX)))
                    {
                        result = false;
                    }
                    else
                    {
                        // The cross product is not compared with the stored Z column, so a Z
                        // column of either sign passes this test.
                        Vector cross = Vector.Cross(columnX, columnY);
                        result = cross.IsLength(1.0);
                    }
                }
                return result;
            }
        }

        // Summary:
        //     Creates a transformation that translates geometry.
        public static Matrix CreateTranslation(double x, double y, double z)
        {
            return new Matrix(x, y, z);
        }

        // Summary:
        //     Creates a transformation that translates geometry.
        public static Matrix CreateTranslation(Vector translation)
        {
            return new Matrix(translation.X, translation.Y, translation.Z);
        }

        // Summary:
        //     Creates a transformation that rotates geometry.
        public static Matrix CreateRotation(double a00, double a10, double a20, double a01, double a11, double a21)
        {
            return new Matrix(a00, a10, a20, a01, a11, a21);
        }

        // Summary:
        //     Creates a transformation that rotates geometry.
        public static Matrix CreateRotation(Direction dirX, Direction dirY)
        {
            // The direction components become the X and Y columns, and the six-value constructor
            // derives Z as their cross product.
            return new Matrix(dirX.X, dirX.Y, dirX.Z, dirY.X, dirY.Y, dirY.Z);
        }

        // Summary:
        //     Creates a transformation that scales geometry.
        public static Matrix CreateScale(double scaleFactor)
        {
            Matrix result;
            // Exact comparison with 1.0; returning the shared Identity keeps the reference-based
            // identity shortcuts working.
            if (scaleFactor == 1.0)
            {
                result = Identity;
            }
            else
            {
                result = new Matrix(scaleFactor);
            }
            return result;
        }

        // Summary:
        //     Creates a matrix that rotates about the input axis by the given angle.
        public static Matrix CreateRotationAboutAxis(Line3D axis, double angle)
        {
            // Builds the rotation from where the unit X and Y axes land when turned about the axis
            // direction. It then wraps the rotation in translations so that it turns about the
            // axis line rather than the world origin.
            Point3D origin = axis.Origin;
            Direction direction;
            Vector vector;
            direction = Direction.DirX;
            vector = direction.UnitVector;
            Direction rotatedX = axis.Direction.RotateVector(vector, angle).Direction;
            direction = Direction.DirY;
            vector = direction.UnitVector;
            Direction rotatedY = axis.Direction.RotateVector(vector, angle).Direction;
            Vector v = Point3D.Origin - origin;
            // A product applies to a point from right to left: shift by v so the axis origin sits
            // at the world origin, rotate, then shift back. For an axis through (1,0,0) along Z
            // and a quarter turn, (2,0,0) goes to (1,0,0), then to (0,±1,0), then to (1,±1,0).
            return Matrix.CreateTranslation(origin - Point3D.Origin) * Matrix.CreateRotation(rotatedX, rotatedY) * Matrix.CreateTranslation(v);
        }

        // Summary:
        //     Gets the direction corresponding to the x direction.
        public Direction DirX
        {
            get
            {
                return new Direction(A00, A10, A20);
            }
        }

        public Direction DirY
        {
            get
            {
                return new Direction(A01, A11, A21);
            }
        }

        public Direction DirZ
        {
            get
            {
                return new Direction(A02, A12, A22);
            }
        }

        // Summary:
        //     Gets the translation of a transformation.
        public Vector Translation
        {
            get
            {
                double a33 = A33;
                // The stored column is divided by A33 because the point operator divides its whole
                // result by it. For example, a translation of (5,0,0) composed after a scale of 2
                // stores A03 = 2.5 and A33 = 0.5, which gives a translation of 5.
                Vector result = new Vector(A03 / a33, A13 / a33, A23 / a33);
                return result;
            }
        }

        public double Scale
        {
            get
            {
                // The scale is the reciprocal of A33, so an A33 of 0.5 means a scale of 2.
                double result = 1.0 / A33;
                return result;
            }
        }

        // Summary:
        //     The inverse of a transformation.
        public Matrix Inverse
        {
            get
            {
                Matrix result;
                // Only the shared Identity instance takes this shortcut, matched by reference.
                if (object.ReferenceEquals(this, Identity))
                {
                    result = Identity;
                }
                else
                {
                    // Computes the general 4x4 inverse as cofactors over the determinant,
                    // including the static bottom row. For rotation R, translation t and A33 = a,
                    // the result has rotation Rᵀ, translation −Rᵀt/a and A33 = 1/a; a scale-2
                    // matrix (A33 = 0.5) inverts to A33 = 2.
                    double determinant = Determinant;
                    Debug.Assert(Accuracy.CompareDoubles(determinant, 0.0) != 0);
                    double inv00 = (A23 * A12 * A31 - A22 * A13 * A31 + A21 * A13 * A32 - A11 * A23 * A32 - A21 * A12 * A33 + A11 * A22 * A33) / determinant;
                    double inv01 = (A22 * A03 * A31 - A02 * A23 * A31 - A03 * A21 * A32 + A01 * A23 * A32 + A02 * A21 * A33 - A01 * A22 * A33) / determinant;
                    double inv02 = (A13 * A02 * A31 - A03 * A12 * A31 + A03 * A11 * A32 - A01 * A13 * A32 - A02 * A11 * A33 + A01 * A12 * A33) / determinant;
                    double inv03 = (A03 * A12 * A21 - A02 * A13 * A21 - A03 * A11 * A22 + A01 * A13 * A22 + A02 * A11 * A23 - A01 * A12 * A23) / determinant;
                    double inv10 = (A30 * A13 * A22 - A23 * A12 * A30 - A20 * A13 * A32 + A10 * A23 * A32 + A20 * A12 * A33 - A10 * A22 * A33) / determinant;
                    double inv11 = (A02 * A23 * A30 - A30 * A03 * A22 + A20 * A03 * A32 - A00 * A23 * A32 - A20 * A02 * A33 + A00 * A22 * A33) / determinant;
                    double inv12 = (A30 * A12 * A03 - A02 * A13 * A30 - A10 * A03 * A32 + A00 * A13 * A32 + A02 * A10 * A33 - A00 * A12 * A33) / determinant;
                    double inv13 = (A02 * A13 * A20 - A03 * A12 * A20 + A03 * A10 * A22 - A00 * A13 * A22 - A02 * A10 * A23 + A00 * A12 * A23) / determinant;
                    double inv20 = (A11 * A23 * A30 - A21 * A13 * A30 + A20 * A13 * A31 - A10 * A23 * A31 - A20 * A11 * A33 + A10 * A21 * A33) / determinant;
                    double inv21 = (A21 * A03 * A30 - A01 * A23 * A30 - A20 * A03 * A31 + A00 * A23 * A31 + A20 * A01 * A33 - A00 * A21 * A33) / determinant;
                    double inv22 = (A13 * A01 * A30 - A03 * A11 * A30 + A10 * A03 * A31 - A00 * A13 * A31 + A00 * A11 * A33 - A10 * A01 * A33) / determinant;
                    double inv23 = (A03 * A11 * A20 - A10 * A03 * A21 - A01 * A13 * A20 + A00 * A13 * A21 + A10 * A01 * A23 - A00 * A11 * A23) / determinant;
                    double inv30 = (A12 * A21 * A30 - A11 * A22 * A30 + A11 * A20 * A32 - A10 * A21 * A32 - A20 * A12 * A31 + A10 * A22 * A31) / determinant;
                    double inv31 = (A01 * A22 * A30 - A02 * A21 * A30 + A20 * A02 * A31 - A00 * A22 * A31 + A21 * A00 * A32 - A20 * A01 * A32) / determinant;
                    double inv32 = (A02 * A11 * A30 - A01 * A12 * A30 - A10 * A02 * A31 + A00 * A12 * A31 + A10 * A01 * A32 - A11 * A00 * A32) / determinant;
                    double inv33 = (A01 * A12 * A20 - A02 * A11 * A20 + A10 * A02 * A21 - A00 * A12 * A21 - A10 * A01 * A22 + A00 * A11 * A22) / determinant;
                    // Goes through the sixteen-value constructor, which throws if the computed
                    // inverse is not well formed and, in debug builds, asserts that inv30 to inv32
                    // equal the static bottom row.
                    result = new Matrix(inv00, inv01, inv02, inv03, inv10, inv11, inv12, inv13, inv20, inv21, inv22, inv23, inv30, inv31, inv32, inv33);
                }
                return result;
            }
        }

        public double Determinant
        {
            get
            {
                // Full 4x4 expansion. With A30 to A32 at zero, every term containing them drops
                // out, leaving A33 times the determinant of the axis columns.
                double result = A30 * A12 * A03 * A21 - A30 * A13 * A02 * A21 - A30 * A11 * A03 * A22 + A30 * A01 * A13 * A22 + A30 * A11 * A02 * A23 - A30 * A01 * A12 * A23
                    - A31 * A12 * A03 * A20 + A31 * A13 * A02 * A20 + A31 * A10 * A03 * A22 - A31 * A00 * A13 * A22 - A31 * A10 * A02 * A23 + A31 * A00 * A12 * A23
                    + A32 * A11 * A03 * A20 - A32 * A01 * A13 * A20 - A32 * A10 * A03 * A21 + A32 * A00 * A13 * A21 + A32 * A10 * A01 * A23 - A32 * A00 * A11 * A23
                    - A11 * A02 * A20 * A33 + A01 * A12 * A20 * A33 + A10 * A02 * A21 * A33 - A00 * A12 * A21 * A33 - A10 * A01 * A22 * A33 + A00 * A11 * A22 * A33;
                return result;
            }
        }

        public Matrix RotationElement
        {
            get
            {
                // Keeps the X and Y columns and rebuilds Z as their cross product; translation and
                // scale are dropped.
                return new Matrix(A00, A10, A20, A01, A11, A21);
            }
        }

        public Matrix TranslationElement
        {
            get
            {
                // Uses the stored A03, A13 and A23 as they are, without dividing by A33 as
                // Translation does, so the two agree only when A33 is 1.
                Matrix result = new Matrix(A03, A13, A23);
                return result;
            }
        }

        public Matrix ScaleElement
        {
            get
            {
                // Exact comparison; when A33 is exactly 1 this returns the shared Identity.
                double scale = 1.0 / A33;
                Matrix result;
                if (scale == 1.0)
                {
                    result = Identity;
                }
                else
                {
                    result = new Matrix(scale);
                }
                return result;
            }
        }

        // Summary:
        //     Apply scaling of a transformation to a vector.
        public static double operator *(Matrix trans, double length)
        {
            Debug.Assert(trans != null, "trans != nullptr");
            double result;
            if (trans == Identity)
            {
                result = length;
            }
            else
            {
                // Lengths are only scaled: an A33 of 0.5 maps a length of 3 to 6, and rotation and
                // translation have no effect.
                result = 1.0 / trans.A33 * length;
            }
            return result;
        }

        // Summary:
        //     Apply a transformation to a direction.
        public static Direction operator *(Matrix trans, Direction dir)
        {
            Debug.Assert(trans != null, "trans != nullptr");
            Direction result;
            if (trans == Identity)
            {
                result = dir;
            }
            else if (dir.IsZero)
            {
                // A zero direction maps to Direction.Zero without any multiplication.
                result = Direction.Zero;
            }
            else
            {
                double y = dir.Y;
                double x = dir.X;
                double z = dir.Z;
                // Only the axis columns are applied, so directions ignore both translation and
                // scale.
                result = new Direction(trans.A00 * x + trans.A01 * y + trans.A02 * z, trans.A10 * x + trans.A11 * y + trans.A12 * z, trans.A20 * x + trans.A21 * y + trans.A22 * z);
            }
            return result;
        }

        // Summary:
        //     Apply a transformation to a vector.
        public static Vector operator *(Matrix trans, Vector vec)
        {
            Debug.Assert(trans != null, "trans != nullptr");
            Vector result;
            if (trans == Identity)
            {
                result = vec;
            }
            else
            {
                // Vectors get the rotation and the scale 1/A33 but no translation; with identity
                // axes and an A33 of 0.5, (1,0,0) becomes (2,0,0).
                double scale = 1.0 / trans.A33;
                double y = vec.Y;
                double x = vec.X;
                double z = vec.Z;
                result = new Vector((trans.A00 * x + trans.A01 * y + trans.A02 * z) * scale, (trans.A10 * x + trans.A11 * y + trans.A12 * z) * scale, (trans.A20 * x + trans.A21 * y + trans.A22 * z) * scale);
            }
            return result;
        }

        // Summary:
        //     Apply a transformation to a point.
        public static Point3D operator *(Matrix trans, Point3D point)
        {
            Debug.Assert(trans != null, "trans != nullptr");
            Point3D result;
            if (trans == Identity)
            {
                result = point;
            }
            else
            {
                double a = trans.A33;
                double y = point.Y;
                double x = point.X;
                double z = point.Z;
                // Points get the full transform: the axis columns plus the translation column, all
                // divided by A33. For example, a translation by (5,0,0) maps (1,0,0) to (6,0,0).
                result = new Point3D((trans.A00 * x + trans.A01 * y + trans.A02 * z + trans.A03) / a, (trans.A10 * x + trans.A11 * y + trans.A12 * z + trans.A13) / a, (trans.A20 * x + trans.A21 * y + trans.A22 * z + trans.A23) / a);
            }
            return result;
        }

        // Summary:
        //     Multiplication operator of two transformations.
        public static Matrix operator *(Matrix first, Matrix second)
        {
            Debug.Assert(first != null, "first != nullptr");
            Debug.Assert(second != null, "second != nullptr");
            Matrix result;
            // When either side is the shared Identity, this returns the other operand itself
            // rather than a new matrix. Because the fields are public, later writes to the result
            // also change that operand.
            if (object.ReferenceEquals(first, Identity))
            {
                result = second;
            }
            else if (object.ReferenceEquals(second, Identity))
            {
                result = first;
            }
            else
            {
                result = new Matrix();
                // Each entry is the full 4x4 row-by-column product with first's zero bottom row
                // dropped, so applying the result to a point equals applying second and then
                // first.
                result.A00 = first.A01 * second.A10 + first.A00 * second.A00 + first.A02 * second.A20;
                result.A01 = first.A01 * second.A11 + first.A00 * second.A01 + first.A02 * second.A21;
                result.A02 = first.A01 * second.A12 + first.A00 * second.A02 + first.A02 * second.A22;
                // The translation column gains first's translation weighted by second's A33. With
                // first a translation of (5,0,0) and second a scale of 2 (A33 = 0.5), A03 = 2.5
                // and A33 = 0.5, so (1,0,0) maps to (1 + 2.5) / 0.5 = 7: scaled, then shifted.
                result.A03 = first.A01 * second.A13 + first.A00 * second.A03 + first.A02 * second.A23 + first.A03 * second.A33;
                result.A10 = first.A11 * second.A10 + first.A10 * second.A00 + first.A12 * second.A20;
                result.A11 = first.A11 * second.A11 + first.A10 * second.A01 + first.A12 * second.A21;
                result.A12 = first.A11 * second.A12 + first.A10 * second.A02 + first.A12 * second.A22;
                result.A13 = first.A11 * second.A13 + first.A10 * second.A03 + first.A12 * second.A23 + first.A13 * second.A33;
                result.A20 = first.A21 * second.A10 + first.A20 * second.A00 + first.A22 * second.A20;
                result.A21 = first.A21 * second.A11 + first.A20 * second.A01 + first.A22 * second.A21;
                result.A22 = first.A21 * second.A12 + first.A20 * second.A02 + first.A22 * second.A22;
                result.A23 = first.A21 * second.A13 + first.A20 * second.A03 + first.A22 * second.A23 + first.A23 * second.A33;
                // Scales multiply through A33: scales of 2 and 3 give A33 = 1/2 × 1/3 = 1/6, which
                // is a scale of 6.
                result.A33 = first.A33 * second.A33;
                // This check runs only in debug builds; release builds return the product
                // unchecked.
                Debug.Assert(result.IsWellFormed);
            }
            return result;
        }

        // Summary:
        //     Orthogonalization of the rotation part of the transformation.
        public Matrix WellFormed
        {
            get
            {
                Vector columnX = new Vector(A00, A10, A20);
                Vector columnY = new Vector(A01, A11, A21);
                Vector columnZ = new Vector(A02, A12, A22);
                // Gram–Schmidt: keep the X column's direction, remove from Y its component along
                // the new X, then derive Z as the cross product of the two.
                Direction newDirX = columnX.Direction;
                Direction newDirY = (columnY - Vector.Dot(columnY, newDirX) * newDirX).Direction;
                Direction newDirZ = Direction.Cross(newDirX, newDirY);
                // The new Z is flipped when it points away from the stored Z column, so the
                // original matrix's handedness is kept.
                if (Vector.Dot(newDirZ, columnZ) < 0.0)
                {
                    newDirZ = -newDirZ;
                }
                // Arguments are row-major: each row takes the X, Y and Z components, then the
                // unchanged translation entry. A33 and the bottom row are kept, and the
                // constructor throws if the result still fails IsWellFormed.
                return new Matrix(newDirX.X, newDirY.X, newDirZ.X, A03, newDirX.Y, newDirY.Y, newDirZ.Y, A13, newDirX.Z, newDirY.Z, newDirZ.Z, A23, A30, A31, A32, A33);
            }
        }
        // Summary:
        //     The identity matrix.
        public static readonly Matrix Identity = new Matrix();

        /// <summary>
        /// These are static, so every matrix shares one bottom row instead of storing it.
        /// Determinant and Inverse read it as zero, and the sixteen-value constructor compares its
        /// arguments against it.
        /// </summary>
        public static double A30 = 0.0;

        public static double A31 = 0.0;

        public static double A32 = 0.0;

        /// <summary>
        /// Row 0, column 0. Columns 0 to 2 are the images of the X, Y and Z axes, as DirX, DirY and
        /// DirZ read them.
        /// </summary>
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

        /// <summary>
        /// Holds the reciprocal of the scale, not the scale itself; points, vectors and lengths are
        /// divided by it.
        /// </summary>
        public double A33;
    }
}
