/*
 * Declares a view annotation frame and its definition. The definition holds a moniker to a drawing
 * view and yields the evaluation for a context. The evaluation uses new to redeclare Moniker and
 * Definition with the narrower frame types.
 */
using System;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Represents the frame for an isometric detail view.
    /// </summary>
    public interface IViewAnnotationFrame : IViewAnnotationFrameBase, IAnnotationFrame, IComponent, ITransformInstance, IInstance, IEvaluation, IDeleteStateProvider, IHasMoniker<OblaLio.IEvaluation>, IHasMoniker<IInstance>, IHasMoniker<ITransformInstance>, IHasMoniker<IComponent>, IBounded, IHasMoniker<IAnnotationFrame>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IAnnotationHasDeterminants
    {
        #region Moniker

        new IMoniker<IViewAnnotationFrame> Moniker { get; }
        IMoniker<IViewAnnotationFrame> GetTargetMoniker(IEvalContext sourceContext);
        #endregion
        new IViewAnnotationFrameDef Definition
        {
            get;
        }
    }

    public interface IViewAnnotationFrameDef : IAnnotationFrameDef, IDefinition, ICloneable, IComponentDef, ITransformInstanceDef, IInstanceDef, IUsageCountUser
    {
        new IViewAnnotationFrame GetEvaluation(IEvalContext context);
        /// <summary>
        /// The view is stored as a moniker, so the definition refers to it without holding the
        /// evaluated view object.
        /// </summary>
        IMoniker<IDrawingView> ViewMoniker { get; }
    }
}
