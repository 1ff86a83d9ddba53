/*
 * Gathers the blocking items reported by a command and splits them by kind into volumes, faces,
 * edges and vertices. Each kind comes from a separate GetCreated query on the same command info.
 */
using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    public class GetBlockingItemsResult : CommandResult
    {
        /// <summary>
        /// Each property carries a LocalizedParameter attribute with its own name and a matching
        /// Script-prefixed key.
        /// </summary>
        [LocalizedParameter( "Blocks", "ScriptBlocks" )]
        public ICollection<IBlockVolume> Blocks { get; private set; }
        [LocalizedParameter( "Faces", "ScriptFaces" )]
        public ICollection<IBlockFace> Faces { get; private set; }
        [LocalizedParameter( "Edges", "ScriptEdges" )]
        public ICollection<IBlockEdge> Edges { get; private set; }
        [LocalizedParameter( "Vertices", "ScriptVertices" )]
        public ICollection<IBlockVertex> Vertices { get; private set; }
        
        internal GetBlockingItemsResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            Blocks = GetCreated<IBlockVolume>();
            Faces = GetCreated<IBlockFace>();
            Edges = GetCreated<IBlockEdge>();
            Vertices = GetCreated<IBlockVertex>();
        }
    }
}
