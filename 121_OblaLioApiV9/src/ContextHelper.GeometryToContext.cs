namespace OblaLio.Api.V9
{
    internal static partial class ContextHelper
    {
        /// <summary>
        /// Returns a transformed copy, so the argument is left untouched; null input gives null.
        /// </summary>
        public static TGeometry GeometryToContext<TGeometry>(this InteractionContext context, TGeometry geom) where TGeometry : class, OblaLio.Geometry.IGeometry
        {
            if (geom == null)
                return default(TGeometry);
            return (TGeometry)geom.CreateTransformedCopy(context.TransToContext);
        }
    }
}
