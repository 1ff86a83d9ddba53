using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	/// <summary>
	/// Defines Instancing Behaviour options for Parts sharing the same named selection in a Part Hierarchy.
	/// The option is valid only for invocation via Visualizer mode
	/// </summary>
	public enum _InstancingBehaviour
	{
		/// <summary>
		/// No Instancing. Meshing in Visualizer mode will not instance.
		/// </summary>
		NoInstancing = 0,
		/// <summary>
		/// Implicit Instancing - In Visualizer mode, instancing will be done when explicit geometry files are available.
		/// </summary>
		ImplicitIntancing,
		/// <summary>
		/// Explicit Instancing - In Visualizer mode, instancing will be done by VisMesh.
		/// </summary>
		ExplicitInstancing
	}
}
