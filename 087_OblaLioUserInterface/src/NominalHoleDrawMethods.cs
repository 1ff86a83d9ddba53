/*
 * Draws a nominal hole by drawing each of its faces that NominalHelper reports as alive, with the
 * data's selection style, and a hole that is not alive draws nothing. GetSelectionHit always
 * returns null, so a nominal hole gives no hit from this extension.
 */
using OblaLio;

namespace OblaLio.UserInterface
{
   [Extension(typeof(INominalHole))]
   public class NominalHoleDrawMethods : IDrawMethods
   {
      public void Draw(DrawMethodsParams data)
      {
         var nominalHole = data.Master as INominalHole;
         if (!NominalHelper.IsAlive(nominalHole)) return;

         foreach (var nominalHoleFace in nominalHole.Faces)
         {
            if (NominalHelper.IsAlive(nominalHoleFace))
            {
               data.Scene.DrawFace(nominalHoleFace, data.SelectionStyle, false, false);
            }
         }
      }

      public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
      {
         return null;
      }

      public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
      {
         return false;
      }

      public bool RenderingIsClipped => false;
   }
}
