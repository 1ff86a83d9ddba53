/*
 * Holds a single index, kGlobalTargetMetric, with value 0.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eGlobalSettingsData
	{
		kGlobalTargetMetric = 0,   
	} 
}
