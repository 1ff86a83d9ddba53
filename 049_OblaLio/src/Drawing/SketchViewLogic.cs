/*
 * Declares the format overlay, a drawing overlay that is also a transform instance, and its
 * definition. The definition yields the evaluation for a context, and the evaluation redeclares
 * Moniker and Definition with narrower types.
 */
using System;

namespace OblaLio.Drawing
{
	public interface IFormatOverlay : IDrawingOverlay, ITransformInstance, IInstance, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IInstance>, IHasMoniker<ITransformInstance>, IHasMoniker<IDrawingOverlay>, IHasMoniker<IFormatOverlay>
	{
		#region Moniker
		new IMoniker<IFormatOverlay> Moniker { get; }
		IMoniker<IFormatOverlay> GetTargetMoniker( IEvalContext sourceContext );
		#endregion
		new IFormatOverlayDef Definition
		{
			get;
		}
	}
	public interface IFormatOverlayDef : IDrawingOverlayDef, ITransformInstanceDef, IInstanceDef, IDefinition, ICloneable, IUsageCountUser
	{
		new IFormatOverlay GetEvaluation( IEvalContext context );
	}
}
