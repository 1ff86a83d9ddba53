/*
 * Adds pattern-member hits to a window's preselection list. An instance attaches the handler to
 * the window's PreselectionHitListChanged event, and disposing it detaches the handler again. For
 * each face hit that maps to exactly one pattern member, a hit on that member is appended with the
 * face hit's point and distance.
 */
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public class PatternMemberUpselector : Disposable
    {
        public PatternMemberUpselector(IInteractionWindow window)
        {
            this.window = window;
            window.PreselectionHitListChanged += HandlePreselectionHitListChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                window.PreselectionHitListChanged -= HandlePreselectionHitListChanged;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Does nothing when pattern upselection is switched off in LegacyHelper or when the hit
        /// list is empty.
        /// </summary>
        public static void HandlePreselectionHitListChanged(
            object sender, PreselectionHitListEventArgs e)
        {
            if (!LegacyHelper.UpselectPatternMembers)
            {
                return;
            }

            if (e.Hitlist.Count == 0)
            {
                return;
            }

            // look for faces associated with pattern members in the hitlist
            var newHits = new Collections.LazyList<SelectionHit>();
            // New hits are gathered separately and added after the loop, because the loop is still
            // enumerating e.Hitlist.
            foreach (var hit in e.Hitlist)
            {
                var face = hit.Target as INominalFace;
                if (face != null)
                {
                    var members = Pattern.GetPatternMembersFromSelection(
                        Collections.CollectionHelper.Collection(face));
                    // Faces that belong to no member, or to several members, get no extra hit.
                    if (members.Count == 1)
                    {
                        var member = Collections.CollectionHelper.GetFirstMember(members);
                        newHits.Add(new SelectionHit(member, hit.ApproximatePoint, hit.DistanceAlong));
                    }
                }
            }

            // modify the hitlist to include the pattern members
            if (newHits.Count > 0)
            {
                e.Hitlist.AddRange(newHits.List);
            }
        }

        private readonly IInteractionWindow window;
    }
}
