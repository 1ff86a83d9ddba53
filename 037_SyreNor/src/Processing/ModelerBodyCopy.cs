using OblaLio.Api.V23.Modeler;
using System.Collections.Generic;

namespace SyreNor.Processing
{
    /// <summary>
    /// Helper class to create a copy of a modeler body with its corresponding edge references.
    /// </summary>
    internal class ModelerBodyCopy
    {
        public Body Body { get; set; }
        public IDictionary<Face, Face> NewFaceMappings { get; set; }
        public IDictionary<Edge, Edge> NewEdgeMappings { get; set; }
    }
}
