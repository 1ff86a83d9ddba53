namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper of a master datum point (one that is no occurrence), as Part is of a master part; the
    /// program's datum point comes back through Unwrap, as through DatumPointGeneral.Unwrap.
    /// </summary>
    public class DatumPoint : DocObject, IDatumPoint
    {
        internal DatumPoint(OblaLio.IDatumPoint subject)
            : base(subject)
        {
        }

        internal static OblaLio.IDatumPoint Unwrap(string argName, IDatumPoint wrapper)
        {
            return DatumPointGeneral.Unwrap(argName, wrapper);
        }
    }
}
