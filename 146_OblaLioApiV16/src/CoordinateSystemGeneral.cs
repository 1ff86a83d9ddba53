using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper for a coordinate system, as V19's is written: the same subject always gives
    /// the same wrapper.
    /// </summary>
    internal class CoordinateSystemGeneral : DocObjectGeneral, ICoordinateSystem
    {
        internal CoordinateSystemGeneral(OblaLio.ICoordinateSystem subject)
            : base(subject)
        {
        }

        internal static ICoordinateSystem Wrap(OblaLio.ICoordinateSystem subject)
        {
            return DocObjectHelper.CreateWrapper<CoordinateSystemGeneral>(subject, created => new CoordinateSystemGeneral((OblaLio.ICoordinateSystem)created));
        }

        internal static ICollection<ICoordinateSystem> Wrap(ICollection<OblaLio.ICoordinateSystem> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static OblaLio.ICoordinateSystem Unwrap(string argName, ICoordinateSystem wrapper)
        {
            return (OblaLio.ICoordinateSystem)DocObjectGeneral.Unwrap(argName, wrapper);
        }
    }
}
