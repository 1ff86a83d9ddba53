/*
 * Repairs fold-overs in a mesh through MeshBodyHelper, inside a "Fix foldovers" command on the
 * main thread, and returns the helper's result.
 */
namespace OblaLio.Api.V23.Scripting.Internal
{
    using System.Threading.Tasks;
    using OblaLio.UserInterface;

    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Scripting;
    using OblaLio.Commands;

    public static partial class CustomMethods
    {
        public static bool FixFoldovers(IDesignMesh designMesh)
        {
            // Stays false when the unwrapped object is not a mesh, in which case no command runs.
            bool success = false;

            OblaLio.IMesh mesh = DocObjectGeneral.Unwrap("designMesh", (IDocObject)designMesh) as OblaLio.IMesh;
            if (mesh != null)
            {
                OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(delegate
                {
                    OblaLio.UserInterface.Session.Current.ExecuteCommand("Fix foldovers", delegate
                    {
                        success = OblaLio.Commands.MeshBodyHelper.MeshFixFoldOvers(mesh);

                    });
                });
            }

            return success;
        }
    }
}
