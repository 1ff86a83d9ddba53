using System.Runtime.CompilerServices;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wraps the program's evaluations for V16 callers: a mesh body, a mesh region or a sketch curve in
    /// its own wrapper, another occurrence in a DocObjectGeneral, any other evaluation in a master
    /// DocObject, reusing the wrapper made for the same subject.
    /// </summary>
    internal static class DocObjectHelper
    {
        private static readonly ConditionalWeakTable<IEvaluation, IDocObject> wrappers = new ConditionalWeakTable<IEvaluation, IDocObject>();

        internal static IDocObject CreateWrapper(IEvaluation subject)
        {
            if (subject == null)
                return null;
            return wrappers.GetValue(subject, Create);
        }

        private static IDocObject Create(IEvaluation subject)
        {
            if (subject is IMesh)
                return new DesignMeshGeneral((IMesh)subject);
            IMeshPoint meshPoint = subject as IMeshPoint;
            if (meshPoint != null && meshPoint.Code == MeshPointCode.Region)
                return new DesignMeshRegionGeneral(meshPoint);
            if (subject is OblaLio.Sketch.ISketchCurve)
                return new WireCurveGeneral((OblaLio.Sketch.ISketchCurve)subject);
            if (subject is IOccurrence)
                return new DocObjectGeneral(subject);
            return new DocObject(subject);
        }
    }
}
