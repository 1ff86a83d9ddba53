namespace OblaLio.Api.V13
{
    /// <summary>
    /// A datum line of a part (IDatumLine.Master).
    /// </summary>
    public class DatumLine : DocObject
    {
        internal DatumLine(OblaLio.IDatumLine subject)
            : base(subject)
        {
        }
    }
}
