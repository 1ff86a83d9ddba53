using ScriptFoundation;
using ScriptFoundation.Source;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// A full 3D region.
    /// </summary>
    [ScriptIntellisenseUsageAttribute(UsageFilter.Public)]
    public class Space : Geometry
    {
        /// <summary>
        /// Created lazily by Static; the first access is not locked.
        /// </summary>
        private static SpaceStatic factory;

        private static SpaceStatic Static
        {
            get
            {
                return factory ?? (factory = SingleCall.Create<SpaceStatic>());
            }
        }

        internal Space(OblaLio.Geometry.Space subject)
            : base((OblaLio.Geometry.IGeometry)subject)
        {
        }

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public static Space Create()
        {
            return Static.Create();
        }

        /// <summary>
        /// Transforms the specified geometry.
        /// </summary>
        public static Space operator *(Matrix trans, Space space)
        {
            if (space != null)
                return space.CreateTransformedCopy(trans);
            // A null space propagates as null instead of throwing.
            return (Space)null;
        }

        /// <summary>
        /// Creates a copy of the specified geometry and applies the specified transformation to it.
        /// </summary>
        public Space CreateTransformedCopy(Matrix trans)
        {
            // Space fills all of 3D space, so any transformation maps it onto itself and the same
            // instance is returned.
            return this;
        }
    }
}
