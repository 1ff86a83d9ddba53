/// <summary>
/// Writes the /CreationDate and /ModDate entries, each taken from its own GetDate call and wrapped
/// as (D:...), on one line.
/// </summary>
internal class DatesObj : DictionaryObj
{
    public DatesObj(Writer writer, string name) : base(writer, name)
    {
    }

    public override void Write()
    {
        string createDateStr;
        string modString = m_writer.GetDate();
        string createString = m_writer.GetDate();
        createDateStr = createString;
        string line = "/CreationDate(D:";
        line += createDateStr;
        line += ")/ModDate(D:";
        line += modString;
        line += ")";
        m_writer.WriteLineSub(line);
    }
}
