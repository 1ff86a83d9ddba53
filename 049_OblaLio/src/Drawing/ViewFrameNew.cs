/*
 * Declares a second view annotation frame and its definition, keyed to an orientation element
 * instead of a drawing view. The definition stores an orientation-element moniker and produces the
 * evaluation for a context. The evaluation exposes the IOrientationElement itself.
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
    public interface IViewAnnotationFrameNew : IViewAnnotationFrameNewBase, IAnnotationFrame, IComponent, ITransformInstance, IInstance, IEvaluation, IDeleteStateProvider, IHasMoniker<OblaLio.IEvaluation>, IHasMoniker<IInstance>, IHasMoniker<ITransformInstance>, IHasMoniker<IComponent>, IBounded, IHasMoniker<IAnnotationFrame>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IPlanarEvaluation, IHasMoniker<IPlanarEvaluation>, IAnnotationHasDeterminants
    {
        #region Moniker

        new IMoniker<IViewAnnotationFrameNew> Moniker { get; }
        IMoniker<IViewAnnotationFrameNew> GetTargetMoniker(IEvalContext sourceContext);
        #endregion
        new IViewAnnotationFrameNewDef Definition
        {
            get;
        }

        IOrientationElement OrientationElement { get; }
    }

    public interface IViewAnnotationFrameNewDef : IAnnotationFrameDef, IDefinition, ICloneable, IComponentDef, ITransformInstanceDef, IInstanceDef, IUsageCountUser
    {
        new IViewAnnotationFrameNew GetEvaluation(IEvalContext context);
        /// <summary>
        /// Get-only on the definition as well, so neither side of this contract lets callers
        /// retarget the orientation element.
        /// </summary>
        IMoniker<IOrientationElement> OrientationElementMoniker { get; }
    }
}
