using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// Fields hold offsets from the defaults, so default(PolylineAccuracy) reports the default
    /// errors and step. Quality 0 means 3 and anything above 10 is capped; the angle is 135/(q+1)²
    /// degrees, so quality 3 gives 8.4375. The quality form leaves chordal error and step at their
    /// defaults.
    /// </summary>
    public struct PolylineAccuracy { private readonly double maxAngularError; private readonly double maxChordalError; private readonly double maxChordalStep; public const double DefaultAngularError = 0.147262155637; public const double DefaultChordalError = 1E-05; public const double DefaultChordalStep = 0.0; public static readonly PolylineAccuracy Default = default(PolylineAccuracy); public PolylineAccuracy(int quality) { if (quality == 0) { quality = 3; } else if (quality > 10) { quality = 10; } maxAngularError = AngleHelper.ToRadians(135.0 / (double)(quality + 1) / (double)(quality + 1)) - 0.147262155637; maxChordalError = 0.0; maxChordalStep = 0.0; } public PolylineAccuracy(double maxAngularError, double maxChordalError, double maxChordalStep) { this.maxAngularError = maxAngularError - 0.147262155637; this.maxChordalError = maxChordalError - 1E-05; this.maxChordalStep = maxChordalStep - 0.0; } public double MaxAngularError => maxAngularError + 0.147262155637; public double MaxChordalError => maxChordalError + 1E-05; public double MaxChordalStep => maxChordalStep + 0.0; public bool Equals(PolylineAccuracy other) { if (maxAngularError.Equals(other.maxAngularError) && maxChordalError.Equals(other.maxChordalError)) { return maxChordalStep.Equals(other.maxChordalStep); } return false; } public override bool Equals(object obj) { if (obj is PolylineAccuracy) { return Equals((PolylineAccuracy)obj); } return false; } public override int GetHashCode() { return (maxAngularError.GetHashCode() * 397 ^ maxChordalError.GetHashCode()) * 397 ^ maxChordalStep.GetHashCode(); } public static bool operator ==(PolylineAccuracy left, PolylineAccuracy right) { return left.Equals(right); } public static bool operator !=(PolylineAccuracy left, PolylineAccuracy right) { return !left.Equals(right); } public static implicit operator PolylineAccuracy(int quality) { return new PolylineAccuracy(quality); } }
}
