/*
 * Default aliases EdgeOrFacePoint as 0, so OneEdgePerpendicular continues at 1, TwoEdge is 2 and
 * FaceOrCurves is 3.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
	[ScriptIntellisenseUsage(UsageFilter.Script)]
	public enum SplitterType
	{
		EdgeOrFacePoint,
		Default = EdgeOrFacePoint,
		OneEdgePerpendicular,
		TwoEdge,            
		FaceOrCurves
	}
}
