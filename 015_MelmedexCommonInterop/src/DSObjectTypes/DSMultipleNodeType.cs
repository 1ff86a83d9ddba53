/*
 * Names three int choices, 0 to 2: minimum, maximum and average.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSMultipleNodeType : int
	{	// Members:
		thMINIMUM = 0,
		thMAXIMUM = 1,
		thAVERAGE = 2
	}
}
