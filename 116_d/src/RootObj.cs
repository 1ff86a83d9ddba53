/*
 * Writes the document catalog, whose only entry besides its type is a reference to the object
 * named "Pages".
 */
using System;

internal class RootObj : DictionaryObj
{
    public RootObj(Writer writer, string name) : base(writer, name)
    {
    }

    public override void Write()
    {
        string line;

        string pages = "Pages";
        string pagesRef = m_writer.MakeRef(pages);
        line = String.Format("/Type /Catalog /Pages {0}", pagesRef);
        m_writer.WriteLineSub(line);
    }
}
