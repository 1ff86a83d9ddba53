/*
 * Groups a modeler body with face-to-face and edge-to-edge dictionaries; all three are settable
 * and may be null.
 */
using System.Collections.Generic;
using OblaLio.Api.V18.Modeler;

using Edge = OblaLio.Api.V18.Modeler.Edge;

#pragma warning disable CS8618

namespace SyreNor.Processing;

internal class ModelerBodyCopy
{
#pragma warning disable CS8632
    public Body? Body { get; set; }
    public IDictionary<Face, Face>? NewFaceMappings { get; set; }
    public IDictionary<Edge, Edge>? NewEdgeMappings { get; set; }
#pragma warning restore CS8632
}
