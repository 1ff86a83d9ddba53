using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V22.Modeler
{
    /// <summary>
    /// A round whose radius varies along the edge through the radius points, as V23's.
    /// </summary>
    public class VariableRadiusRound : EdgeRound
    {
        private readonly V23.Modeler.VariableRadiusRound inner;

        public VariableRadiusRound(ICollection<RadiusPoint> radiusPoints)
        {
            if (radiusPoints == null)
                throw new System.ArgumentNullException("radiusPoints");
            inner = new V23.Modeler.VariableRadiusRound(radiusPoints.Select(point => new V23.Modeler.RadiusPoint(point.Param, point.Radius)).ToList());
        }

        internal override V23.Modeler.EdgeRound Inner
        {
            get { return inner; }
        }
    }
}
