using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Extension form of <see cref="TransformOcc.GetTransformFromMaster(IEvaluation)"/>, as about 35
    /// callers write it (<c>face.GetTransformFromMaster()</c>).
    /// </summary>
    public static class TransformOccExtensions
    {
        public static Matrix GetTransformFromMaster(this IEvaluation possibleOcc)
        {
            return TransformOcc.GetTransformFromMaster(possibleOcc);
        }
    }
}
