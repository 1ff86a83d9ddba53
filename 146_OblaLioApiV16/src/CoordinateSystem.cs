namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper of a master coordinate system (one that is no occurrence), as Part is of a master part; the
    /// program's coordinate system comes back through Unwrap, as through CoordinateSystemGeneral.Unwrap.
    /// </summary>
    public class CoordinateSystem : DocObject, ICoordinateSystem
    {
        internal CoordinateSystem(OblaLio.ICoordinateSystem subject)
            : base(subject)
        {
        }

        internal static OblaLio.ICoordinateSystem Unwrap(string argName, ICoordinateSystem wrapper)
        {
            return CoordinateSystemGeneral.Unwrap(argName, wrapper);
        }
    }
}
