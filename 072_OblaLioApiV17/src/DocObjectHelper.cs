using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Wraps the program's evaluations for V17 callers: a mesh body in its own wrapper, a mesh
    /// region or a sketch curve in the wrapper its caller asks for, a master part in a Part and a
    /// part occurrence in a PartGeneral, a component in a ComponentGeneral, a beam in a
    /// BeamGeneral, a stored selection in a Group, a curve group in its master or occurrence
    /// wrapper, another occurrence in a DocObjectGeneral, any other evaluation in a master
    /// DocObject, reusing the wrapper made for the same subject.
    /// </summary>
    internal static class DocObjectHelper
    {
        private static readonly ConditionalWeakTable<IEvaluation, IDocObject> wrappers = new ConditionalWeakTable<IEvaluation, IDocObject>();

        internal static IDocObject CreateWrapper(IEvaluation subject)
        {
            if (subject == null)
                return null;
            lock (wrappers)
            {
                return wrappers.GetValue(subject, Create);
            }
        }

        /// <summary>
        /// The wrapper of the kind TWrapper for the subject: the one made before if it is of that
        /// kind, else a new one made by create, which then stands for the subject.
        /// </summary>
        internal static TWrapper CreateWrapper<TWrapper>(IEvaluation subject, System.Func<IEvaluation, TWrapper> create)
            where TWrapper : class, IDocObject
        {
            if (subject == null)
                return null;
            lock (wrappers)
            {
                IDocObject wrapper;
                if (wrappers.TryGetValue(subject, out wrapper) && wrapper is TWrapper)
                    return (TWrapper)wrapper;
                wrappers.Remove(subject);
                TWrapper created = create(subject);
                wrappers.Add(subject, created);
                return created;
            }
        }

        /// <summary>
        /// The wrapper of the subject's occurrence under the instance path (outermost instance
        /// first); an empty or null path gives the caller's own wrapper.
        /// </summary>
        internal static IDocObject GetOccurrence(IEvaluation subject, IDocObject wrapper, IList<Instance> instancePath)
        {
            if (instancePath == null || instancePath.Count == 0)
                return wrapper;
            return CreateWrapper(Occurrence.GetEquivalentOccurrence<IEvaluation, OblaLio.IInstance>(Instance.Unwrap("instancePath", instancePath), subject));
        }

        /// <summary>
        /// The wrapper of the subject's occurrence under the instance.
        /// </summary>
        internal static IDocObject GetOccurrence(IEvaluation subject, Instance instance)
        {
            return CreateWrapper(Instance.Unwrap("instance", instance).GetOccurrence(subject));
        }

        /// <summary>
        /// The wrapper of the subject's occurrence under the same instance path as the companion.
        /// </summary>
        internal static IDocObject GetOccurrence(IEvaluation subject, IDocObject companionOcc)
        {
            return CreateWrapper(Occurrence.GetEquivalentOccurrence(DocObjectGeneral.Unwrap("companionOcc", companionOcc), subject));
        }

        /// <summary>
        /// The wrappers of the subject's immediate children that are of the kind TDocObject (as
        /// V16's).
        /// </summary>
        internal static ICollection<TDocObject> GetChildren<TDocObject>(IEvaluation subject)
            where TDocObject : class, IDocObject
        {
            return subject.GetChildren<IEvaluation>().Select(CreateWrapper).OfType<TDocObject>().ToArray();
        }

        /// <summary>
        /// The wrappers of all the subject's descendants that are of the kind TDocObject: its
        /// children, their children, and under a component the part occurrence it shows, each
        /// object once (as V16's).
        /// </summary>
        internal static ICollection<TDocObject> GetDescendants<TDocObject>(IEvaluation subject)
            where TDocObject : class, IDocObject
        {
            var seen = new HashSet<IEvaluation> { subject };
            var results = new List<TDocObject>();
            var pending = new Stack<IEvaluation>();
            pending.Push(subject);
            while (pending.Count > 0)
            {
                IEvaluation parent = pending.Pop();
                var children = new List<IEvaluation>(parent.GetChildren<IEvaluation>());
                var component = parent as OblaLio.IComponent;
                if (component != null && component.SourceOccurrence != null)
                    children.Add(component.SourceOccurrence);
                foreach (IEvaluation child in children)
                {
                    if (!seen.Add(child))
                        continue;
                    var wrapper = CreateWrapper(child) as TDocObject;
                    if (wrapper != null)
                        results.Add(wrapper);
                    pending.Push(child);
                }
            }
            return results;
        }

        private static IDocObject Create(IEvaluation subject)
        {
            if (subject is IMesh)
                return new DesignMeshGeneral((IMesh)subject);
            bool occurrence = subject is IOccurrence;
            if (subject is INominalBody)
                return occurrence ? (IDocObject)new DesignBodyGeneral((INominalBody)subject) : new DesignBody((INominalBody)subject);
            if (subject is INominalFace)
                return occurrence ? (IDocObject)new DesignFaceGeneral((INominalFace)subject) : new DesignFace((INominalFace)subject);
            if (subject is INominalEdge)
                return new DesignEdgeGeneral((INominalEdge)subject);
            if (subject is ISketchCurveGroup)
                return occurrence ? new DesignCurveGroupGeneral.Creator().CreateWrapper(subject) : new DesignCurveGroup.Creator().CreateWrapper(subject);
            if (subject is OblaLio.IPart)
                return occurrence ? (IDocObject)new PartGeneral((OblaLio.IPart)subject) : new Part((OblaLio.IPart)subject);
            if (subject is OblaLio.IComponent)
                return new ComponentGeneral((OblaLio.IComponent)subject);
            if (subject is OblaLio.IBeam)
                return new BeamGeneral((OblaLio.IBeam)subject);
            if (subject is OblaLio.IDatumPoint && !occurrence)
                return new DatumPoint((OblaLio.IDatumPoint)subject);
            if (subject is IStoredSelection)
                return new Group((IStoredSelection)subject);
            if (subject is IAnalysisMeshBodySettings)
                return occurrence ? (IDocObject)new Analysis.MeshSettingsGeneral((IAnalysisMeshBodySettingsOcc)subject) : new Analysis.MeshBodySettings((IAnalysisMeshBodySettings)subject);
            if (occurrence)
                return new DocObjectGeneral(subject);
            return new DocObject(subject);
        }
    }
}
