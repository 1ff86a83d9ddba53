using System.Collections.Generic;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Options for importing a foreign body. Where the caller sets a table, the importer fills
    /// it with the foreign identifier of each imported face or edge.
    /// </summary>
    public class ForeignBodyImporterOptions
    {
        public IDictionary<string, IFace> FaceTable { get; set; }

        public IDictionary<string, IEdge> EdgeTable { get; set; }
    }
}
