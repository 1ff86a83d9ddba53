/*
 * Names mesh evaluations: any IMesh gets Mesh.DefaultName with an empty description, while
 * anything else returns false with empty strings.
 */
namespace OblaLio
{
    [Extension(typeof(Mesh))]
    public class MeshDefaultName : IDefaultName
    {
        #region IDefaultName Members

        public bool TryGetDefaultName(IEvaluation eval, out string name, out string description)
        {
            description = string.Empty;
            if (eval is IMesh)
            {
                name = Mesh.DefaultName;
                return true;
            }

            name = string.Empty;

            return false;
        }

        #endregion
    }
}
