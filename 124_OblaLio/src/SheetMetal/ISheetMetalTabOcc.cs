using OblaLio.Collections;
#if !VNEXT
using OblaLio.Core;
#endif
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Xml;
using OblaLio.Xml.Serialization;
using OblaLioXmlSerialization =  OblaLio.Xml.Serialization;

namespace OblaLio.SheetMetal
{
	public interface ISheetMetalTabOcc : ISheetMetalTab, ISheetMetalObjectWithParameters<SheetMetalTabParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalTabParameterType>>, IHasMoniker<ISheetMetalTab>, ISheetMetalHasFrame, IOccurrence<ISheetMetalTab>, IOccurrence, IHasMoniker<IOccurrence>, ISheetMetalObjectWithParametersOcc<SheetMetalTabParameterType>, IOccurrence<ISheetMetalObjectWithParameters<SheetMetalTabParameterType>>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc
	{
		ISheetMetalTab Original { get; }
		ISheetMetalTab Master { get; }
	}
}
