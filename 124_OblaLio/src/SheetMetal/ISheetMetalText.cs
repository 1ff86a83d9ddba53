using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.SheetMetal
{
	/// <summary>
	/// Sheet metal etched or heat transferred glyphs.
	/// </summary>
	/// <seealso cref="IPlanarEvaluation"/>
	/// <seealso cref="ISurfaceNoteDef"/>
	public interface ISheetMetalText : IPlanarEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IPlanarEvaluation>, IDatumBase, IGeometric, IHasMoniker<IGeometric>, IBounded, ITransformable, IScalable, IHasMoniker<ISheetMetalText>
	{
		/// <summary>
		/// Gets a moniker that can be used to refer to this object at a later time.
		/// </summary>
		IMoniker<ISheetMetalText> Moniker { get; }
		IMoniker<ISheetMetalText> GetTargetMoniker(IEvalContext sourceContext);
		/// <summary>
		/// Gets the definition for this notes.
		/// </summary>
		/// <seealso cref="ISheetMetalTextDef.GetEvaluation(IEvalContext)"/>
		ISheetMetalTextDef Definition { get; }
		/// <summary>
		/// Gets and sets the parent IPart of this.
		/// </summary>
		IPart Parent { get; set; }
		/// <summary>
		/// Gets and sets the type of this data element.
		/// </summary>
		SheetMetalTextType Type { get; set; }
		/// <summary>
		/// Gets the note attached to this note.
		/// </summary>
		IEvaluation Note { get; }
		INominalBody GetFoldedMasterBody();
		/// <summary>
		/// Gets the generated etched glyph part.
		/// </summary>
		IDictionary<IEvaluation, ISolidBody> FoldedGlyphsSheet { get; }
		/// <summary>
		/// Gets the generated etched glyph part.
		/// </summary>
		IDictionary<IFace, IList<ISolidBody>> FoldedGlyphs { get; }
		/// <summary>
		/// Gets the generated raised glyph flat parts.
		/// </summary>
		IDictionary<ISolidBody, IDictionary<IFace, IList<ISolidBody>>> FlatGlyphs { get; }
		void SetGlyphs(IDictionary<IEvaluation, ISolidBody> foldedGlyphsSheet, IDictionary<IFace, IList<ISolidBody>> foldedGlyphs, IDictionary<ISolidBody, IDictionary<IFace, IList<ISolidBody>>> flatGlyphs);
		void ValidateUpdate();
		INominalFace GetAnchorFace();
	}
	public interface ISheetMetalTextDef : IDefinition, System.ICloneable, ITransformable
	{
		ISheetMetalText GetEvaluation(IEvalContext context);
		IPlane Plane { get; set; }
		SheetMetalTextType Type { get; set; }
	}
	/// <summary>
	/// Should only be implemented by classes inheriting from Evaluation
	/// </summary>
	public interface ISheetMetalTextEvent
	{
		void TextChanged(ISheetMetalText sheetMetalText, INominalBody foldedBody);
	}
	/// <summary>
	/// A datum attached to a specified part occurrence.
	/// </summary>
	/// <seealso cref="ISheetMetalText"/>
	public interface ISheetMetalTextOcc : ISheetMetalText, IPlanarEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IPlanarEvaluation>, IDatumBase, IGeometric, IHasMoniker<IGeometric>, IBounded, ITransformable, IScalable, IHasMoniker<ISheetMetalText>, IOccurrence<ISheetMetalText>, IOccurrence, IHasMoniker<IOccurrence>, IOccurrence<IDatumBase>, IOccurrence<IPlanarEvaluation>
	{
		ISheetMetalText Original { get; }
		ISheetMetalText Master { get; }
	}
}
