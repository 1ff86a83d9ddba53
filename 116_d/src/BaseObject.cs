/*
 * Base for each PDF object the writer emits, holding the shared Writer, a name and a
 * dictionary-or-array kind; most other members forward to the Writer. Writer.Objects calls
 * StartWrite, the virtual Write and then EndWrite on each object, so a subclass writes only its
 * body while the kind picks the delimiters.
 */
using System.Collections;
using System.Collections.Generic;

enum Objtype
{
    dictionary = 1,
    array = 0
}


class BaseObject
{
    protected Writer m_writer;
    string m_name;
    Objtype m_objType;

    public BaseObject(Writer writer, string name, Objtype objType)
    {
        m_writer = writer;
        m_name = name;
        m_objType = objType;
    }

    public string GetDate()
    {
        return m_writer.GetDate();
    }

    public int GetId(string name)
    {
        return m_writer.GetId(name);
    }

    public string GetInputFile()
    {
        return m_writer.m_inputFile;
    }

    public IList<int> GetList(string startName)
    {
        return m_writer.GetList(startName);
    }

    public string GetNewName()
    {
        return m_writer.GetNewName();
    }

    public string GetTextContext()
    {
        return m_writer.GetTextContext();
    }

    public string Name()
    {
        return m_name;
    }

    public string MakeRef(string name)
    {
        return m_writer.MakeRef(name);
    }

    public IList<BaseObject> ObjectList()
    {
        return m_writer.ObjectList();
    }

    public string PaperSize()
    {
        return m_writer.PaperSize();
    }

    public void WriteLineSub(string line)
    {
        m_writer.WriteLineSub(line);
    }

    /// <summary>
    /// Delimiters are written with no line end, so the body follows on the same line; any kind
    /// other than dictionary gets square brackets.
    /// </summary>
    public void StartWrite()
    {
        if (m_objType == Objtype.dictionary)
        {
            m_writer.WriteLineSub("<<");
        }
        else
        {
            m_writer.WriteLineSub("[");
        }
    }

    public void EndWrite()
    {
        if (m_objType == Objtype.dictionary)
        {
            m_writer.WriteLineSub(">>");
        }
        else
        {
            m_writer.WriteLineSub("]");
        }
    }

    public virtual void Write()
    {
    }
}
