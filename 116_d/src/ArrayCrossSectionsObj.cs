/*
 * Writes the body of an array object: the writer's integer list stored under "CrossSection",
 * turned into one line by GetListString.
 */
using System.Collections.Generic;

internal class ArrayCrossSectionsObj : ArrayObj
{
    public ArrayCrossSectionsObj(Writer writer, string name) : base(writer, name)
    {
    }

    public override void Write()
    {
        string line;
        IList<int> list;
        string view = "CrossSection";
        list = m_writer.GetList(view);
        line = GetListString(list);

        m_writer.WriteLineSub(line);
    }
}
