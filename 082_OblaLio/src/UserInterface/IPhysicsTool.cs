/*
 * Declares a physics tool's id, a selection permission flag and its physics operation.
 */
namespace OblaLio.UserInterface
{
	public interface IPhysicsTool
	{
		string Id { get; }

		bool AllowPhysicsSelection { get; }

		IPhysicsOperation PhysicsOperation { get; }
	}
}
