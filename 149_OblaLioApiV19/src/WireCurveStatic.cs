/*
 * Builds a ConnectionTable from a collection of wire curves once the collection is known not to be
 * null.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Api.V19
{
    internal class WireCurveStatic : RemoteStatic
    {
        public ConnectionTable CreateConnectionTable(ICollection<IWireCurve> wireCurves)
        {
            // Only the collection itself is checked; its elements go to ConnectionTable unchecked.
            Argument.ObjectIsNotNull("wireCurves", wireCurves);

            return new ConnectionTable(wireCurves);
        }
    }
}
