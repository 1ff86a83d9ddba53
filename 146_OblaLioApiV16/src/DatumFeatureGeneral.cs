using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper for a datum feature, as V19's is written: the same subject always gives
    /// the same wrapper.
    /// </summary>
    internal class DatumFeatureGeneral : DocObjectGeneral, IDatumFeature
    {
        internal DatumFeatureGeneral(OblaLio.IDatumFeature subject)
            : base(subject)
        {
        }

        internal static IDatumFeature Wrap(OblaLio.IDatumFeature subject)
        {
            return DocObjectHelper.CreateWrapper<DatumFeatureGeneral>(subject, created => new DatumFeatureGeneral((OblaLio.IDatumFeature)created));
        }

        internal static ICollection<IDatumFeature> Wrap(ICollection<OblaLio.IDatumFeature> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static OblaLio.IDatumFeature Unwrap(string argName, IDatumFeature wrapper)
        {
            return (OblaLio.IDatumFeature)DocObjectGeneral.Unwrap(argName, wrapper);
        }
    }
}
