using System;
using System.Collections.Generic;
using OblaLio.ComponentConstraintSolver;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A component of an assembly: an instance of a source part placed in its parent part by a
    /// transform. Where mates constrain it, the transform is the one the last solve gave.
    /// </summary>
    public class Component : TransformInstance, IPartComponent
    {
        /// <summary>
        /// The name shown for a component whose source part is not loaded.
        /// </summary>
        public static string NotLoadedComponentName
        {
            get { return Properties.Resources.ComponentNotLoaded; }
        }

        /// <summary>
        /// Places the source part in the parent part as a new component, at the identity transform.
        /// </summary>
        public static IComponent Create(IPart parent, IPart source)
        {
            return Create(parent, source, null);
        }

        /// <summary>
        /// Places the source part in the parent part as a new component with the given object id
        /// (none gives a new one), at the identity transform.
        /// </summary>
        public static IComponent Create(IPart parent, IPart source, ObjectId? componentObjectId)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("source", source);

            IEvalContext context = parent.Context;
            ComponentDef def = new ComponentDef(parent.Definition, ((IEvaluation)source).GetTargetMoniker(context), componentObjectId);
            return def.GetEvaluation(context);
        }

        /// <summary>
        /// The component directly under the assembly that holds the given evaluation: the outermost
        /// instance of its occurrence path. An evaluation that is no occurrence has none.
        /// </summary>
        public static IComponent GetRootComponent(IEvaluation eval)
        {
            IOccurrence occurrence = eval as IOccurrence;
            if (occurrence == null)
                return null;
            return occurrence.RootInstance as IComponent;
        }

        /// <summary>
        /// Takes a solve's results as the components' evaluated transforms and accuracies, and
        /// reports each component with its new transform to <paramref name="transformSet"/>.
        /// </summary>
        public static void SetComponentTransforms(IDictionary<Component, ComponentConstraintSolver.ComponentConstraintSolver.Solution> solution, Action<Component, Matrix> transformSet)
        {
            Argument.IsNotNull("solution", solution);
            foreach (KeyValuePair<Component, ComponentConstraintSolver.ComponentConstraintSolver.Solution> pair in solution)
            {
                Component component = pair.Key;
                Matrix matrix = pair.Value.Matrix;
                if (matrix == null)
                    continue;
                ComponentDef def = component.GetDefinition() as ComponentDef;
                if (def != null)
                {
                    def.LastEvaluatedTransform = matrix;
                    def.LastAccuracy = pair.Value.Accuracy;
                }
                if (transformSet != null)
                    transformSet(component, matrix);
            }
        }

        /// <summary>
        /// Solves the cache's mates for its next move. On success the components take the solved
        /// transforms as their evaluated ones, and with <paramref name="changeTransforms"/> as their
        /// stored placements too; false when the solve fails.
        /// </summary>
        public static bool SolveWithCache(ConstraintSolutionCache cache, bool changeTransforms)
        {
            Argument.IsNotNull("cache", cache);
            Dictionary<Component, ComponentConstraintSolver.ComponentConstraintSolver.Solution> answer = cache.Solve();
            if (answer == null)
                return false;

            SetComponentTransforms(answer, (component, matrix) =>
            {
                if (!changeTransforms)
                    return;
                ComponentDef def = component.GetDefinition() as ComponentDef;
                if (def != null)
                    def.SetTransform(matrix);
            });
            return true;
        }

        protected internal Component(IEvalContext context, IComponentDef def)
            : base(context, def)
        {
        }

        private object GetDefinition()
        {
            return base.Definition;
        }

        /// <summary>
        /// The transform that places the source part in the parent part, as last evaluated.
        /// Setting it places the component there.
        /// </summary>
        public override Matrix Transform
        {
            get { return LastEvaluatedTransform; }
            set
            {
                Argument.IsNotNull("value", value);
                ComponentDef def = GetDefinition() as ComponentDef;
                if (def == null)
                    return;
                def.SetTransform(value);
                def.LastEvaluatedTransform = value;
            }
        }

        /// <summary>
        /// The transform the last evaluation (solve of the mates) gave the component.
        /// </summary>
        public Matrix LastEvaluatedTransform
        {
            get
            {
                ComponentDef def = GetDefinition() as ComponentDef;
                if (def != null)
                    return def.LastEvaluatedTransform;
                return ((PartComponentBaseDef)GetDefinition()).Transform;
            }
            set
            {
                ComponentDef def = GetDefinition() as ComponentDef;
                if (def != null)
                    def.LastEvaluatedTransform = value;
            }
        }

        /// <summary>
        /// The part this component places.
        /// </summary>
        public new IPart Source
        {
            get { return (IPart)base.Source; }
            set { base.Source = (IEvalSpace)value; }
        }

        /// <summary>
        /// The occurrence of the source part through this component.
        /// </summary>
        public IPartOcc SourceOccurrence
        {
            get
            {
                IPart part = Source;
                if (part == null)
                    return null;
                return (IPartOcc)GetOccurrence<IPart>(part);
            }
        }

        /// <summary>
        /// The box of the component's content (what its source part holds, as placed by this
        /// component) in the coordinate system the given matrix gives.
        /// </summary>
        public Box GetBoundingBox(Matrix trans)
        {
            Box box = Box.Empty;
            IPartOcc sourceOccurrence = SourceOccurrence;
            if (sourceOccurrence == null)
                return box;
            foreach (IEvaluation child in sourceOccurrence.GetChildren<IEvaluation>())
            {
                IBounded bounded = child as IBounded;
                if (bounded != null)
                    box = Box.Unite(box, bounded.GetBoundingBox(trans));
            }
            return box;
        }

        public string Name
        {
            get { return CaptionHelper.GetName(this, false); }
            set { CaptionHelper.SetName(this, value, false, false); }
        }

        public new IMoniker<IPartComponent> Moniker
        {
            get { return GetMoniker<IPartComponent>(Context); }
        }

        public new IMoniker<IPartComponent> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPartComponent>(sourceContext);
        }

        public new IPartComponentDef Definition
        {
            get { return (IPartComponentDef)base.Definition; }
        }

        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
            set { base.Parent = value; }
        }

        IComponentDef IComponent.Definition
        {
            get { return (IComponentDef)base.Definition; }
        }

        IMoniker<IComponent> IComponent.Moniker
        {
            get { return GetMoniker<IComponent>(Context); }
        }

        IMoniker<IComponent> IHasMoniker<IComponent>.Moniker
        {
            get { return GetMoniker<IComponent>(Context); }
        }

        IMoniker<IComponent> IComponent.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IComponent>(sourceContext);
        }

        IMoniker<IComponent> IHasMoniker<IComponent>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IComponent>(sourceContext);
        }

        IMoniker<IPartComponent> IHasMoniker<IPartComponent>.Moniker
        {
            get { return GetMoniker<IPartComponent>(Context); }
        }

        IMoniker<IPartComponent> IHasMoniker<IPartComponent>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPartComponent>(sourceContext);
        }

        IMoniker<ITransformInstance> IHasMoniker<ITransformInstance>.Moniker
        {
            get { return GetMoniker<ITransformInstance>(Context); }
        }

        IMoniker<ITransformInstance> IHasMoniker<ITransformInstance>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ITransformInstance>(sourceContext);
        }

        /// <summary>
        /// A scope in which components' cached transforms are kept, not cleaned up (the configuration
        /// change runs its animation and switch inside one). Scopes nest; IsCleanupDisabled holds
        /// while any is open.
        /// </summary>
        public sealed class DisabledCleanupCachedTransforms : IDisposable
        {
            [ThreadStatic]
            private static int depth;

            private bool disposed;

            public DisabledCleanupCachedTransforms()
            {
                depth++;
            }

            public static bool IsCleanupDisabled
            {
                get { return depth > 0; }
            }

            public void Dispose()
            {
                if (disposed)
                    return;
                disposed = true;
                depth--;
            }
        }
    }
}
