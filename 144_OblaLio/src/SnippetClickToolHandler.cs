/*
 * Tool handler that accepts faces and edges under the cursor. Clicking a preselected face deletes
 * it through a command run on the current session. While an edge is preselected, the handler
 * outlines the edges of one of its faces in red before the base rendering.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class SnippetClickToolHandler : BaseToolHandler
    {
        public SnippetClickToolHandler(IInteractionWindow window)
            : base(window)
        { }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            return target is INominalFace || target is INominalEdge;
        }

        public override void StartClick(ILine cursorRay)
        {
            // A click while an edge, not a face, is preselected does nothing.
            INominalFace nomFace = this.Window.RootContext.Preselection as INominalFace;
            if (nomFace == null)
            {
                return;
            }

            // The single face is wrapped in a collection because ExecuteCommand takes a whole set
            // of faces for one delete command.
            this.ExecuteCommand(ListHelper.List(nomFace));
        }

        public void ExecuteCommand(ICollection<INominalFace> nomFaces)
        {
            DeleteObjectsCommand command = new DeleteObjectsCommand(
                Window,
                nomFaces.Cast<IEvaluation>().ToList()
            );
            Session.Current.ExecuteCommand(command);
        }

        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            INominalEdge nomEdge = this.Window.RootContext.Preselection as INominalEdge;
            if (nomEdge != null)
            {
                // Only the first face of the edge's face collection is outlined, so for an edge
                // between two faces just one of them is highlighted.
                INominalFace nomFace = nomEdge.Faces.GetFirstMember();
                ICollection<INominalEdge> edges = nomFace.Edges;
                SelectionStyle highlight = new SelectionStyle(SelectionType.Preselection, Color.Red);
                foreach (INominalEdge e in edges)
                {
                    graphics.DrawEdge(e, highlight);
                }
            }

            return base.Render(graphics, pixelSize, highLight);
        }
    }
}
