/*
 * Records a point pinned to a design face or a beam. It keeps the owner, the position and the
 * moniker string of the source datum point or curve, all captured at construction. Face-owned
 * instances come from a datum point, whose position is read from it, or from a curve with an
 * explicit point. Beam-owned instances keep the beam and leave OwnerFace null.
 */
using IBeam = OblaLio.Api.V18.IBeam;
using IDatumPoint = OblaLio.Api.V18.IDatumPoint;
using IDesignCurve = OblaLio.Api.V18.IDesignCurve;
using IDesignFace = OblaLio.Api.V18.IDesignFace;
using IDesignBody = OblaLio.Api.V18.IDesignBody;
using Point = OblaLio.Api.V18.Geometry.Point;

namespace SyreNor.TransferObjects
{
    internal class TransferPinnedPoint
    {
        public TransferPinnedPoint(IDatumPoint point, IDesignFace ownerFace)
        {
            OwnerFace = ownerFace;
            this.Point = point.Position;
            // The moniker is turned into a string once, so this value does not follow later
            // changes to the datum point.
            this.Moniker = point.Moniker.ToString();
        }

        public TransferPinnedPoint(IDesignCurve designCurve, IDesignFace ownerFace, Point point)
        {
            OwnerFace = ownerFace;
            Point = point;
            Moniker = designCurve.Moniker.ToString();
        }

        public TransferPinnedPoint(IDesignCurve designCurve, IBeam ownerBeam, Point point)
        {
            OwnerBeam = ownerBeam;
            Point = point;
            Moniker = designCurve.Moniker.ToString();
        }

        public IDesignFace OwnerFace { get; private set; }

        /// <summary>
        /// Reads OwnerFace.Parent on every access. It only works for face-owned instances, because
        /// the beam constructor leaves OwnerFace null and reading it then throws
        /// NullReferenceException.
        /// </summary>
        public IDesignBody OwnerBody
        {
            get
            {
                return OwnerFace.Parent;
            }
        }

        public IBeam OwnerBeam { get; private set; }

        public Point Point { get; private set; }

        public string Moniker { get; private set; }
    }
}
