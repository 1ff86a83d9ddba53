/*
 * Writes the body of an array object: the writer's integer list stored under "Annot", turned into
 * one line by GetListString.
 */
using System.Collections.Generic;

internal class ArrayAnnotsObj : ArrayObj
{
    public ArrayAnnotsObj(Writer writer, string name) : base(writer, name)
    {
    }

    public override void Write()
    {
        string line;
        IList<int> list;
        string annot = "Annot";
        list = m_writer.GetList(annot);
        line = GetListString(list);

        m_writer.WriteLineSub(line);
    }
}
