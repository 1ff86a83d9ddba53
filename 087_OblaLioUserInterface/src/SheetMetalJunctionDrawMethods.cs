using OblaLio.SheetMetal;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Draw methods for sheet-metal junctions: draws the junction faces and never reports a click
    /// hit.
    /// </summary>
    [Extension(typeof(OblaLio.SheetMetal.ISheetMetalJunction))]//DM Handles sheet metal hierarchy
    public class SheetMetalJunctionDrawMethods : IDrawMethods
    {
        #region IDrawMethods Members
        public void Draw(DrawMethodsParams data)
        {
            ISheetMetalJunction? junction = data.Master as ISheetMetalJunction;
            // A null or no-longer-alive junction is skipped, so the faces are never read from it.
            if (!NominalHelper.IsAlive(junction))
                return;

            foreach (INominalFace face in junction.Faces)
            {
                data.Scene.DrawFace(face, data.SelectionStyle, false, false);
            }
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            //No official selection-by-click on SM junction now.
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
                //Don't want clipping due to possible visue problem when both junction and object are drawn.
                //For example: if we do clip, then the edge of the junction faces are just being clipped.
                return false;
            }
        }
        #endregion
    }
}
