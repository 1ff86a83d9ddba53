using ScriptFoundation.Source;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// A surface held in procedural form (defined by its construction, not by NURBS data).
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.Nothing)]
    public class ProceduralSurface : Surface
    {
        internal ProceduralSurface(IProceduralSurface subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Registers the factory that builds a ProceduralSurface for an IProceduralSurface subject.
        /// </summary>
        [Extension(typeof(IProceduralSurface))]
        internal new class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new ProceduralSurface((IProceduralSurface)subject);
            }
        }
    }
}
