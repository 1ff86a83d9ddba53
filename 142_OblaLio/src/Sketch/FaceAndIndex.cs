/*
 * Serves as a value key for one piece of a section: a face plus a track and a fragment number,
 * taken either from a SectionCut or given directly. Keys sort by face Id, then track, then
 * fragment. Equality, hashing and the == and != operators share one rule: a null or implicit face
 * is matched by reference, and any other face by its Id.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Geometry;
using OblaLio.Section;

namespace OblaLio.Sketch
{
    public struct FaceAndIndex : IComparable<FaceAndIndex>, IEquatable<FaceAndIndex>
    {
        public readonly INominalFace Face;
        public readonly int Track;
        public readonly int Fragment;

        /// <summary>
        /// Copies the cut's Track and Fragment; the cut itself is not kept.
        /// </summary>
        public FaceAndIndex(INominalFace face, OblaLio.Section.SectionCut cut)
        {
            Face = face;
            Track = cut.Track;
            Fragment = cut.Fragment;
        }

        public FaceAndIndex(INominalFace face, int track, int fragment)
        {
            Face = face;
            Track = track;
            Fragment = fragment;
        }

        /// <summary>
        /// Each field is compared only on a tie in the one before it; faces with Ids 1 and 1,
        /// tracks 2 and 2, and fragments 1 and 3 give a negative result.
        /// </summary>
        public int CompareTo(FaceAndIndex other)
        {
            int result = Face.Id.CompareTo(other.Face.Id);
            if (result == 0)
                result = Track.CompareTo(other.Track);
            if (result == 0)
                result = Fragment.CompareTo(other.Fragment);
            return result;
        }

        public bool Equals(FaceAndIndex other)
        {
            // Two different face objects with the same Id are equal unless either face is null or
            // implicit, in which case only the same reference matches.
            if (Face == null || other.Face == null || Face.IsImplicit || other.Face.IsImplicit)
                return (Face == other.Face) && Track == other.Track && Fragment == other.Fragment;
            return Face.Id == other.Face.Id && Track == other.Track && Fragment == other.Fragment;
        }

        public override bool Equals(object obj) => (obj is FaceAndIndex) && Equals((FaceAndIndex)obj);

        /// <summary>
        /// Mirrors Equals so that equal keys hash alike: implicit faces mix in their own hash, and
        /// other faces mix in their Id times 29.
        /// </summary>
        public override int GetHashCode()
        {
            int result = Track.GetHashCode() ^ Fragment.GetHashCode();
            if (Face != null)
            {
                if (Face.IsImplicit)
                    result ^= Face.GetHashCode();
                else
                    result ^= 29 * Face.Id.GetHashCode();
            }
            return result;
        }

        public override string ToString() => $"{base.ToString()}: {Face}, Track={Track}, Fragment={Fragment}";

        public static bool operator ==(FaceAndIndex first, FaceAndIndex second) => first.Equals(second);

        public static bool operator !=(FaceAndIndex first, FaceAndIndex second) => !first.Equals(second);
    }
}
