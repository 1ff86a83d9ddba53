using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected blockings as the properties panel shows them, read only:
    /// dimension, mixed dimension, vertices, edges, faces, volumes. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class BlockingPropertiesProxy : SelectionPropertiesProxy<IBlocking>
    {

        protected override string Category { get { return "Blocking"; } }

        public BlockingPropertiesProxy(IBlocking[] items)
            : base(items)
        {
            Add("Dimension", "BlockingDimension", typeof(string), x => x.BlockingDimension);
            Add("Mixed Dimension", "MixedDimension", typeof(string), x => x.MixedDimension);
            Add("Vertices", "VertexCount", typeof(string), x => x.BlockVertices.Count);
            Add("Edges", "EdgeCount", typeof(string), x => x.BlockEdges.Count);
            Add("Faces", "FaceCount", typeof(string), x => x.BlockFaces.Count);
            Add("Volumes", "VolumeCount", typeof(string), x => x.BlockVolumes.Count);
        }

        public override string JournalIdentifier
        {
            get { return "Blocking"; }
        }
    }
}
