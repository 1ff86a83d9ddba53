/*
 * Declares the evaluation and definition interfaces for sheet metal reliefs and tabs, each
 * evaluation paired with its own definition. A definition's GetEvaluation returns its evaluation
 * for a given IEvalContext, and the evaluation's Definition property leads back to it. Where the
 * evaluation exposes referenced objects, such as Bends and the two face groups, the definition
 * keeps monikers to them instead.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.SheetMetal
{
	/// <summary>
	/// Base interface for ISheetMetalReliefFormed ISheetMetalReliefBend ISheetMetalReliefCorner and ISheetMetalReliefFacet
	/// </summary>
	public interface ISheetMetalRelief<TEnum> : ISheetMetalObjectWithParameters<TEnum>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<TEnum>>, IHasMoniker<ISheetMetalRelief<TEnum>>
				where TEnum : struct
	{
		IMoniker<ISheetMetalRelief<TEnum>> Moniker { get; }
		IMoniker<ISheetMetalRelief<TEnum>> GetTargetMoniker(IEvalContext sourceContext);
		ISheetMetalReliefDef<TEnum> Definition { get; }
		IPart Parent { get; set; }
		SheetMetalScalingOptions Scaling { get; set; }
		ICollection<ISheetMetalBend> Bends { get; }
	}
	/// <summary>
	/// TEnum is the same value-type argument that ISheetMetalRelief takes, so a relief's definition
	/// and its evaluation share one parameter type.
	/// </summary>
	public interface ISheetMetalReliefDef<TEnum> : ISheetMetalObjectWithParametersDef<TEnum>, ISheetMetalObjectDef, IDefinition, System.ICloneable
		where TEnum : struct
	{
		ISheetMetalRelief<TEnum> GetEvaluation(IEvalContext context);
		SheetMetalScalingOptions Scaling { get; set; }
		/// <summary>
		/// Holds IMoniker&lt;ISheetMetalBend&gt; values, where the evaluation's Bends holds
		/// ISheetMetalBend objects.
		/// </summary>
		ICollection<IMoniker<ISheetMetalBend>> Bends { get; }
	}
	public interface ISheetMetalTab : ISheetMetalObjectWithParameters<SheetMetalTabParameterType>, ISheetMetalObject, IHasMoniker<ISheetMetalObject>, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasIndirectParentBody, IHasMoniker<ISheetMetalObjectWithParameters<SheetMetalTabParameterType>>, IHasMoniker<ISheetMetalTab>, ISheetMetalHasFrame
	{
		IMoniker<ISheetMetalTab> Moniker { get; }
		IMoniker<ISheetMetalTab> GetTargetMoniker(IEvalContext sourceContext);
		ISheetMetalTabDef Definition { get; }
		IPart Parent { get; set; }
		SheetMetalTabType Type { get; }
		SheetMetalTabOverlap Overlap { get; }
		ICollection<INominalFace> FaceGroup1 { get; }
		ICollection<INominalFace> FaceGroup2 { get; }
		IFrame Frame1 { get; set; }
		IFrame Frame2 { get; set; }
	}
	public interface ISheetMetalTabDef : ISheetMetalObjectWithParametersDef<SheetMetalTabParameterType>, ISheetMetalObjectDef, IDefinition, System.ICloneable
	{
		ISheetMetalTab GetEvaluation(IEvalContext context);
		SheetMetalTabType Type { get; }
		SheetMetalTabOverlap Overlap { get; }
		ICollection<IMoniker<INominalFace>> FaceGroup1 { get; }
		ICollection<IMoniker<INominalFace>> FaceGroup2 { get; }
		/// <summary>
		/// Frame1 and Frame2 are plain IFrame values on both the evaluation and the definition,
		/// unlike the face groups, which the definition keeps only as monikers.
		/// </summary>
		IFrame Frame1 { get; set; }
		IFrame Frame2 { get; set; }
	}
}
