using OblaLio.Collections;
#if !VNEXT
using OblaLio.Core;
#endif
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.SheetMetal
{
	public interface ISheetMetalPanelBendOcc : ISheetMetalPanelBend, ISheetMetalObjectWithParameters<SheetMetalPanelBendParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalPanelBendParameterType>>, IHasMoniker<ISheetMetalPanelBend>, IOccurrence<ISheetMetalPanelBend>, IOccurrence, IHasMoniker<IOccurrence>, ISheetMetalObjectWithParametersOcc<SheetMetalPanelBendParameterType>, IOccurrence<ISheetMetalObjectWithParameters<SheetMetalPanelBendParameterType>>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc
	{
		ISheetMetalPanelBend Original { get; }
		ISheetMetalPanelBend Master { get; }
	}
}
