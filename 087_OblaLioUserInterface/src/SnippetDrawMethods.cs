/*
 * Draws a live snippet as its reference face in orange, keeping the caller's selection type, plus
 * its midpoint as a purple point. A snippet that is not alive, or whose reference face is not
 * alive, draws nothing, and snippets are never hit.
 */
using System.Linq;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio.Sketch;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    [Extension(typeof(ISnippet))]
    public class SnippetDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            var masterSnippet = data.Master as ISnippet;
            if (!NominalHelper.IsAlive(masterSnippet)) return;
            var referenceFace = masterSnippet.ReferenceFace;
            if (!NominalHelper.IsAlive(referenceFace)) return;

            data.Scene.DrawObject(referenceFace, new SelectionStyle(data.SelectionStyle.Type,Color.Orange));
            // The single midpoint goes in as a one-item list, the form DrawPoints takes.
            data.Scene.DrawPoints(new[] { masterSnippet.Midpoint }.ToList(), 0.001, Color.Purple);
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }
}
