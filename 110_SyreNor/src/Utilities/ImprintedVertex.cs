/*
 * Records a point imprinted on a face, built from a pinned point or a spot weld. The untransformed
 * point is kept as MasterPoint and the transformed one as Point. VertexId starts at 0 and has a
 * public setter.
 */
using System.Globalization;
using SyreNor.TransferObjects;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;

namespace SyreNor.Utilities
{
    internal class ImprintedVertex
    {
        public ImprintedVertex(TransferPinnedPoint pinnedPoint, Matrix transformation)
        {
            OwnerFace = pinnedPoint.OwnerFace;
            MasterPoint = pinnedPoint.Point;
            Point = transformation * pinnedPoint.Point;
            VertexId = 0;
            Label = pinnedPoint.Moniker;
        }

        /// <summary>
        /// The spot-weld form takes MasterPoint from the weld's master point but Point from the
        /// weld point itself. It labels the vertex with the moniker plus the master coordinates and
        /// links itself back to the weld. MasterPoint is assigned before GetFormattedPointString
        /// needs it.
        /// </summary>
        public ImprintedVertex(TransferSpotWeld spotWeld, Matrix transformation)
        {
            OwnerFace = spotWeld.OwnerFace;
            MasterPoint = spotWeld.WeldPoint.Master.Point;
            Point = transformation * spotWeld.WeldPoint.Point;
            VertexId = 0;
            Label = spotWeld.Moniker + ":" + GetFormattedPointString();
            spotWeld.ImprintedVertex = this;
        }

        public IDesignFace OwnerFace { get; private set; }

        public Point MasterPoint { get; private set; }

        public Point Point { get; private set; }

        public string Label { get; private set; }

        public uint VertexId { get; set; }

        private string GetFormattedPointString()
        {
            // Six decimals, for example 1.5 is written as 1.500000; the format uses the invariant
            // culture.
            string x = string.Format(CultureInfo.InvariantCulture, "{0:0.000000}", MasterPoint.X);
            string y = string.Format(CultureInfo.InvariantCulture, "{0:0.000000}", MasterPoint.Y);
            string z = string.Format(CultureInfo.InvariantCulture, "{0:0.000000}", MasterPoint.Z);
            // For example, a master point (1.5, 0, -2) yields "1.500000,0.000000,-2.000000".
            return x + "," + y + "," + z;
        }
    }
}
