/*
 * Pairs a 3D point with a design object, as input to commands such as SketchOnSolid.Create, which
 * read each pair's point and object.
 */
using System;
using System.Linq;
using OblaLio.Api.V23.Scripting;
using SD = System.Drawing;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Api.V23.Scripting.Internal;


namespace OblaLio.Api.V23.Scripting.Commands
{
    public class PointDesignObjectPair
    {
        public OblaLio.Api.V23.Geometry.Point Point { get; set; }
        public IDocObject Object { get; set; }
        public PointDesignObjectPair(OblaLio.Api.V23.Geometry.Point point, IDocObject @object)
        {
            Point = point;
            Object = @object;
        }
        public PointDesignObjectPair(OblaLio.Api.V23.Geometry.Point point, OblaLio.Api.V23.Scripting.Selection.ISelection @object)
        {
            if (@object == null)
                throw new ArgumentException("Parameter \"@object\" must contain a single design object.");

            // Only the first selected item is kept and any extra items are ignored. An empty
            // selection leaves Object null, so the check below throws.
            Object = ((Unsupported.IScriptSelection)@object).Items.FirstOrDefault();
            if (Object == null)
                throw new ArgumentException("Parameter \"@object\" must contain a single design object.");

            Point = point;
        }
    }
}
