/*
 * Wraps one part as a single-member selection and derives related selections from it: its master,
 * its parent component, its bodies and components, and the edges and faces gathered across all its
 * bodies. Each derived property builds a new object on every access.
 */
using System.Collections.Generic;
using OblaLio.Api.V23.Scripting.Extensions;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class PartItem : Selection, IPartItem
    {
        internal PartItem(IPart part) : base(new List<IDocObject>{part}) { this.Part = part;}

        public IPartItem Master => new PartItem(this.Part.Master);
        public Geometry.Matrix TransformToMaster => Part.TransformToMaster;

        public IComponentItem Parent {
            
            get {
                // A part with no parent yields null instead of a component item.
                return this.Part.Parent != null ? new ComponentItem(this.Part.Parent as IComponent) : null;}
        }

        public IPart Part { get; }
        
        public string Name => Part.GetName();

        public IBodySelection Bodies => new BodySelection(this.Part.Bodies);

        public IComponentSelection Components => new ComponentSelection(this.Part.Components);

        public IEdgeSelection Edges
        {
            get
            {
                // The HashSet keeps each edge once even if bodies report it more than once, and a
                // part with null Bodies gives an empty selection; Faces below follows the same
                // pattern.
                var edgeList = new HashSet<IDesignEdge>();
                if (Part.Bodies != null)
                {
                    foreach (var body in Part.Bodies)
                    {
                        foreach (var edge in body.Edges)
                        {
                            edgeList.Add(edge);
                        }
                    }
                }
                return new EdgeSelection(edgeList);
            }
        }

        public IFaceSelection Faces
        {
            get
            {
                var faceList = new HashSet<IDesignFace>();
                if (Part.Bodies != null)
                {
                    foreach (var body in Part.Bodies)
                    {
                        foreach (var face in body.Faces)
                        {
                            faceList.Add(face);
                        }
                    }
                }
                return new FaceSelection(faceList);
            }
        }

        public IDocObject Object => Part;
    }
}
