namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper of a master datum line (one that is no occurrence), as Part is of a master part; the
    /// program's datum line comes back through Unwrap, as through DatumLineGeneral.Unwrap.
    /// </summary>
    public class DatumLine : DocObject, IDatumLine
    {
        internal DatumLine(OblaLio.IDatumLine subject)
            : base(subject)
        {
        }

        internal static OblaLio.IDatumLine Unwrap(string argName, IDatumLine wrapper)
        {
            return DatumLineGeneral.Unwrap(argName, wrapper);
        }
    }
}
