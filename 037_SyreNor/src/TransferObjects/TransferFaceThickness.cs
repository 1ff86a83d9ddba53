namespace SyreNor.TransferObjects
{
    using System.Collections.Generic;
    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Modeler;
    using SyreNor.TransferComponents;

    /// <summary>
    /// The mid-surface thickness of one face of a surface body that differs from the body's own;
    /// sent as a face thickness attribute on the face's cell.
    /// </summary>
    internal class TransferFaceThickness
    {
        private readonly TransferStandardBodyComponent _component;

        public TransferFaceThickness(TransferStandardBodyComponent component, IDesignFace desFace, double thickness)
        {
            _component = component;
            DesFace = desFace;
            Thickness = thickness;
        }

        public IDesignFace DesFace { get; private set; }

        public double Thickness { get; private set; }

        /// <summary>
        /// The face of the body's transferred copy that the design face maps to; none when it maps
        /// to no face.
        /// </summary>
        public ICollection<Face> FaceSelections
        {
            get
            {
                List<Face> faces = new List<Face>();
                Face face = _component.GetMappedFace(DesFace);
                if (face != null)
                    faces.Add(face);
                return faces;
            }
        }
    }
}
