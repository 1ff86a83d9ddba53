/*
 * Wraps a trimmed curve as transient geometry, forwarding every geometry query to the stored
 * curve.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public class TransientTrimmedCurve : TransientGeometryBase
    {
        private readonly ITrimmedCurve trimmedCurve;

        public TransientTrimmedCurve(IEvaluation parent, ITrimmedCurve trimmedCurve, Box displayBox, ITransientGeometryManager manager, ICollection<IEvaluation> derivedFrom)
            : base(parent, displayBox, manager, derivedFrom)
        {
            // For a periodic parameterization the curve is rebuilt as a new TrimmedCurve over the
            // same underlying curve and its parameter range; non-periodic curves are stored
            // exactly as passed.
            if (trimmedCurve.Parameterization.IsPeriodic)
                this.trimmedCurve = new TrimmedCurve(trimmedCurve.Curve, trimmedCurve.Parameterization.Range);
            else
                this.trimmedCurve = trimmedCurve;
        }

        public ITrimmedCurve TrimmedCurve
        {
            get { return trimmedCurve; }
        }

        public override TGeometry GetGeometry<TGeometry>()
        {
            return trimmedCurve.GetGeometry<TGeometry>();
        }

        public override bool IsGeometry<TGeometry>()
        {
            return trimmedCurve.IsGeometry<TGeometry>();
        }
    }
}
