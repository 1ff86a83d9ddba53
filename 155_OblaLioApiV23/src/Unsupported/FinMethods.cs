/*
 * Exposes a static call that fits trimmed curves to a chain of fins, passing the work to a
 * FinMethodsStatic instance.
 */
using OblaLio.Api.V23.Unsupported.Internal;
using System.Collections.Generic;
using OblaLio.Collections;

using SCGeometry = OblaLio.Geometry;
using SCModeler = OblaLio.Modeler;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;

namespace OblaLio.Api.V23.Unsupported
{
    public class FinMethods
    {
        static FinMethodsStatic factory;
        /// <summary>
        /// The instance is created on first access and kept in factory for every later call.
        /// </summary>
        static FinMethodsStatic Static { get { return factory ?? (factory = SingleCall.Create<FinMethodsStatic>()); } }
        public static IList<ITrimmedCurve> ApproximateChain(double tolerance, IList<Fin> fins, FitMethod method) => Static.ApproximateChain(tolerance, fins, method);
    }
}
