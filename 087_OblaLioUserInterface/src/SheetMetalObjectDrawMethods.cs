using OblaLio.SheetMetal;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Draw methods for sheet-metal objects: draws each live face of the master and never reports a
    /// click hit.
    /// </summary>
    [Extension(typeof(OblaLio.SheetMetal.ISheetMetalObject))]//DM Handles sheet metal hierarchy
    public class SheetMetalObjectDrawMethods : IDrawMethods
    {
        #region IDrawMethods Members
        public void Draw(DrawMethodsParams data)
        {
            ISheetMetalObject? masterSMObj = data.Master as ISheetMetalObject;
            if (!NominalHelper.IsAlive(masterSMObj))
                return;

            foreach (INominalFace face in masterSMObj.Faces)
            {
                // Dead faces are skipped one by one, so a single stale face does not stop the
                // others from drawing.
                if (!NominalHelper.IsAlive(face))
                    continue;

                data.Scene.DrawFace(face, data.SelectionStyle, false, false);
            }
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            //No official selection-by-click on SM object now.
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
            get
            {
                return false;
            }
        }

        #endregion
    }
}
