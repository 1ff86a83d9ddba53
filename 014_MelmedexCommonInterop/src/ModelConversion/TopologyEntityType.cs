namespace Melmedex.Common.Interop.ModelConversion
{
    /// <summary>
    /// Represents the various topology entity types.
    /// </summary>
    public enum TopologyEntityType
    {
        /// <summary>
        /// The topology is unknown. More likely to be a bug if this is returned for an entity.
        /// </summary>
        TopologyEntityType_Unknown = -1,
        
        /// <summary>
        /// The topoloy entity is a vertex.
        /// </summary>
        TopologyEntityType_Vertex = 0,
        
        /// <summary>
        /// The topology entity is an edge.
        /// </summary>
        TopologyEntityType_Edge = 1,
        
        /// <summary>
        /// The topology entity is a face.
        /// </summary>
        TopologyEntityType_Face = 2,
        
        /// <summary>
        /// The topology entity is a body.
        /// </summary>
        TopologyEntityType_Body = 3,
        
        /// <summary>
        /// The topology entity is a part.
        /// </summary>
        TopologyEntityType_Part = 4,
        
        /// <summary>
        /// The topology entity is an assembly.
        /// </summary>
        TopologyEntityType_Assembly = 5
    }
}
