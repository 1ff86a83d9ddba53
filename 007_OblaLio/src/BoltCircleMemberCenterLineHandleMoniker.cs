/*
 * Identifies the center-line handle of one member of a bolt circle by pairing the bolt circle's
 * own moniker with a member index. Resolving goes through the bolt circle moniker first, then
 * wraps each resolved bolt circle in a new handle for the stored index. Resolvability and the
 * inter-document relationship are taken from that inner moniker. Equality, hashing and ResolvesTo
 * all compare the same two values, and converting to another evaluation type keeps both.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;

namespace OblaLio
{
    [Serializable]
    public class BoltCircleMemberCenterLineHandleMoniker<TEvaluation> : Moniker<TEvaluation>
      where TEvaluation : class, IEvaluation
    {
        private IMoniker<IBoltCircle> boltCircleMoniker;
        /// <summary>
        /// Position of the member within the bolt circle; it is passed unchanged to every handle
        /// this moniker builds and compared as is, with no range check here.
        /// </summary>
        private int memberIndex;

        /// <summary>
        /// Leaves the bolt circle moniker null and the index zero.
        /// </summary>
        protected BoltCircleMemberCenterLineHandleMoniker()
        {
        }

        public BoltCircleMemberCenterLineHandleMoniker(IMoniker<IBoltCircle> boltCircleMoniker, int memberIndex)
        {
            this.boltCircleMoniker = boltCircleMoniker;
            this.memberIndex = memberIndex;
        }

        protected IMoniker<IBoltCircle> BoltCircleMoniker => boltCircleMoniker;

        public override bool Equals(object obj)
        {
            var rhs = obj as BoltCircleMemberCenterLineHandleMoniker<TEvaluation>;
            if (rhs == null)
            {
                return false;
            }

            return boltCircleMoniker.Equals(rhs.boltCircleMoniker) &&
              memberIndex == rhs.memberIndex;
        }

        public override int GetHashCode()
        {
            // XOR of the two hashes; since an index of 0 hashes to 0, the result is then just the
            // bolt circle moniker's hash.
            return boltCircleMoniker.GetHashCode() ^
              memberIndex.GetHashCode();
        }

        public override sealed bool ResolvesTo(IEvaluation eval)
        {
            var centerLineHandle = eval as IBoltCircleMemberCenterLineHandle;
            if (centerLineHandle == null)
            {
                return false;
            }

            // object.Equals calls no method on the parent's moniker, so a null moniker there gives
            // no match unless the stored one is also null.
            return object.Equals(centerLineHandle.Parent.Moniker, boltCircleMoniker) &&
              centerLineHandle.MemberIndex == memberIndex;
        }

        public override sealed bool IsDirectlyResolvable(
          IDocument doc, IDefinition def)
        {
            return boltCircleMoniker.IsResolvable(doc, def);
        }

        protected override sealed bool HasInterDocRelationshipCore
        {
            get
            {
                return boltCircleMoniker != null &&
                  boltCircleMoniker.HasInterDocRelationship;
            }
        }

        public override sealed InterDocRelationship InterDocRelationship =>
          boltCircleMoniker.InterDocRelationship;

        public override IEvaluation Resolve(IEvalContext context)
        {
            // A bolt circle that does not resolve yields null; otherwise a new handle is built on
            // each call.
            var boltCircle = BoltCircleMoniker.Resolve(context);
            if (boltCircle == null)
            {
                return null;
            }

            return new BoltCircleMemberCenterLineHandle(
              boltCircle, memberIndex);
        }

        public override ICollection<IEvaluation> ResolveSurvivors(
          IEvalContext context)
        {
            return Collections.CollectionHelper.ConvertAll<IBoltCircle, IEvaluation>(
              BoltCircleMoniker.ResolveSurvivors(context),
              boltCircle => new BoltCircleMemberCenterLineHandle(
                boltCircle, memberIndex));
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new BoltCircleMemberCenterLineHandleMoniker<TOtherEvaluation>(
              BoltCircleMoniker, memberIndex);
        }
    }
}
