/*
 * Provides the shared base for derived values of a struct type. Subclasses supply evaluation,
 * validity, dependency and copy logic through abstract members, while the base keeps a stored
 * version number and builds equality on it. Equals and Equivalent both run through AreEqual, which
 * checks identity, runtime type, the version (for Equals only), unknown XML data and then the
 * subclass's EqualData. Explicit interface members forward the typed abstract copy methods to
 * their IDerivedObject forms. DerivedValueHelper holds arrays of factory delegates, grouped by how
 * many evaluations they take.
 */
using System;
using System.Collections.Generic;

using OblaLio.Xml.Serialization;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using OblaLio.Numeric;


namespace OblaLio
{
    [Serializable]
    [XmlType(IncludeInSchema = false)]
    public abstract class DerivedValueBase<TValue> : ExtensibleBase, IDerivedValue<TValue>
        where TValue : struct
    {
        /// <summary>
        /// Stored as an int and exposed as BuildVersion.MajorReleaseVersions through
        /// CreatedInVersion. It takes part in Equals but not in Equivalent.
        /// </summary>
        private int createdInVersion;

        /// <summary>
        /// AreEqual calls this only after it has confirmed that other has exactly this runtime type
        /// and the same unknown XML data, so overrides may cast other to their own type.
        /// </summary>
        protected abstract bool EqualData(IDerivedValue<TValue> other);

        public abstract bool IsValid(IDocument doc);
        public abstract ICollection<IEvaluation> Determinants(IEvalContext context);
        public abstract bool IsDependentOn(IEvaluation eval);
        public abstract TValue? GetValue(IEvalContext context);
        public abstract ValueInfo<TValue> GetValueInfo(IEvalContext context);
        public abstract Func<TValue, TValue, TValue> Aggregator { get; }

        public abstract bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedValue<TValue> copy);
        public abstract bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedValue<TValue> copy);
        public abstract IDerivedValue<TValue> GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate);

#pragma warning disable 612

        /// <summary>
        /// New instances get 600, the same value the copy constructors fall back to when there is
        /// no source to copy from.
        /// </summary>
        protected DerivedValueBase()
        {
            createdInVersion = 600;
        }

        /// <summary>
        /// Runs before stored fields are restored. A stream that carries the field overwrites this
        /// 0, while one that lacks it leaves 0, which then differs under Equals from the 600 of
        /// newly built instances.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            createdInVersion = 0;
        }

        protected DerivedValueBase(BuildVersion.MajorReleaseVersions createdInVersion)
        {
            this.createdInVersion = (int)createdInVersion;
        }

        protected DerivedValueBase(DerivedValueBase<TValue> other)
            : base(other)
        {
            if (other == null)
            {
                this.createdInVersion = 600;
                return;
            }
            this.createdInVersion = other.createdInVersion;
        }

        /// <summary>
        /// Copies the version only when other is a DerivedValueBase of the same TValue. Any other
        /// IHasXmlUnknownData source, or null, yields 600.
        /// </summary>
        protected DerivedValueBase(IHasXmlUnknownData other)
            : base(other)
        {
            var derivedValueBase = other as DerivedValueBase<TValue>;
            if (derivedValueBase == null)
            {
                this.createdInVersion = 600;
                return;
            }
            this.createdInVersion = derivedValueBase.createdInVersion;
        }

#pragma warning restore 612


        protected BuildVersion.MajorReleaseVersions CreatedInVersion
        {
            get
            {
                return (BuildVersion.MajorReleaseVersions)createdInVersion;
            }
        }


        /// <summary>
        /// Checks run from the cheapest to the most specific. Example: take two instances of the
        /// same subclass with equal data, one built new (600) and one deserialized without the
        /// field (0). They fail here when ignoreCreatedInVersion is false and pass when it is true.
        /// </summary>
        private bool AreEqual(IDerivedValue<TValue> other, bool ignoreCreatedInVersion)
        {
            if (this == other)
                return true;
            if (other == null)
                return false;

            if (this.GetType() != other.GetType())
                return false;

            // The cast cannot fail here, because the runtime types were just found equal and this
            // is a DerivedValueBase<TValue>.
            if (!ignoreCreatedInVersion && this.createdInVersion != ((DerivedValueBase<TValue>)other).createdInVersion)
                return false;

            if (!this.SameXmlUnknownData(other))
                return false;

            return this.EqualData(other);
        }

        #region IEquatable<IDerivedObject> Members

        /// <summary>
        /// Returns false for any IDerivedObject that is not an IDerivedValue of the same TValue,
        /// null included, before the typed Equals runs.
        /// </summary>
        public bool Equals(IDerivedObject other)
        {
            var otherT = other as IDerivedValue<TValue>;
            if (otherT == null)
                return false;

            return this.Equals(otherT);
        }

        #endregion

        #region IDerivedValue<dynamic> Members

        public bool Equals(IDerivedValue<TValue> other)
        {
            return AreEqual(other, false);
        }

        #region IDerivedObject Members

        /// <summary>
        /// Boxes the nullable result of GetValue, so a value with no result yields null.
        /// forcePaperSpace is not used.
        /// </summary>
        public object DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return GetValue(context);
        }

        #endregion

        #region IDerivedGeometry Members

        public bool Equivalent(IDerivedObject other)
        {
            var otherT = other as IDerivedValue<TValue>;
            if (otherT == null)
                return false;

            return this.Equivalent(otherT);
        }

        #endregion

        public bool Equivalent(IDerivedValue<TValue> other)
        {
            return AreEqual(other, true);
        }

        #endregion

        #region IDerivedParameter Members

        /// <summary>
        /// Each call asks ObjectNameFactory for a fresh name of type Value. Subclasses may override
        /// this.
        /// </summary>
        public virtual string DefaultParameterName
        {
            get
            {
                return ObjectNameFactory.Instance.GetName(ObjectNameType.Value);
            }
        }

        #endregion

        #region ICopyRemappable<IDerivedObject> Members

        /// <summary>
        /// Maps the typed out parameter onto the IDerivedObject one. On failure copy is set to
        /// null, whatever the typed overload left in result.
        /// </summary>
        bool ICopyRemappable<IDerivedObject>.TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedValue<TValue> result;
            if (this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out result))
            {
                copy = result;
                return true;
            }
            copy = null;
            return false;
        }

        bool ICopyRemappable<IDerivedObject>.TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedValue<TValue> result;
            if (this.TryCreateRemappedCopy(remapDelegate, out result))
            {
                copy = result;
                return true;
            }
            copy = null;
            return false;
        }
        #endregion

        #region ICopyFreezeable<IDerivedObject> Members

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return this.GetFrozenCopy(context, freezePredicate);
        }

        #endregion

        #region ICopyReversible<IDerivedObject> Members

        /// <summary>
        /// Returns this same instance rather than a new object.
        /// </summary>
        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return this;
        }

        #endregion

        #region IDerivedValue Members

        ValueInfo IDerivedValue.GetValueInfo(IEvalContext context)
        {
            return this.GetValueInfo(context);
        }
        #endregion
    }

    /// <summary>
    /// The factory arrays are grouped by arity. SingleObjectValues and AggregateObjectValues take
    /// one evaluation, and PairObjectValues takes two and is empty. Every entry produces a
    /// double-valued derived value.
    /// </summary>
    public static class DerivedValueHelper
    {
        public static readonly Func<IEvaluation, IDerivedValue<double>>[] SingleObjectValues = new Func<IEvaluation, IDerivedValue<double>>[] {
                    SphereRadiusDerivedValue.Create,
                    CylinderDiameterDerivedValue.Create,
                    TorusMajorDiameterDerivedValue.Create,
                    TorusMinorDiameterDerivedValue.Create,
                    ConeAngleDerivedValue.Create,
                    CircleDiameterDerivedValue.Create,
                    ArcRadiusDerivedValue.Create,
                    ArcAngleDerivedValue.Create,
                    FilletRadiusDerivedValue.Create };
        public static readonly Func<IEvaluation, IEvaluation, IDerivedValue<double>>[] PairObjectValues = new Func<IEvaluation, IEvaluation, IDerivedValue<double>>[] {
        };
        public static readonly Func<IEvaluation, IDerivedValue<double>>[] AggregateObjectValues = new Func<IEvaluation, IDerivedValue<double>>[] {
                CurveLengthDerivedValue.Create,
                AreaDerivedValue.Create
        };
    }
}
