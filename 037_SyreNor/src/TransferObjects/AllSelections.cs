namespace SyreNor.TransferObjects
{
    using System.Collections.Generic;
    using OblaLio.Api.V23.Geometry;
    using OblaLio.Api.V23.Modeler;

    /// <summary>
    /// The selections of one named selection that belong to one part component, one list for each
    /// kind of object, filled by <see cref="TransferNamedSelection.GetSelections"/>.
    /// </summary>
    internal class AllSelections
    {
        public AllSelections()
        {
            BodySelection = new List<SimpleLabel>();
            MeshBodySelection = new List<SimpleLabel>();
            MeshFaces = new List<MeshFace>();
            FaceSelection = new List<Face>();
            EdgeSelection = new List<Edge>();
            VertexSelection = new List<Vertex>();
            DatumPointSelections = new List<Point>();
            BeamEdgeSelection = new List<BeamEdgeSelection>();
            BeamVertexSelection = new List<Vertex>();
        }

        /// <summary>Labels of the whole bodies selected.</summary>
        public List<SimpleLabel> BodySelection { get; private set; }

        /// <summary>Labels of the whole mesh bodies selected.</summary>
        public List<SimpleLabel> MeshBodySelection { get; private set; }

        public List<MeshFace> MeshFaces { get; private set; }

        public List<Face> FaceSelection { get; private set; }

        public List<Edge> EdgeSelection { get; private set; }

        public List<Vertex> VertexSelection { get; private set; }

        /// <summary>Positions of the datum points selected.</summary>
        public List<Point> DatumPointSelections { get; private set; }

        public List<BeamEdgeSelection> BeamEdgeSelection { get; private set; }

        public List<Vertex> BeamVertexSelection { get; private set; }
    }
}
