/*
 * Host hooks: tool selection by window id, document creation, an optional per-evaluation value.
 */
namespace OblaLio
{
	public interface IHostBehavior
	{
		bool SetSelectTool(int windowId);

		IDocument CreateDocument();

		double? GetDiscoDensity(IEvaluation eval);
	}
}
