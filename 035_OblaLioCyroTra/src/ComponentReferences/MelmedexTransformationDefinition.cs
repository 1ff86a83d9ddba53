using Melmedex.Common.Interop.AnsCoreObjects;

using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio.CyroTra.ComponentReferences
{
    /// <summary>
    /// Wrapper for the placement transform of a component in Melmedex GEOM.
    /// </summary>
    internal class MelmedexTransformationDefinition : IMelmedexTransformationDefinition
    {
        public MelmedexTransformationDefinition(IAnsTransform transformCOM)
        {
            TransformCOM = transformCOM;
        }

        public IAnsTransform TransformCOM { get; private set; }

        /// <summary>
        /// Two definitions are equal when their 4x4 matrices hold the same values.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as MelmedexTransformationDefinition;
            if (other == null || TransformCOM == null || other.TransformCOM == null)
            {
                return false;
            }
            for (var i = 0; i < 4; i++)
            {
                for (var j = 0; j < 4; j++)
                {
                    if (TransformCOM.get_At(i, j) != other.TransformCOM.get_At(i, j))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            return TransformCOM == null ? 0 : TransformCOM.get_At(0, 3).GetHashCode() ^ TransformCOM.get_At(1, 3).GetHashCode() ^ TransformCOM.get_At(2, 3).GetHashCode();
        }
    }
}
