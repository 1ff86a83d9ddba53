using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Wrapper of a datum plane, master or occurrence (as V16's DatumPlaneGeneral).
    /// </summary>
    internal class DatumPlaneGeneral : DocObjectGeneral, IDatumPlane
    {
        internal DatumPlaneGeneral(OblaLio.IDatum subject)
            : base(subject)
        {
        }

        internal static IDatumPlane Wrap(OblaLio.IDatum subject)
        {
            return DocObjectHelper.CreateWrapper<DatumPlaneGeneral>(subject, created => new DatumPlaneGeneral((OblaLio.IDatum)created));
        }

        internal static ICollection<IDatumPlane> Wrap(ICollection<OblaLio.IDatum> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static OblaLio.IDatum Unwrap(string argName, IDatumPlane wrapper)
        {
            return (OblaLio.IDatum)DocObjectGeneral.Unwrap(argName, wrapper);
        }
    }
}
