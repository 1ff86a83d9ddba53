/*
 * Identifies a fillet point handle by adding a proportion along the edge and an active dimension
 * type to a track transform handle identity. Two identities match only when the base identities
 * match, the other is also a FilletPointHandleID, and both proportions are set and within 0.001 of
 * each other.
 */
using OblaLio;
using OblaLio.UserInterface;
using System;

namespace OblaLio.UserInterface
{
    // a TrackTransformHandleId that also carries the proportion along the edge and the active dimension type
    internal class FilletPointHandleID : TrackTransformHandleId
    {
        /// <summary>
        /// -1.0 marks an unset proportion, and Equals treats any negative proportion as never
        /// matching.
        /// </summary>
        private double proportion = -1.0;        
        private TrackHandleUIDimensionType activeDimensionType;

        public double Proportion
        {
            get { return proportion; }
            set { proportion = value; }
        }

        public TrackHandleUIDimensionType ActiveDimensionType
        {
            get { return activeDimensionType; }
            set { activeDimensionType = value;}
        }

    
        public FilletPointHandleID(Type type, string name, bool justDragged, double proportion, TrackHandleUIDimensionType activeDimensionType) 
            : base(type, name, justDragged)
        {
            this.proportion = proportion;
            this.activeDimensionType = activeDimensionType;
        }
        public override bool Equals(IHandleIdentity other)
        {
            if (!base.Equals(other))
                return false;
            FilletPointHandleID id = other as FilletPointHandleID;
            if (id == null)
                return false;

            // A negative proportion on either side fails the match, even when an identity is
            // compared with itself.
            if (proportion < 0 || id.proportion < 0)
                return false;

            // For example, 0.5 and 0.5004 differ by 0.0004 and match, while 0.5 and 0.502 do not;
            // ActiveDimensionType is not compared.
            if (Math.Abs(this.proportion - id.proportion) < 0.001)
                return true;
            return false;
        }
    }
}
