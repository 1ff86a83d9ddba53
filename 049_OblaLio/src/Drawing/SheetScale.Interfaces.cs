/*
 * Pairs a sheet-scale evaluation, whose Parent sheet is settable, with its definition. The
 * definition produces the evaluation for a context and carries a settable ScaleNeverSet flag.
 */
using System;
using OblaLio.Annotations;
using OblaLio.Numeric;

namespace OblaLio.Drawing
{
	public interface ISheetScale : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISheetScale>, IHasModifiableViewScale, IHasViewScale
	{
		#region Moniker
		new IMoniker<ISheetScale> Moniker { get; }
		IMoniker<ISheetScale> GetTargetMoniker( IEvalContext sourceContext );
		#endregion
		new ISheetScaleDef Definition
		{
			get;
		}

		IDrawingSheet Parent
		{
			get; set;
		}
	}
	public interface ISheetScaleDef : IDefinition, ICloneable, IHasModifiableViewScaleDef
	{
		new ISheetScale GetEvaluation( IEvalContext context );

		bool ScaleNeverSet
		{
			get; set;
		}
	}
}
