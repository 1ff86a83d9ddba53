using System.Collections.Generic;
using SCBody = OblaLio.Api.V23.Modeler.Body;

namespace SyreNor.Processing.Operations
{
    /// <summary>
    /// Holder for two disparate types of bodies to fuse and stitch.
    /// </summary>
    class FuseBodyCollection
    {
        public List<SCBody> BodiesToFuse { get; set; }
        public List<SCBody> BodiesToStitch { get; set; }

        public FuseBodyCollection()
        {
            BodiesToFuse = new List<SCBody>();
            BodiesToStitch = new List<SCBody>();
        }
    }
}
