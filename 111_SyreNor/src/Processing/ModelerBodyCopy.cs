/*
 * Bundles a Body with two lookup tables, one mapping faces to faces and one mapping edges to
 * edges, as settable properties with no logic of their own.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using OblaLio.Collections;
using Matrix = OblaLio.Api.V19.Geometry.Matrix;
using keyInfoCollection = Melviren.StructuredStorage.Interop.IKeyInfoCollection;
using Point = OblaLio.Api.V19.Geometry.Point;
using Tuple = System.Tuple;


namespace SyreNor.Processing
{
    internal class ModelerBodyCopy
    {
        public Body Body { get; set; }
        public IDictionary<Face, Face> NewFaceMappings { get; set; }

        public IDictionary<Edge, Edge> NewEdgeMappings { get; set; }

        
    }
}
