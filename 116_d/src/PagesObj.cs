/*
 * Writes the page tree node, whose single kid is the object id the writer holds for "Page".
 */
using System;
using System.Collections.Generic;

internal class PagesObj : DictionaryObj
{
    public PagesObj(Writer writer, string name) : base(writer, name)
    {
    }

    public IList<int> m_kidId; //kids array

    public override void Write()
    {
        // The kid list is rebuilt on each Write with one entry, so /Count is always 1.
        m_kidId = new List<int>();
        string line;
        int id;
        string kid = "Page";
        id = m_writer.GetId(kid);
        m_kidId.Add(id);

        int kidid, count;
        kidid = m_kidId[0];
        count = m_kidId.Count;
        // For example, a Page id of 5 gives /Count 1 /Kids[5 0 R].
        line = String.Format("/Type /Pages /Count {0} /Kids[{1} 0 R]", count, kidid);
        m_writer.WriteLineSub(line);
    }
}
