/*
 * Array object whose own Write adds nothing; GetListString turns object-list indices, such as
 * those GetList returns, into concatenated indirect references.
 */
using System;
using System.Collections.Generic;
using System.Linq;

class ArrayObj : BaseObject
{
    public ArrayObj(Writer writer, string name) : base(writer, name, Objtype.array)
    {
    }

    /// <summary>
    /// Each index is turned into a name and back into an id, so two objects with the same name both
    /// resolve to the first; an empty list gives "".
    /// </summary>
    public string GetListString(IList<int> theList)
    {
        int num;
        string str = "";
        num = 0;
        if (0 < theList.Count)
        {
            do
            {
                string name = m_writer.ObjectList()[theList[num]].Name();
                string objectRef = m_writer.MakeRef(name);
                str = str + objectRef;
                num = num + 1;
            } while (num < theList.Count);
        }
        return str;
    }

    public override void Write() { }
}
