using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using System.Collections.Generic;
using Geom = OblaLio.Geometry;
using ISM = OblaLio.Modeler;

namespace OblaLio.Api.V19.Unsupported
{
    /// <summary>
    ///     Methods for dealing with <see cref="Fin">Fins</see>.
    /// </summary>
    public class FinMethods
    {
        /// <summary>
        /// Created lazily by Static and reused for every later call.
        /// </summary>
        private static FinMethodsStatic factory;

        private static FinMethodsStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<FinMethodsStatic>()); }
        }

        ///<summary>Fits a curve-like geometry to a chain of model edge <see cref="Fin">Fins</see>.</summary>
        ///<param name="tolerance">The positional tolerance for the curve.</param>
        ///<param name="fins">A chain of fins.</param>
        ///<param name="method">The method of the fit.</param>
        ///<returns>A curve that fits the edge chain.</returns>
        ///<remarks>
        ///<para>Use <paramref name="method">Exact</paramref> for off-curves containing conic edges only.</para>
        ///<para>Use <paramref name="method">Precise</paramref> for off-curves containing edges of other geometries.</para>
        ///<para>Use <paramref name="method">Tolerant</paramref> for off-curves containing smoothed edges.</para>
        ///<para>Use <paramref name="method">Simple</paramref> for imprecise placement of an off-curve that does not need to be exact.</para>
        ///</remarks>
        public static IList<ITrimmedCurve> ApproximateChain(double tolerance, IList<Fin> fins, FitMethod method)
        {
            // The fins should form a connected chain in order. Each fin is fitted separately, so
            // the result can hold more than one curve per fin.
            return Static.ApproximateChain(tolerance, fins, method);
        }
    }
}
