using System.Runtime.CompilerServices;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wraps the program's evaluations for V16 callers: a mesh body, a body, a face, an edge or a
    /// stored selection (a Group) in its own wrapper, a mesh region or a sketch curve in the wrapper its caller asks for,
    /// another occurrence in a DocObjectGeneral, any other evaluation in a master DocObject,
    /// reusing the wrapper made for the same subject.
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

        private static IDocObject Create(IEvaluation subject)
        {
            if (subject is IMesh)
                return new DesignMeshGeneral((IMesh)subject);
            if (subject is INominalBody)
                return new DesignBodyGeneral((INominalBody)subject);
            if (subject is INominalFace)
                return new DesignFaceGeneral((INominalFace)subject);
            if (subject is INominalEdge)
                return new DesignEdgeGeneral((INominalEdge)subject);
            if (subject is IStoredSelection)
                return new Group((IStoredSelection)subject);
            if (subject is IOccurrence)
                return new DocObjectGeneral(subject);
            return new DocObject(subject);
        }
    }
}
