using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// An instance that places its source by a transform (a component, a drawing view, an
    /// orientation element). Each kind says where its transform comes from.
    /// </summary>
    public abstract class TransformInstance : Instance, ITransformInstance
    {
        protected internal TransformInstance(IEvalContext context, ITransformInstanceDef def)
            : base(context, def)
        {
        }

        public new IMoniker<ITransformInstance> Moniker
        {
            get { return GetMoniker<ITransformInstance>(Context); }
        }

        public new IMoniker<ITransformInstance> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ITransformInstance>(sourceContext);
        }

        public new ITransformInstanceDef Definition
        {
            get { return (ITransformInstanceDef)base.Definition; }
        }

        /// <summary>
        /// Gets or sets the transform that places the source in this instance's parent.
        /// </summary>
        public abstract Matrix Transform { get; set; }

        /// <summary>
        /// The transform from the master's space to the space the path starts in: the product of
        /// the transforms of the instances on the path, outermost first (the order
        /// <see cref="Occurrence.GetPathAndMaster{TEvaluation}"/> gives). Instances without a
        /// transform add none.
        /// </summary>
        public static Matrix GetInstancePathTransform(IList<IInstance> path)
        {
            Matrix total = Matrix.Identity;
            if (path == null)
                return total;
            foreach (IInstance instance in path)
            {
                ITransformInstance transformInstance = instance as ITransformInstance;
                if (transformInstance != null)
                    total *= transformInstance.Transform;
            }
            return total;
        }
    }
}
