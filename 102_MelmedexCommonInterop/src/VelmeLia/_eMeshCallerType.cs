/*
 * Caller kinds: mesher 0, graphics 1, solver 2, linear mesher 3.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eMeshCallerType
	{
		kMesher = 0,        
		kGraphics,
		kSolver,
		kLinearMesher			
	} 
}
