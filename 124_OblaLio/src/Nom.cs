/*
 * Defines value-like keys that identify nominal thread faces and edges, plus an ordered category
 * type for face updates. Each index class pairs an extensible type with a fragment index. The edge
 * index also carries an optional set of side-face monikers, which is stored as null when empty and
 * exposed as an empty array. Both index classes compare equal only for the same runtime class, the
 * same type and index, and unknown XML data that the base class judges the same; edges also need
 * equal moniker collections. The struct groups faces into thread-face categories keyed by face
 * type or a single temporary-closing category, gives each a labeling priority, and sorts by
 * category and then by face type.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Xml.Serialization;
namespace OblaLio
{
    /// <summary>
    /// Identifies one face of a nominal thread by its face type and fragment number; the protected
    /// parameterless constructor leaves both fields at their defaults.
    /// </summary>
    [Serializable]
    public class NominalThreadFaceIndex : ExtensibleData
    {
        /// <summary>
        /// Held as the extensible wrapper rather than the plain enum; the Type property casts it
        /// back.
        /// </summary>
        ExtensibleEnum<NominalThreadFaceType> type;
        int fragmentIndex;
        protected NominalThreadFaceIndex() : base()
        {
        }
        public NominalThreadFaceIndex
        (
          NominalThreadFaceType
            type,
          int fragmentIndex
        )
        {
            this.type = (ExtensibleEnum<NominalThreadFaceType>)type;
            this.fragmentIndex = fragmentIndex;
            return;
        }
        public NominalThreadFaceType Type
        {
            get
            {
                return (NominalThreadFaceType)this.type;
            }
        }
        public int FragmentIndex
        {
            get
            {
                return this.fragmentIndex;
            }
        }
        /// <summary>
        /// Requires the exact same runtime type, so a subclass instance never equals a base
        /// instance even when its fields match; the identity check comes before the field and
        /// unknown-XML comparisons.
        /// </summary>
        public bool Equals(NominalThreadFaceIndex other)
        {
            bool otherNull = (object)other == null;
            if (otherNull || other.GetType() != GetType())
            {
                return false;
            }
            if ((object)this == (object)other)
            {
                return true;
            }
            if (this.type != other.type || this.fragmentIndex != other.fragmentIndex)
            {
                return false;
            }
            if (!this.SameXmlUnknownData(other))
            {
                return false;
            }
            return true;
        }
        public override bool Equals(object obj)
        {
            return this.Equals(obj as NominalThreadFaceIndex);
        }
        /// <summary>
        /// Unknown XML data is left out of the hash, which still keeps hashes consistent because
        /// equal objects always share type and index.
        /// </summary>
        public override int GetHashCode()
        {
            return this.type.GetHashCode()
                ^ this.fragmentIndex.GetHashCode();
        }
        /// <summary>
        /// If building the base or field text throws, this falls back to the type name alone.
        /// </summary>
        public override string ToString()
        {
            try
            {
                return $"{base.ToString()}, type={this.type}, idx={this.fragmentIndex}";
            }
            catch (Exception)
            {
                return $"{base.GetType()}";
            }
        }
    }
    /// <summary>
    /// Identifies a nominal thread edge by its edge type, its fragment number and the faces it
    /// borders.
    /// </summary>
    [Serializable]
    public class NominalThreadEdgeIndex : ExtensibleData
    {
        ExtensibleEnum<NominalThreadEdgeType> type;
        /// <summary>
        /// Null when no side faces were given; the constructors never store an empty array here.
        /// </summary>
        IMoniker<IDesignFace>[] sideFaceMonikers;
        int fragmentIndex;
        protected NominalThreadEdgeIndex() : base()
        {
        }
        /// <summary>
        /// Substitutes the shared empty array for null, so the equality and hash code, like any
        /// caller, can iterate without a null check.
        /// </summary>
        public IMoniker<IDesignFace>[] SideFaceMonikers
        {
            get
            {
                if (this.sideFaceMonikers == null)
                {
                    return EmptyArray<IMoniker<IDesignFace>>.Default;
                }
                return this.sideFaceMonikers;
            }
        }
        /// <summary>
        /// Re-indexes an existing edge to another fragment while keeping its type and side faces;
        /// other must not be null. Passing the raw field means a null moniker set stays null.
        /// </summary>
        public NominalThreadEdgeIndex
        (
          NominalThreadEdgeIndex
            other,
          int fragmentIndex
        ) : this((NominalThreadEdgeType)other.type, other.sideFaceMonikers, fragmentIndex)
        {
        }
        public NominalThreadEdgeIndex
        (
          NominalThreadEdgeType
            type,
          ICollection<IMoniker<IDesignFace>> sideFaceMonikers,
          int fragmentIndex
        )
        {
            this.type = (ExtensibleEnum<NominalThreadEdgeType>)type;
            this.fragmentIndex = fragmentIndex;
            // A null or empty collection leaves the field null, so both inputs produce instances
            // that cannot be told apart.
            if (sideFaceMonikers != null && sideFaceMonikers.Count > 0)
            {
                this.sideFaceMonikers =
                  ArrayHelper.Create<IMoniker<IDesignFace>>(sideFaceMonikers);
            }
            else
            {
                sideFaceMonikers = null;
            }
            return;
        }
        public NominalThreadEdgeIndex
        (
          NominalThreadEdgeType
            type,
          int fragmentIndex
        ) : this(type, null, fragmentIndex)
        {
        }
        public NominalThreadEdgeType Type
        {
            get
            {
                return (NominalThreadEdgeType)this.type;
            }
        }
        /// <summary>
        /// Checks, in order, null, exact runtime type, identity, type and fragment, unknown XML
        /// data, then side faces. It reads the side faces through the property, so a null field
        /// compares as an empty set.
        /// </summary>
        public bool Equals(NominalThreadEdgeIndex other)
        {
            bool otherNull = (object)other == null;
            if (otherNull || other.GetType() != GetType())
            {
                return false;
            }
            if ((object)this == (object)other)
            {
                return true;
            }
            if (this.type != other.type || this.fragmentIndex != other.fragmentIndex)
            {
                return false;
            }
            if (!this.SameXmlUnknownData(other))
            {
                return false;
            }
            if (!CollectionHelper.Equals(this.SideFaceMonikers, other.SideFaceMonikers))
            {
                return false;
            }
            return true;
        }
        public override bool Equals(object obj)
        {
            return this.Equals(obj as NominalThreadEdgeIndex);
        }
        /// <summary>
        /// XOR over the monikers does not depend on their order, and two equal monikers cancel:
        /// side faces {A, A} hash the same as no side faces.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode =
              this.type.GetHashCode() ^ this.fragmentIndex.GetHashCode();
            foreach (IMoniker<IDesignFace> moniker in this.SideFaceMonikers)
            {
                hashCode ^= moniker.GetHashCode();
            }
            return hashCode;
        }
        public override string ToString()
        {
            try
            {
                return $"{base.ToString()}, type={this.type}, idx={this.fragmentIndex}";
            }
            catch (Exception)
            {
                return $"{base.GetType()}";
            }
        }
    }
    /// <summary>
    /// Equality and sort key for face updates. It is either a thread-face category carrying a face
    /// type or the temporary-closing category.
    /// </summary>
    public struct NominalThreadFaceUpdateCategory :
      IComparable<NominalThreadFaceUpdateCategory>
    {
        /// <summary>
        /// The values follow declaration order, ThreadFace 0 and TemporaryClosingFace 1, and
        /// CompareTo relies on this to put thread faces first.
        /// </summary>
        public enum NominalThreadFaceUpdateCategoryEnum
        {
            ThreadFace,
            TemporaryClosingFace
        }
        NominalThreadFaceUpdateCategoryEnum category;
        NominalThreadFaceType faceType;
        /// <summary>
        /// Lets a plain face type be passed wherever a category is expected, and yields a
        /// thread-face category.
        /// </summary>
        static public implicit operator
          NominalThreadFaceUpdateCategory
          (
            NominalThreadFaceType faceType
          )
        {
            return new
              NominalThreadFaceUpdateCategory(faceType);
        }
        static public NominalThreadFaceUpdateCategory
          TemporaryClosingFace
        {
            get
            {
                return new
                  NominalThreadFaceUpdateCategory
                  (
                    NominalThreadFaceUpdateCategoryEnum.TemporaryClosingFace
                  );
            }
        }
        public
          NominalThreadFaceUpdateCategory
          (
            NominalThreadFaceUpdateCategoryEnum
              category,
            NominalThreadFaceType
              faceType
          )
        {
            this.category = category;
            this.faceType = faceType;
            return;
        }
        /// <summary>
        /// Sets faceType to ThreadFace, so a category built here carries that face type into the
        /// face-type step of CompareTo.
        /// </summary>
        public
          NominalThreadFaceUpdateCategory
          (
            NominalThreadFaceUpdateCategoryEnum
              category
          )
        {
            this.category = category;
            this.faceType = NominalThreadFaceType.ThreadFace;
            return;
        }
        public
          NominalThreadFaceUpdateCategory
          (
            NominalThreadFaceType
              faceType
          )
        {
            this.category =
              NominalThreadFaceUpdateCategoryEnum.ThreadFace;
            this.faceType = faceType;
            return;
        }
        public bool IsThreadFace
        {
            get
            {
                return this.category ==
                  NominalThreadFaceUpdateCategoryEnum.ThreadFace;
            }
        }
        public bool IsTemporaryClosingFace
        {
            get
            {
                return this.category ==
                  NominalThreadFaceUpdateCategoryEnum.TemporaryClosingFace;
            }
        }
        /// <summary>
        /// Null for the temporary-closing category, whose stored face type has no meaning for
        /// callers.
        /// </summary>
        public NominalThreadFaceType? ThreadFaceType
        {
            get
            {
                if (!this.IsThreadFace)
                {
                    return null;
                }
                return this.faceType;
            }
        }
        /// <summary>
        /// Lower numbers mean earlier labeling: a thread face is 1, an end face 2, a runout face 3,
        /// any other face type 4 and temporary closing 5. The value 6 is reached only for a
        /// category value outside the two declared ones.
        /// </summary>
        public int LabelingPriority
        {
            get
            {
                if (this.IsThreadFace)
                {
                    switch (this.faceType)
                    {
                        case NominalThreadFaceType.ThreadFace:
                            return 1;
                        case NominalThreadFaceType.EndFace:
                            return 2;
                        case NominalThreadFaceType.RunoutFace:
                            return 3;
                        default:
                            return 4;
                    }
                }
                if (this.IsTemporaryClosingFace)
                {
                    return 5;
                }
                return 6;
            }
        }
        /// <summary>
        /// The face type counts only for thread-face categories; two temporary-closing categories
        /// are equal whatever faceType holds.
        /// </summary>
        public
          bool
            Equals
          (
            NominalThreadFaceUpdateCategory other
          )
        {
            if (this.category != other.category)
            {
                return false;
            }
            if (this.IsThreadFace && this.faceType != other.faceType)
            {
                return false;
            }
            return true;
        }
        public
          override
          bool
            Equals
          (
            object obj
          )
        {
            return obj is NominalThreadFaceUpdateCategory &&
              this.Equals((NominalThreadFaceUpdateCategory)obj);
        }
        /// <summary>
        /// Mirrors Equals by mixing in the face type only for thread-face categories, so equal
        /// values always get equal hashes.
        /// </summary>
        public
          override
          int
            GetHashCode
          (
          )
        {
            int hashCode = this.category.GetHashCode();
            if (this.IsThreadFace)
            {
                hashCode ^= 7 + this.faceType.GetHashCode();
            }
            return hashCode;
        }
        public
          override
          string
            ToString
          (
          )
        {
            // Prints the face type for thread faces, for example "EndFace", and the category name
            // otherwise.
            if (this.IsThreadFace)
            {
                return this.faceType.ToString();
            }
            return this.category.ToString();
        }
        static public
          bool
            operator ==
          (
            NominalThreadFaceUpdateCategory
              a,
            NominalThreadFaceUpdateCategory
              b
          )
        {
            return
              a.Equals
              (
                b
              );
        }
        static public
          bool
            operator !=
          (
            NominalThreadFaceUpdateCategory
              a,
            NominalThreadFaceUpdateCategory
              b
          )
        {
            return
              !(
              a == b
              );
        }
        /// <summary>
        /// The less-than and greater-than operators delegate to CompareTo; no less-or-equal or
        /// greater-or-equal operators are defined.
        /// </summary>
        static public
          bool
            operator <
          (
            NominalThreadFaceUpdateCategory
              a,
            NominalThreadFaceUpdateCategory
              b
          )
        {
            return
              a.CompareTo
              (
                b
              ) < 0;
        }
        static public
          bool
            operator >
          (
            NominalThreadFaceUpdateCategory
              a,
            NominalThreadFaceUpdateCategory
              b
          )
        {
            return
              a.CompareTo
              (
                b
              ) > 0;
        }
        /// <summary>
        /// Orders first by category value and then by face type value. For example, a thread-face
        /// category against TemporaryClosingFace gives 0 - 1 = -1, so the thread face sorts first
        /// whatever its face type.
        /// </summary>
        public
          int
            CompareTo
          (
            NominalThreadFaceUpdateCategory other
          )
        {
            if (this.category != other.category)
            {
                return ( int )this.category - ( int )other.category;
            }
            return ( int )this.faceType - ( int )other.faceType;
        }
    }
}
