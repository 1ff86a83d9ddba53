/*
 * Draws a pattern by walking its members and drawing each member's faces with the caller's
 * selection style, skipping the pattern, any member or any face that NominalHelper reports as not
 * alive. Click selection is not offered, because GetSelectionHit returns null, and children are
 * not delegated to.
 */
namespace OblaLio.UserInterface
{
    [Extension(typeof(OblaLio.IPattern))]
    public class PatternDrawMethods : IDrawMethods
    {
        #region IDrawMethods Members

        public void Draw(DrawMethodsParams data)
        {
            IPattern? master = data.Master as IPattern;
            if (!NominalHelper.IsAlive(master))
                return;

            // A member that is not alive is skipped as a whole, so none of its faces are drawn
            // even if they are alive.
            foreach (IPatternMember member in master.Members)
            {
                if (NominalHelper.IsAlive(member))
                {
                    foreach (INominalFace face in member.Faces)
                    {
                        if (NominalHelper.IsAlive(face))
                            data.Scene.DrawObject(face, data.SelectionStyle);
                    }
                }
            }
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            //no work to do before delegation
            //Return false to indicate that do NOT delegate to children if get clashed with current object.
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
        #endregion
    }
}
