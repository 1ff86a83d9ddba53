/*
 * Wraps a WeldPoint and copies its face, that face's parent body and its point when constructed.
 * Those copied values keep what was read at that time, and only ImprintedVertex can be set
 * afterwards.
 */
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;

namespace SyreNor.TransferObjects
{
    internal class TransferSpotWeld
    {
        public TransferSpotWeld(SyreNor.WeldPoint weldPoint)
        {
            WeldPoint = weldPoint;
            OwnerBody = weldPoint.Face.Parent;
            HardPoint = weldPoint.Point;
            OwnerFace = weldPoint.Face;
        }

        public SyreNor.WeldPoint WeldPoint { get; private set; }

        public IDesignBody OwnerBody { get; private set; }

        public Point HardPoint { get; private set; }

        public IDesignFace OwnerFace { get; private set; }

        public SyreNor.Utilities.ImprintedVertex ImprintedVertex { get; set; }

        public string Moniker
        {
            // The moniker comes from the master's source point when this weld point has a source
            // point, and otherwise from the master's face.
            get { return WeldPoint.SourcePoint != null ? WeldPoint.Master.SourcePoint.Moniker.ToString() : WeldPoint.Master.Face.Moniker.ToString(); }
        }
    }
}
