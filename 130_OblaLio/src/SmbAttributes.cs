/*
 * Three immutable attribute types share one pattern: each wraps a nullable flag that is true,
 * false or null (unknown), and its Create factory hands out one of three cached instances. Clone
 * also goes through Create, so copying never allocates and equal values share one object. For
 * serialization, GetObjectData writes the flag under a fixed key and names a versioned "_v1" type
 * through DeserializationProxy.SetType. Equality compares the wrapped flags, not the references.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using System.IO;

namespace OblaLio
{
    [Serializable]
    internal sealed class SrBodyAttribute : IAttribute, ICloneable<IAttribute>, ISerializable, IEquatable<SrBodyAttribute>
    {
        /// <summary>
        /// The three shared instances cover every value the flag can take, so Create never needs to
        /// allocate.
        /// </summary>
        static readonly SrBodyAttribute CutTarget = new SrBodyAttribute(true);
        static readonly SrBodyAttribute Normal = new SrBodyAttribute(false);
        static readonly SrBodyAttribute Null = new SrBodyAttribute((bool?)null);


        /// <summary>
        /// Readonly, so a shared instance can be handed to many callers without one of them
        /// changing it for the others.
        /// </summary>
        private readonly bool? isCutTarget;

        private SrBodyAttribute()
        {
        }

        private SrBodyAttribute(bool? isCutTarget)
        {
            this.isCutTarget = isCutTarget;
        }

        /// <summary>
        /// Maps the flag to a cached instance, for example Create(true) returns CutTarget and
        /// Create(null) returns Null, and repeated calls give back the same reference.
        /// </summary>
        public static SrBodyAttribute Create(bool? isCutTarget)
        {
            if (!isCutTarget.HasValue)
                return Null;
            return (isCutTarget == true) ? CutTarget : Normal;

        }

        public bool? IsCutTarget
        {
            get { return this.isCutTarget; }
        }

        /// <summary>
        /// Returns the cached instance for the same flag rather than a new copy, which works only
        /// because the type is immutable.
        /// </summary>
        public IAttribute Clone()
        {
            return SrBodyAttribute.Create(this.isCutTarget);
        }

        object ICloneable.Clone()
        {
            return SrBodyAttribute.Create(this.isCutTarget);
        }

        /// <summary>
        /// Objects built here come from new rather than from Create, so they are never the cached
        /// instances and must be compared with Equals or ==, not by reference.
        /// </summary>
        internal SrBodyAttribute(IDeserializationProxy proxy)
        {
            proxy.SetObjectData(this);
        }

        /// <summary>
        /// The key string is what goes into the stream, so renaming it changes the stored form.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("isCutTarget", this.isCutTarget);
            DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.SrBodyAttribute_v1));
        }

        internal void SetObjectData(OblaLio.Serialization.SrBodyAttribute_v1 data)
        {
        }

        public override string ToString()
        {
            return string.Format("isCutTarget={0}", this.isCutTarget);
        }

        /// <summary>
        /// Comparing other with null calls the overloaded ==, which checks references first, so
        /// this does not recurse.
        /// </summary>
        public bool Equals(SrBodyAttribute other)
        {
            if (other == (SrBodyAttribute)null)
                return false;
            return this.isCutTarget == other.isCutTarget;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SrBodyAttribute);
        }

        /// <summary>
        /// Null and false both hash to 0, which is allowed because Equals still tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            return this.isCutTarget.GetHashCode();
        }
        /// <summary>
        /// The object casts compare references, so this operator does not call itself, and two
        /// nulls count as equal.
        /// </summary>
        public static bool operator ==(SrBodyAttribute first, SrBodyAttribute second)
        {
            if ((object)first == (object)second)
                return true;
            if (ReferenceEquals(first, null) || ReferenceEquals(second, null))
                return false;
            // Lifted nullable comparison: null equals null, but null never equals true or false.
            return first.isCutTarget == second.isCutTarget;
        }
        public static bool operator !=(SrBodyAttribute first, SrBodyAttribute second)
        {
            return (!(first == second));
        }
    }

    /// <summary>
    /// Same tri-state pattern as SrBodyAttribute, here for a fluid flag, with its own shared Fluid,
    /// Normal and Null instances.
    /// </summary>
    [Serializable]
    internal sealed class SpecialResultsFluidBodyAttribute : IAttribute, ICloneable<IAttribute>, ISerializable, IEquatable<SpecialResultsFluidBodyAttribute>
    {
        private readonly bool? isFluid;

        static readonly SpecialResultsFluidBodyAttribute Fluid = new SpecialResultsFluidBodyAttribute(true);
        static readonly SpecialResultsFluidBodyAttribute Normal = new SpecialResultsFluidBodyAttribute(false);
        static readonly SpecialResultsFluidBodyAttribute Null = new SpecialResultsFluidBodyAttribute((bool?)null);

        private SpecialResultsFluidBodyAttribute()
        {
        }

        private SpecialResultsFluidBodyAttribute(bool? isFluid)
        {
            this.isFluid = isFluid;
        }

        /// <summary>
        /// Create(false) returns Normal, and Create(null) returns Null rather than a null
        /// reference.
        /// </summary>
        public static SpecialResultsFluidBodyAttribute Create(bool? isFluid)
        {
            if (!isFluid.HasValue)
                return Null;
            return (isFluid == true) ? Fluid : Normal;

        }

        public bool? IsFluid
        {
            get { return isFluid; }
        }

        public IAttribute Clone()
        {
            return Create(isFluid);
        }

        object ICloneable.Clone()
        {
            return Create(isFluid);
        }

        /// <summary>
        /// Bypasses Create, so the result is a separate object that equals a cached instance only
        /// by value.
        /// </summary>
        internal SpecialResultsFluidBodyAttribute(IDeserializationProxy proxy)
        {
            proxy.SetObjectData(this);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Stored under the key "isFluid", and the versioned type is recorded so that reading
            // goes through SpecialResultsFluidBodyAttribute_v1.
            info.AddValue("isFluid", this.isFluid);
            DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.SpecialResultsFluidBodyAttribute_v1));
        }

        internal void SetObjectData(OblaLio.Serialization.SpecialResultsFluidBodyAttribute_v1 data)
        {
        }

        public override string ToString()
        {
            return string.Format("isFluid={0}", this.isFluid);
        }

        /// <summary>
        /// A null argument gives false, while two instances that both hold a null flag are equal.
        /// </summary>
        public bool Equals(SpecialResultsFluidBodyAttribute other)
        {
            if (other == (SpecialResultsFluidBodyAttribute)null)
                return false;
            return this.isFluid == other.isFluid;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SpecialResultsFluidBodyAttribute);
        }

        public override int GetHashCode()
        {
            // Equal flags give equal hashes, which keeps dictionary lookups consistent with
            // Equals.
            return this.isFluid.GetHashCode();
        }
        public static bool operator ==(SpecialResultsFluidBodyAttribute first, SpecialResultsFluidBodyAttribute second)
        {
            if ((object)first == (object)second)
                return true;
            if (ReferenceEquals(first, null) || ReferenceEquals(second, null))
                return false;
            return first.isFluid == second.isFluid;
        }
        public static bool operator !=(SpecialResultsFluidBodyAttribute first, SpecialResultsFluidBodyAttribute second)
        {
            return (!(first == second));
        }
    }

    /// <summary>
    /// Public counterpart of the same pattern, with a flag that records whether something is
    /// smoothed.
    /// </summary>
    [Serializable]
    public sealed class SmoothedAttribute : IAttribute, ICloneable<IAttribute>, System.Runtime.Serialization.ISerializable, IEquatable<SmoothedAttribute>
    {
        private readonly bool? smoothed;
        /// <summary>
        /// Static initializers run in textual order, and each one only calls the private
        /// constructor, so the three instances exist before Create can be called.
        /// </summary>
        static readonly SmoothedAttribute Smoothed = new SmoothedAttribute(true);
        static readonly SmoothedAttribute NotSmoothed = new SmoothedAttribute(false);
        static readonly SmoothedAttribute NullSmoothed = new SmoothedAttribute((bool?)null);


        private SmoothedAttribute()
        {
        }

        private SmoothedAttribute(bool? smoothed)
        {
            this.smoothed = smoothed;
        }

        /// <summary>
        /// Gets an instance of the SmoothedAttribute class.
        /// </summary>
        /// <param name="smoothed">Null for an unknown smoothed state, false for not smoothed, and true for smoothed states.</param>
        /// <returns>If null is passed in, this returns the shared instance with an unknown smoothed state. False returns the shared not-smoothed instance, and true returns the shared smoothed instance.</returns>
        public static SmoothedAttribute Create(bool? smoothed)
        {
            if (!smoothed.HasValue)
                return NullSmoothed;
            return (smoothed == true) ? Smoothed : NotSmoothed;
        }

        /// <summary>
        /// Smoothed property that returns true if the object is smooth, false if non-smooth, and null if not set or indeterminate.
        /// </summary>
        public bool? IsSmoothed
        {
            get { return smoothed; }
        }


        /// <summary>
        /// Clones the SmoothedAttribute class.
        /// </summary>
        /// <returns>Returns a clone of the class depending on the smoothed setting.</returns>
        public IAttribute Clone()
        {
            return Create(smoothed);
        }

        object ICloneable.Clone()
        {
            return Create(smoothed);
        }

        /// <summary>
        /// Used only when deserializing, and the resulting object is distinct from Smoothed,
        /// NotSmoothed and NullSmoothed.
        /// </summary>
        internal SmoothedAttribute(IDeserializationProxy proxy)
        {
            proxy.SetObjectData(this);
        }

        /// <summary>
        /// Writes the smoothed state for serialization.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Writes the nullable flag as-is, so a null (unknown) state is stored too.
            info.AddValue("smoothed", this.smoothed);
            DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.SmoothedAttribute_v1));
        }

        internal void SetObjectData(OblaLio.Serialization.SmoothedAttribute_v1 data)
        {
        }

        /// <summary>
        /// Allows conversion to a string as a way to describe the class values.
        /// </summary>
        public override string ToString()
        {
            return string.Format("smoothed={0}", this.smoothed);
        }

        /// <summary>
        /// Checks if two smooth states are equal.
        /// </summary>
        public bool Equals(SmoothedAttribute other)
        {
            // Uses the overloaded == for the null check, where a reference comparison
            // short-circuits before any field is read.
            if (other == (SmoothedAttribute)null)
                return false;
            return this.smoothed == other.smoothed;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SmoothedAttribute);
        }

        public override int GetHashCode()
        {
            return this.smoothed.GetHashCode();
        }

        /// <summary>
        /// Identical references, including two nulls, return true before the flags are compared.
        /// </summary>
        public static bool operator ==(SmoothedAttribute first, SmoothedAttribute second)
        {
            if ((object)first == (object)second)
                return true;
            if (ReferenceEquals(first, null) || ReferenceEquals(second, null))
                return false;
            return first.smoothed == second.smoothed;
        }
        public static bool operator !=(SmoothedAttribute first, SmoothedAttribute second)
        {
            return (!(first == second));
        }
    }
}
