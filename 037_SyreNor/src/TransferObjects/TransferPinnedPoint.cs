/*
 * Records a pinned location as a point and the moniker string of its source datum point or curve,
 * owned either by a face or by a beam. Face-owned instances can report their body through the
 * face's parent.
 */
namespace SyreNor.TransferObjects
{
    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Geometry;
    using OblaLio.Api.V23.Modeler;

    /// <summary>
    /// This class holds information about pinned geometry that was copied from OblaLio
    /// </summary>
    internal class TransferPinnedPoint
    {
        public TransferPinnedPoint(IDatumPoint point, IDesignFace ownerFace)
        {
            this.OwnerFace = ownerFace;
            this.Point = point.Position;
            this.Moniker = point.Moniker.ToString();
        }

        public TransferPinnedPoint(IDesignCurve designCurve, IDesignFace ownerFace, Point point)
        {
            this.OwnerFace = ownerFace;
            this.Point = point;
            this.Moniker = designCurve.Moniker.ToString();
        }

        public TransferPinnedPoint(IDesignCurve designCurve, IBeam ownerBeam, Point point)
        {
            this.OwnerBeam = ownerBeam;
            this.Point = point;
            this.Moniker = designCurve.Moniker.ToString();
        }

        public IDesignFace OwnerFace { get; private set; }

        /// <summary>
        /// Derived from OwnerFace on each read, so it is only usable on instances built with an
        /// owner face; beam-built instances leave OwnerFace null.
        /// </summary>
        public IDesignBody OwnerBody => this.OwnerFace.Parent;

        public IBeam OwnerBeam { get; private set; }

        public Point Point { get; private set; }

        public string Moniker { get; private set; }
    }
}
