/*
 * Stores a solid body and a map from edges to the faces they came from. SetOriginalFace replaces
 * any earlier face for an edge, and GetOriginalFace throws KeyNotFoundException for an edge never
 * set.
 */
namespace OblaLio.ParasolidFoundation
{
    using OblaLio.Modeler;
    using System.Collections.Generic;

    public class Section : ISection
	{
        private ISolidBody body;
        private Dictionary<IEdge, IFace> edgeToOriginalFace = new Dictionary<IEdge, IFace>();

        public Section(ISolidBody body)
        {
            this.body = body;
        }

        public void SetOriginalFace(IEdge edge, IFace originalFace)
        {
            edgeToOriginalFace[edge] = originalFace;
        }

        ISolidBody ISection.Body
        {
            get { return body; }
        }

        IFace ISection.GetOriginalFace(IEdge edge)
        {
            return edgeToOriginalFace[edge];
        }
    }
}
