/*
 * Presents a fixed plane as transient geometry that can stand in as a planar and framed
 * evaluation. Each explicit moniker member for IPlanarEvaluation and IFramedEvaluation delegates
 * to the base GetMoniker with its own type argument, so all of them give null. GetGeometry casts
 * the stored plane to the requested type, so a request for a type the plane does not implement
 * gives null.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public class TransientPlane : TransientGeometryBase, IPlanarEvaluation
    {
        public TransientPlane(IEvaluation parent, IPlane plane, Box displayBox, ITransientGeometryManager manager, ICollection<IEvaluation> derivedFrom)
            : base(parent, displayBox, manager, derivedFrom)
        {
            this.plane = plane;
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
        {
            get { return GetMoniker<IPlanarEvaluation>(Context); }
        }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        public override TGeometry GetGeometry<TGeometry>()
        {
            return plane as TGeometry;
        }

        public override bool IsGeometry<TGeometry>()
        {
            return plane is TGeometry;
        }

        private readonly IPlane plane;

        public IPlane Plane
        {
            get { return plane; }
        }

        /// <summary>
        /// True because the plane field is readonly and assigned only in the constructor.
        /// </summary>
        public bool IsPlaneImmutable
        {
            get { return true; }
        }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker
        {
            get { return GetMoniker<IPlanarEvaluation>(Context); }
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(Context); }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(Context); }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        /// <summary>
        /// The plane's own frame.
        /// </summary>
        public IFrame Frame
        {
            // A new Frame is built on every read from the plane's origin and X and Y directions;
            // nothing is cached.
            get { return new Frame(plane.Origin, plane.DirX, plane.DirY); }
        }
    }
}
