/*
 * Serves as the common base of derived geometry objects and records the major release version each
 * object was created in. Equals and Equivalent share one comparison that checks exact type, the
 * version (Equivalent skips it), unknown XML data and finally the subclass's EqualData.
 * GetProjectedGeometry caches the curve its caller's provider returns, one plane at a time, and
 * reuses it only while the plane and every determinant's update state are unchanged. The static
 * helpers flip or rotate side, direction and alignment values for subclasses that make reversed or
 * opposite copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    [Serializable]
    [XmlType(IncludeInSchema=false)]
    public abstract class DerivedGeometryBase : ExtensibleBase
    {
        /// <summary>
        /// Held as an int and serialized; the cache fields below are not, so a deserialized object
        /// starts with an empty cache.
        /// </summary>
        private int createdInVersion;
        [NonSerialized]
        private ITrimmedCurve cachedTrimmedCurve;
        [NonSerialized]
        private List<IUpdateState> itemsUpdateStates;
        [NonSerialized]
        private IPlane lastPlane;
        /// <summary>
        /// Subclass data comparison, reached only after type, created version (unless ignored) and
        /// unknown XML data have matched.
        /// </summary>
        protected abstract bool EqualData(IDerivedGeometry other);
        /// <summary>
        /// Objects made without a version are stamped with the current major release.
        /// </summary>
        protected DerivedGeometryBase()
            : this(BuildVersion.CurrentMajorReleaseVersion)
        {
        }
        #region snip resolution inst and dir, measurement dir, alignment dir, old
        /// <summary>
        /// Null stays null and Center stays Center; NegativeSide becomes PositiveSide, and every
        /// other value becomes NegativeSide.
        /// </summary>
        protected static ResolutionInstruction? ReverseResolutionInstruction(ResolutionInstruction? input)
        {
            if (input == null)
                return null;

            if (input == ResolutionInstruction.Center)
                return input;
            else if (input == ResolutionInstruction.NegativeSide)
                return ResolutionInstruction.PositiveSide;

            return ResolutionInstruction.NegativeSide;
        }
        /// <summary>
        /// Opposite becomes Same, and every other value becomes Opposite.
        /// </summary>
        protected static ResolutionDirection ReverseResolutionDirection(ResolutionDirection input)
        {
            if (input == ResolutionDirection.Opposite)
                return ResolutionDirection.Same;

            return ResolutionDirection.Opposite;
        }
        /// <summary>
        /// Bottom and Top swap, Left becomes Right, and every other value becomes Left.
        /// </summary>
        protected static RectangleSide ReverseRectangleSide(RectangleSide input)
        {
            if (input == RectangleSide.Bottom)
                return RectangleSide.Top;
            else if (input == RectangleSide.Top)
                return RectangleSide.Bottom;
            else if (input == RectangleSide.Left)
                return RectangleSide.Right;

            return RectangleSide.Left;
        }
        /// <summary>
        /// Rotates through the cycle NegativeX, NegativeY, PositiveY, PositiveX and back to
        /// NegativeX; four calls return the starting value.
        /// </summary>
        protected static MeasurementDirection RotateMeasurementDirection(MeasurementDirection input)
        {
            if (input == MeasurementDirection.NegativeX)
                return MeasurementDirection.NegativeY;
            else if (input == MeasurementDirection.NegativeY)
                return MeasurementDirection.PositiveY;
            else if (input == MeasurementDirection.PositiveY)
                return MeasurementDirection.PositiveX;

            return MeasurementDirection.NegativeX;
        }
        protected static AlignmentDirection? ReverseAlignmentDirection(AlignmentDirection? input)
        {
            if (input == null)
                return null;
            return ReverseAlignmentDirection(input.Value);
        }
        /// <summary>
        /// Aligned is kept, Horizontal becomes Vertical, and every other value becomes Horizontal.
        /// </summary>
        protected static AlignmentDirection ReverseAlignmentDirection(AlignmentDirection input)
        {
            if (input == AlignmentDirection.Aligned)
                return input;
            else if (input == AlignmentDirection.Horizontal)
                return AlignmentDirection.Vertical;

            return AlignmentDirection.Horizontal;
        }
        #endregion
        [System.Runtime.Serialization.OnDeserializing]
        private void OnDeserializing(System.Runtime.Serialization.StreamingContext context)
        {
            // Runs before the stored fields are read, so a stream without a value for this field
            // leaves it at 0.
            this.createdInVersion = 0;
        }

        protected DerivedGeometryBase(BuildVersion.MajorReleaseVersions createdInVersion)
        {
            this.createdInVersion = (int)createdInVersion;
        }

        /// <summary>
        /// With a null source the copy gets the current major release rather than 0.
        /// </summary>
        protected DerivedGeometryBase(DerivedGeometryBase other)
            : base(other)
        {
            if (other == null)
            {
                this.createdInVersion = (int)BuildVersion.CurrentMajorReleaseVersion;
            }
            else
            {
                this.createdInVersion = other.createdInVersion;
            }
        }
        /// <summary>
        /// Only a source that is itself a DerivedGeometryBase passes on its version; any other
        /// source gets the current major release.
        /// </summary>
        protected DerivedGeometryBase(IHasXmlUnknownData other)
            : base(other)
        {
            var other2 = other as DerivedGeometryBase;
            if (other2 == null)
            {
                this.createdInVersion = (int)BuildVersion.CurrentMajorReleaseVersion;
            }
            else
            {
                this.createdInVersion = other2.createdInVersion;
            }
        }
        protected BuildVersion.MajorReleaseVersions CreatedInVersion { get { return (BuildVersion.MajorReleaseVersions)this.createdInVersion; } }

        /// <summary>
        /// The exact runtime type check comes before the cast below, so the cast cannot fail, and
        /// EqualData only ever sees an object of the same type.
        /// </summary>
        private bool AreEqual(IDerivedGeometry other, bool ignoreCreatedInVersion)
        {
            if (object.ReferenceEquals(this, other))
                return true;
            if (other == null)
                return false;
            if (this.GetType() != other.GetType())
                return false;
            if (!ignoreCreatedInVersion)
            {
                var typed = (DerivedGeometryBase)other;
                if (this.createdInVersion != typed.createdInVersion)
                    return false;
            }

            if (!this.SameXmlUnknownData(other))
                return false;

            return this.EqualData(other);
        }

        /// <summary>
        /// A derived object that is not derived geometry is never equal to this one.
        /// </summary>
        public bool Equals(IDerivedObject other)
        {
            var geom = other as IDerivedGeometry;
            if (geom == null)
                return false;

            return this.Equals(geom);
        }
        public bool Equals(IDerivedGeometry other)
        {
            return this.AreEqual(other, false);
        }
        public bool Equivalent(IDerivedObject other)
        {
            var geom = other as IDerivedGeometry;
            if (geom == null)
                return false;

            return this.Equivalent(geom);
        }

        /// <summary>
        /// Differs from Equals only by ignoring the created version.
        /// </summary>
        public bool Equivalent(IDerivedGeometry other)
        {
            return this.AreEqual(other, true);
        }
        /// <summary>
        /// The provider is called only when the cache is empty or stale, and callers always get a
        /// copy, so they never modify the cached curve.
        /// </summary>
        protected ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool forcePaperSpace, Func<ITrimmedCurve> trimmedCurveProvider)
        {
            var definition = this as IDerivedObject;
            // Without IDerivedObject there are no determinants to track, so the provider result is
            // returned uncached.
            if (definition == null) 
                return trimmedCurveProvider();

            // A different plane form drops the cached curve, so the cache holds a result for one
            // plane only.
            if ( !Plane.EqualForms(lastPlane, plane) )
            {
                lastPlane = plane;
                cachedTrimmedCurve = null;
            }


            // Null determinants are dropped before counting, so they count neither here nor in the
            // stored states.
            IList<IEvaluation> dependents = new List<IEvaluation>(definition.Determinants(context).Where(d => d != null));

            if (cachedTrimmedCurve != null)
            {
                // The stored update states exist whenever a curve is cached, because they are
                // recorded before the provider runs; a null derived object or a changed
                // determinant count discards the cache.
                if (definition.DerivedObject(context, forcePaperSpace) == null || dependents.Count != this.itemsUpdateStates.Count)
                    cachedTrimmedCurve = null;
                else
                {
                    for (int i = 0; i < dependents.Count; ++i)
                    {
                        // States are compared by position, so Determinants must return its items
                        // in a stable order for the cache to be reused.
                        if (!dependents[i].UpdateState.Equals(this.itemsUpdateStates[i]))
                        {//any updated assumed
                            cachedTrimmedCurve = null;
                            break;
                        }
                    }
                }

                if (cachedTrimmedCurve != null)
                    return TrimmedCurve.Copy(cachedTrimmedCurve);
            }

            // States are snapshotted before the provider runs and replace the list rather than
            // changing it.
            this.itemsUpdateStates = new List<IUpdateState>(dependents.Count);
            foreach (var subcontext in dependents)
            {
                // An implicit determinant's states are copied into a new state with an empty id;
                // an explicit one is snapshotted from its definition.
                if (subcontext.IsImplicit)
                {
                    var linkUpdateState = new UpdateState(ObjectId.Empty);
                    linkUpdateState.CopyStates(subcontext.UpdateState);
                    this.itemsUpdateStates.Add(linkUpdateState);
                }
                else
                {
                    this.itemsUpdateStates.Add(new UpdateState(subcontext.Definition.UpdateState));
                }
            }

            cachedTrimmedCurve = trimmedCurveProvider();
            // A null result leaves the cache empty, so the next call runs the provider again.
            if (cachedTrimmedCurve == null)
                return null;

            return TrimmedCurve.Copy(cachedTrimmedCurve);
        }
    }
}
