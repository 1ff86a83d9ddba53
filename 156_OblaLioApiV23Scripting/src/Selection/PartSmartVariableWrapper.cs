/*
 * Presents a script smart variable as a part. Part is the first selected item cast to IPart. The
 * remaining members read from it, wrapping its master, parent, bodies and components in new
 * selection objects on each access.
 */
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Extensions;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Private;
using OblaLio.Api.V23.Unsupported;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class PartSmartVariableWrapper : SelectionSmartVariableWrapper, IPartItem
    {
        public IPartItem Master { get => new PartItem(this.Part.Master); }

        public Matrix TransformToMaster { get => this.Part.TransformToMaster; }

        /// <summary>
        /// Null when the part has no parent. A parent that is not an IComponent reaches
        /// ComponentItem as null.
        /// </summary>
        public IComponentItem Parent { get => this.Part.Parent == null ? null : new ComponentItem(this.Part.Parent as IComponent); }

        public IPart Part { get => this.Items.FirstOrDefault() as IPart; }

        public string Name { get => this.Part.GetName(); }

        public IBodySelection Bodies { get => new BodySelection(this.Part.Bodies); }

        public IComponentSelection Components { get => new ComponentSelection(this.Part.Components); }

        public IEdgeSelection Edges
        {
            get
            {
                // A HashSet gathers every body's edges, so an edge reached twice is listed once.
                // When Bodies is null the selection is empty.
                var edges = new HashSet<IDesignEdge>();
                if (this.Part.Bodies != null)
                {
                    foreach (var body in this.Part.Bodies)
                    {
                        foreach (var edge in body.Edges)
                        {
                            edges.Add(edge);
                        }
                    }
                }
                return new EdgeSelection(edges);
            }
        }

        public IFaceSelection Faces
        {
            get
            {
                // Faces are collected the same way as Edges: across all bodies, deduplicated, and
                // empty when Bodies is null.
                var faces = new HashSet<IDesignFace>();
                if (this.Part.Bodies != null)
                {
                    foreach (var body in this.Part.Bodies)
                    {
                        foreach (var face in body.Faces)
                        {
                            faces.Add(face);
                        }
                    }
                }
                return new FaceSelection(faces);
            }
        }

        public IDocObject Object { get => this.Part; }

        internal PartSmartVariableWrapper(IScriptSmartVariable smartVariable) : base(smartVariable)
        {
        }
    }
}
