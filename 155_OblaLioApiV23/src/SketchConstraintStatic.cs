/*
 * Checks that the parent plane is not null on the caller's thread before making a write-access
 * RemoteObject.Result call on any thread.
 */
namespace OblaLio.Api.V23
{
    using System.Linq;
    
    internal class SketchConstraintStatic : OblaLio.Api.V23.RemoteStatic
    {
        public OblaLio.Api.V23.SketchConstraint Create(OblaLio.Api.V23.DatumPlane parent)
        {
            OblaLio.Api.V23.Argument.ObjectIsNotNull("parent", parent);
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => ((OblaLio.Api.V23.SketchConstraint)(null)));
        }
    }
}
