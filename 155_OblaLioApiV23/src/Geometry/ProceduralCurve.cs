using ScriptFoundation.Source;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// A curve held by the modeler in procedural form (defined by its construction, not by NURBS
    /// data).
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.Nothing)]
    public class ProceduralCurve : Curve
    {
        internal ProceduralCurve(IModelerProceduralCurve subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Registers the factory that builds a ProceduralCurve for an IModelerProceduralCurve subject.
        /// </summary>
        [Extension(typeof(IModelerProceduralCurve))]
        internal new class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new ProceduralCurve((IModelerProceduralCurve)subject);
            }
        }
    }
}
