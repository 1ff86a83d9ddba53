/*
 * Selects node (0), element (1) or element face (2) components.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MapComponentType
	{
		NodeComponent,
		ElementComponent,
		ElementFaceComponent
	}
}
