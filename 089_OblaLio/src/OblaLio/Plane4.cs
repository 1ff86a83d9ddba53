using OblaLio;
using DxWrapper;
using System;

#pragma warning disable 3008 // non-CLS-compliant API

namespace OblaLio {
public struct Plane4 {
  /// <summary>
  /// X component.
  /// </summary>
  public double NormalX;
  /// <summary>
  /// Y component.
  /// </summary>
  public double NormalY;
  /// <summary>
  /// Z component.
  /// </summary>
  public double NormalZ;
  /// <summary>
  /// W component.
  /// </summary>
  public double Offset;

  /// <summary>
  /// The plane through origin with the given normal: (normal, -normal . origin), so points in front of
  /// the plane (on the normal's side) give a positive value.
  /// </summary>
  public Plane4(OblaLio.Geometry.Point3D origin, OblaLio.Geometry.Direction normal) {
    NormalX = normal.X;
    NormalY = normal.Y;
    NormalZ = normal.Z;
    Offset = -(normal.X * origin.X + normal.Y * origin.Y + normal.Z * origin.Z);
  }

  /// <summary>
  /// Normalize the plane by dividing all four coefficients by the length of (NormalX, NormalY, NormalZ).
  /// A zero-length normal sets all coefficients to zero.
  /// </summary>
  public void Normalize() {
    // Example: (0, 0, 2, 4) becomes (0, 0, 1, 2). A zero-length normal yields zeros rather than
    // NaN from dividing by zero.
    double ac = NormalX, bc = NormalY, cc = NormalZ;
    double length = Math.Sqrt(ac * ac + bc * bc + cc * cc);
    if (length != 0.0) {
      NormalX = NormalX / length;
      NormalY = NormalY / length;
      NormalZ = NormalZ / length;
      Offset = Offset / length;
    } else {
      NormalX = 0.0;
      NormalY = 0.0;
      NormalZ = 0.0;
      Offset = 0.0;
    }
  }

  /// <summary>
  /// Transform a Plane4 by a Transform4.
  /// </summary>
  /// <returns>The transformed Plane4.</returns>
  public static Plane4 operator *(Transform4 m, Plane4 p) {
    // Treats p as a row vector multiplied by m: each output coefficient is p dotted with one
    // column of m (A0j, A1j, A2j, A3j).
    Plane4 returnVal = new Plane4();
    double a = p.NormalX, b = p.NormalY, c = p.NormalZ, d = p.Offset;
    returnVal.NormalX = m.A00 * a + m.A10 * b + m.A20 * c + m.A30 * d;
    returnVal.NormalY = m.A01 * a + m.A11 * b + m.A21 * c + m.A31 * d;
    returnVal.NormalZ = m.A02 * a + m.A12 * b + m.A22 * c + m.A32 * d;
    returnVal.Offset = m.A03 * a + m.A13 * b + m.A23 * c + m.A33 * d;
    return returnVal;
  }

  /// <summary>
  /// Convert a Plane4 to a Vector4.
  /// </summary>
  /// <returns>The result Vector4.</returns>
  public Vector4 ToVector4() {
    Vector4 returnVal = new Vector4(NormalX, NormalY, NormalZ, Offset);
    return returnVal;
  }
}
}
