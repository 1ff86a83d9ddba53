/*
 * Moniker that resolves to the UV curve sketch of the face named by its parent moniker. It is not
 * allowed in stored selections.
 */
using System;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
	[Serializable]
	[AllowInStoredSelection(false)]
	internal class UVCurveSketchMoniker<TEvaluation> : SingletonImplicitEvalMonikerBase<INominalFace, IUVCurveSketch, TEvaluation> where TEvaluation : class, IEvaluation
	{
		public UVCurveSketchMoniker() { }

		public UVCurveSketchMoniker( IMoniker<INominalFace> parentMoniker ) : base( parentMoniker ) { }

		/// <summary>
		/// Delegates to the parent face moniker.
		/// </summary>
		public override bool IsDirectlyResolvable( IDocument doc, IDefinition def )
		{
			return ParentMoniker.IsDirectlyResolvable( doc, def );
		}

		/// <summary>
		/// Keeps the same parent and changes only the evaluation type.
		/// </summary>
		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
		{
			return new UVCurveSketchMoniker<TOtherEvaluation>( ParentMoniker );
		}

		protected override IEvaluation GetObjectFromParent( INominalFace parent )
		{
			return UVCurveSketch.GetSketch( parent );
		}
	}
}
