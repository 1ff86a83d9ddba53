using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace OblaLio.Api.V14
{
    /// <summary>
    /// Wraps the program's evaluations for V14 callers, as V16's is written: a curve point in a
    /// CurvePoint or CurvePointGeneral, an edge in a DesignEdge or DesignEdgeGeneral, a master
    /// instance in an Instance, another occurrence in a DocObjectGeneral, any other evaluation in a
    /// master DocObject, reusing the wrapper made for the same subject.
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
        /// The wrapper of the subject's occurrence under the instance path (outermost instance
        /// first); an empty or null path gives the caller's own wrapper (as V17's).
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

        private static IDocObject Create(IEvaluation subject)
        {
            bool occurrence = subject is IOccurrence;
            if (subject is IEdgePoint)
                return occurrence ? (IDocObject)new CurvePointGeneral((IEdgePointOcc)subject) : new CurvePoint((IEdgePoint)subject);
            if (subject is INominalEdge)
                return occurrence ? (IDocObject)new DesignEdgeGeneral((INominalEdge)subject) : new DesignEdge((INominalEdge)subject);
            if (subject is OblaLio.IInstance && !occurrence)
                return new Instance((OblaLio.IInstance)subject);
            if (occurrence)
                return new DocObjectGeneral(subject);
            return new DocObject(subject);
        }
    }
}
