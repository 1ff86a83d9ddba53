using Modeler = OblaLio.Api.V19.Modeler;

namespace OblaLio
{
    public static class NominalVolumeBodyHelper
    {
        /// <summary>
        /// Null input returns false rather than throwing; the type test would also reject null.
        /// </summary>
        public static bool IsVolumeBody(Modeler.IEvaluation eval)
        {
            if (eval == null) return false;
            return eval is Modeler.INominalVolumeBody;
        }

    }
}
