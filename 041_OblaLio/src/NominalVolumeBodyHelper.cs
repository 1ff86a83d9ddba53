/*
 * Reports whether an evaluation implements INominalVolumeBody, answering false for null.
 */
namespace OblaLio
{
    public static class NominalVolumeBodyHelper
    {
        public static bool IsVolumeBody(IEvaluation eval)
        {
            if (eval == null) return false;
            return eval is INominalVolumeBody;
        }

    }
}
