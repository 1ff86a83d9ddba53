/*
 * Holds a value-type set of flags and spline options that control how a modification is applied.
 * Each Get method returns a new copy with one setting changed and leaves the original untouched.
 * Equality and hashing use the same fields, so copies can be compared or used as keys.
 */
using System;

namespace OblaLio
{
    public struct ModificationOptions : IEquatable<ModificationOptions>
    {
        public ModificationOptions(bool maintainMirrorRelationships, bool maintainConnectivity,
            bool maintainOffsetRelationships, bool modify3D)
        {
            MaintainMirrorRelationships = maintainMirrorRelationships;
            MaintainConnectivity = maintainConnectivity;
            MaintainOffsetRelationships = maintainOffsetRelationships;
            // The constructor takes no spline argument, so spline options start at their default;
            // callers wanting others set the field afterwards, as the Get methods below do.
            SplineProfileOptions = new SplineProfileOptions();
            Modify3D = modify3D;
        }

        public bool MaintainMirrorRelationships;
        public bool MaintainConnectivity;
        public bool MaintainOffsetRelationships;
        public SplineProfileOptions SplineProfileOptions;
        public bool Modify3D;

        /// <summary>
        /// The initializer carries SplineProfileOptions over because the constructor resets it; for
        /// example, toggling mirror on options with mirror true gives mirror false with everything
        /// else equal.
        /// </summary>
        public ModificationOptions GetToggledMirror() => new ModificationOptions(!MaintainMirrorRelationships, MaintainConnectivity, MaintainOffsetRelationships, Modify3D) { SplineProfileOptions = SplineProfileOptions };
        public ModificationOptions GetToggledOffset() => new ModificationOptions(MaintainMirrorRelationships, MaintainConnectivity, !MaintainOffsetRelationships, Modify3D) { SplineProfileOptions = SplineProfileOptions };
        public ModificationOptions GetToggledConnectivity() => new ModificationOptions(MaintainMirrorRelationships, !MaintainConnectivity, MaintainOffsetRelationships, Modify3D) { SplineProfileOptions = SplineProfileOptions };
        public ModificationOptions GetChangedSplineOptions(SplineProfileOptions splineOptions) => new ModificationOptions(MaintainMirrorRelationships, MaintainConnectivity, MaintainOffsetRelationships, Modify3D) { SplineProfileOptions = splineOptions };
        public bool Equals(ModificationOptions obj)
        {
            // Compares the spline options and the three Maintain flags; GetHashCode mixes exactly
            // these fields, so equal values hash equally.
            return obj.SplineProfileOptions.Equals(SplineProfileOptions) && obj.MaintainOffsetRelationships.Equals(MaintainOffsetRelationships) &&
                obj.MaintainConnectivity.Equals(MaintainConnectivity) && obj.MaintainMirrorRelationships.Equals(MaintainMirrorRelationships);
        }
        public override bool Equals(object obj)
        {
            // Null or any other type returns false instead of failing on the cast.
            if (obj == null || obj.GetType() != typeof(ModificationOptions))
            {
                return false;
            }
            return Equals((ModificationOptions)obj);
        }
        public override int GetHashCode()
        {
            return (((SplineProfileOptions.GetHashCode() * 397) ^ MaintainOffsetRelationships.GetHashCode()) * 397 ^ MaintainConnectivity.GetHashCode()) * 397 ^ MaintainMirrorRelationships.GetHashCode();
        }
        public static bool operator ==(ModificationOptions left, ModificationOptions right) => left.Equals(right);
        public static bool operator !=(ModificationOptions left, ModificationOptions right) => !left.Equals(right);
    }
}
