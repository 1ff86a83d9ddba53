using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper for a datum line, as V19's is written: the same subject always gives
    /// the same wrapper.
    /// </summary>
    internal class DatumLineGeneral : DocObjectGeneral, IDatumLine
    {
        internal DatumLineGeneral(OblaLio.IDatumLine subject)
            : base(subject)
        {
        }

        internal static IDatumLine Wrap(OblaLio.IDatumLine subject)
        {
            return DocObjectHelper.CreateWrapper<DatumLineGeneral>(subject, created => new DatumLineGeneral((OblaLio.IDatumLine)created));
        }

        internal static ICollection<IDatumLine> Wrap(ICollection<OblaLio.IDatumLine> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static OblaLio.IDatumLine Unwrap(string argName, IDatumLine wrapper)
        {
            return (OblaLio.IDatumLine)DocObjectGeneral.Unwrap(argName, wrapper);
        }
    }
}
