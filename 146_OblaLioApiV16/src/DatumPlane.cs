namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper of a master datum plane (one that is no occurrence), as Part is of a master part; the
    /// program's datum plane comes back through Unwrap, as through DatumPlaneGeneral.Unwrap.
    /// </summary>
    public class DatumPlane : DocObject, IDatumPlane
    {
        internal DatumPlane(OblaLio.IDatum subject)
            : base(subject)
        {
        }

        internal static OblaLio.IDatum Unwrap(string argName, IDatumPlane wrapper)
        {
            return DatumPlaneGeneral.Unwrap(argName, wrapper);
        }
    }
}
