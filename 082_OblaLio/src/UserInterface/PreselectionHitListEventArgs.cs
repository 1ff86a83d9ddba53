/*
 * Event arguments holding the SelectionHitList passed at construction and returning that same
 * reference through the getter-only Hitlist property.
 */
using System;
namespace OblaLio.UserInterface
{
    public class PreselectionHitListEventArgs : EventArgs
    {
        SelectionHitList hitlist;
        public PreselectionHitListEventArgs(SelectionHitList hitlist)
        {
            this.hitlist = hitlist;
        }

        public SelectionHitList Hitlist => this.hitlist;
    }
}
