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
	public interface ISheetMetalReliefOcc<TEnum> : ISheetMetalRelief<TEnum>, ISheetMetalObjectWithParameters<TEnum>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<TEnum>>, IHasMoniker<ISheetMetalRelief<TEnum>>, IOccurrence<ISheetMetalRelief<TEnum>>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
				where TEnum : struct
	{
		ISheetMetalRelief<TEnum> Original { get; }
		ISheetMetalRelief<TEnum> Master { get; }
	}
}
