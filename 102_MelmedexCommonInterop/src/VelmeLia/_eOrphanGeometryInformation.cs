/*
 * Orphan geometry data indexed by position, from id 0 to edges array length 3.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eOrphanGeometryInformation
	{
		kOrphanGeometryId = 0,             
		kOrphanGeometryPrimitiveRefId,     
		kOrphanGeoemtryNumberOfLoops,      
		kOrphanGeometryEdgesArrayLength		
	} 
}
