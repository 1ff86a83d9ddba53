/*
 * Holds two lists of bodies, one for bodies to fuse and one for bodies to stitch. The constructor
 * creates both lists empty, so callers can add to them at once without null checks.
 */
using System.Collections.Generic;
using OblaLio.Api.V18;
using SyreNor;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Geometry.Extensibility;
using OblaLio.Api.V18.Modeler;
using Component = OblaLio.Api.V18.Component;
using Double = System.Double;
using String = System.String;


namespace SyreNor.Processing.Operations
{
    internal class FuseBodyCollection
    {
        public List<Body> BodiesToFuse { get; set; }
        public List<Body> BodiesToStitch { get; set; }

        public FuseBodyCollection()
        {
            BodiesToFuse = new List<Body>();
            BodiesToStitch = new List<Body>();
        }
    }
}
