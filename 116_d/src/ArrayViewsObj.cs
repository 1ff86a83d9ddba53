/*
 * Writes the body of an array object: the writer's integer list stored under "View", turned into
 * one line by GetListString.
 */
using System.Collections.Generic;

internal class ArrayViewsObj : ArrayObj
{
    public ArrayViewsObj(Writer writer, string name) : base(writer, name)
    {
    }

    public override void Write()
    {
        string line;
        IList<int> list;
        string view = "View";
        list = m_writer.GetList(view);
        line = GetListString(list);

        m_writer.WriteLineSub(line);
    }
}
