/*
 * Declares a determinant-view contract and a standard-component evaluation and definition pair.
 * The definition produces its evaluation for an IEvalContext, and each side reaches its
 * drawing-level parent.
 */
using System;
using System.Xml;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Xml.Serialization;
using Interval = OblaLio.Geometry.Interval;

namespace OblaLio.Drawing
{
	public interface IHasDeterminantView
	{
		/// <summary>
		/// The view is resolved against a context, while the moniker below is read without one.
		/// </summary>
		IDrawingView DeterminantView(IEvalContext context);
		IMoniker<IDrawingView> DeterminantViewMoniker
		{
			get;
		}
	}
    public interface IStandardComponent : IComponent, ITransformInstance, IInstance, IEvaluation, IDeleteStateProvider, IHasMoniker<OblaLio.IEvaluation>, IHasMoniker<IInstance>, IHasMoniker<ITransformInstance>, IHasMoniker<IComponent>, IBounded, IHasMoniker<IStandardComponent>
    {
        /// <summary>
        /// The new modifier hides the inherited Moniker and narrows its type to IStandardComponent.
        /// </summary>
        new IMoniker<IStandardComponent> Moniker { get; }
        IMoniker<IStandardComponent> GetTargetMoniker(IEvalContext sourceContext);
        new IStandardComponentDef Definition { get; }
        IDrawing Parent { get; }
    }

    public interface IStandardComponentDef : IComponentDef, ITransformInstanceDef, IInstanceDef, IDefinition, ICloneable, IUsageCountUser
    {
        IStandardComponent GetEvaluation(IEvalContext context);
        IDrawingDef Parent { get; }
    }
}
