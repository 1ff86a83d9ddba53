using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper for a datum point, as V19's is written: the same subject always gives
    /// the same wrapper.
    /// </summary>
    internal class DatumPointGeneral : DocObjectGeneral, IDatumPoint
    {
        internal DatumPointGeneral(OblaLio.IDatumPoint subject)
            : base(subject)
        {
        }

        internal static IDatumPoint Wrap(OblaLio.IDatumPoint subject)
        {
            return DocObjectHelper.CreateWrapper<DatumPointGeneral>(subject, created => new DatumPointGeneral((OblaLio.IDatumPoint)created));
        }

        internal static ICollection<IDatumPoint> Wrap(ICollection<OblaLio.IDatumPoint> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static OblaLio.IDatumPoint Unwrap(string argName, IDatumPoint wrapper)
        {
            return (OblaLio.IDatumPoint)DocObjectGeneral.Unwrap(argName, wrapper);
        }
    }
}
