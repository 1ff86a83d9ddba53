/*
 * An occurrence of a sheet scale that adds read-only access to its Original and Master sheet
 * scales.
 */
namespace OblaLio.Drawing
{
	/// <remarks> This is created by SheetScale. </remarks>
	public interface ISheetScaleOcc : ISheetScale, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISheetScale>, IHasModifiableViewScale, IHasViewScale, IOccurrence<ISheetScale>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
	{
		ISheetScale Original { get; }
		ISheetScale Master { get; }
	}
}
