using ScriptFoundation.Source;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// A polygon curve: a closed run of straight sides.
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.Nothing)]
    public class Polygon : Curve
    {
        internal Polygon(OblaLio.Geometry.IPolygon subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Registers the factory that builds a Polygon for an OblaLio.Geometry.IPolygon subject.
        /// </summary>
        [Extension(typeof(OblaLio.Geometry.IPolygon))]
        internal new class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new Polygon((OblaLio.Geometry.IPolygon)subject);
            }
        }
    }
}
