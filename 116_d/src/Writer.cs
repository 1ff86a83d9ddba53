/*
 * Writes a PDF byte by byte to one FileStream and keeps the state that the object classes read
 * back through BaseObject: object list, names, date, text content and paper size. Objects must run
 * before Xref, because it records each object's byte offset as it writes it and Xref writes those
 * offsets out. Object numbers are list index plus one, so GetId and MakeRef resolve names by list
 * position. Other members forward to Pdf3d, hold U3D pointers, or gather edge polylines into a
 * line set.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Text;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;

partial class Writer : IDisposable
{
    public string m_inputFile;
    public double m_scale;
    public bool m_bImproveDataOnExport;
    public int m_curveSetId;
    public int m_bodySetId;
    /// <summary>
    /// Stream3D writes the first m_outBufferCount bytes of m_outBuffer as the Contents3D stream
    /// data; a count of zero or less writes no data.
    /// </summary>
    public int m_outBufferCount;
    public byte[] m_outBuffer;
    Pdf3d m_pdf3d;
    IModel m_Model;
    /// <summary>
    /// Objects sets this to 1 before writing anything, so references made inside the Write methods
    /// give list index plus one.
    /// </summary>
    int m_firstObjectNum;
    FileStream m_outputStream;
    /// <summary>
    /// Filled by Objects with one entry per object in list order, so entry i belongs to object i
    /// plus one; Xref writes them in that order.
    /// </summary>
    IList<xRefEntry> m_xRefList;
    IList<BaseObject> m_objList;
    IDictionary<string, int> m_NamesList;
    string m_textContent;
    string m_theDate;
    string m_paperSize;
    unsafe IFXNode* m_pWorldNode;
    unsafe IFXCoreServices* m_pCoreServices;
    int m_result;
    Dictionary<int, int> m_colors;

    internal Encoding m_BigEndianEncoding;
    internal Encoding m_AsciiEncoding;
    internal Dictionary<string, NodeGraphics> m_ResTable;

    void StopModeler()
    {
        m_pdf3d.StopModeler();
    }

    public IModeler Modeler()
    {
        return m_pdf3d.Modeler();
    }

    public bool WritePRCData()
    {
        return m_pdf3d.IsPRCReadWrite();
    }

    public ITranslationProgressReporter ProgressReporter()
    {
        return m_pdf3d.ProgressReporter();
    }

    /// <summary>
    /// Writes a % followed by four bytes of value 128 or more and CR LF, the usual second line that
    /// marks a PDF as holding binary data, and returns the position after it.
    /// </summary>
    public int GarbageLine()
    {
        m_outputStream.WriteByte(0x25);
        m_outputStream.WriteByte(0xe2);
        m_outputStream.WriteByte(0xe3);
        m_outputStream.WriteByte(0xcf);
        m_outputStream.WriteByte(0xd3);

        m_outputStream.WriteByte(0xd);
        m_outputStream.WriteByte(0xa);
        return (int)m_outputStream.Position;
    }

    public string GetDate()
    {
        return m_theDate;
    }

    public string GetInputFile()
    {
        return m_inputFile;
    }

    /// <summary>
    /// A name that already has a count becomes name_count; while Module1.AlredyUsedNameOcc reports
    /// the candidate taken, _1 is appended. The base name's count is then raised, or a new name is
    /// added with 1. Example, if nothing is reported taken: the first "A" is added with 1 and
    /// returned, the second call returns "A_1" and raises A to 2, and the third returns "A_2".
    /// </summary>
    public string GetUniqueName(string elementName)
    {
        string pNames2;
        int count;
        string pShortName;

        pShortName = elementName;
        pNames2 = elementName;

        if (m_NamesList.TryGetValue(elementName, out count))
        {
            pNames2 = string.Format("{0}_{1}", elementName, count);
        }

        if (Module1.AlredyUsedNameOcc(m_NamesList, pNames2))
        {
            do
            {
                pShortName = pNames2;
                pNames2 = string.Format("{0}_{1}", pNames2, 1);
            }
            while (Module1.AlredyUsedNameOcc(m_NamesList, pNames2));
        }

        if (m_NamesList.TryGetValue(pShortName, out int num))
        {
            count = m_NamesList[pShortName] + 1;
            m_NamesList[pShortName] = count;
        }
        else
        {
            m_NamesList.Add(pNames2, 1);
        }

        return pNames2;
    }

    public string GetNewName()
    {
        // Each call gives a new random GUID in its hyphenated form wrapped as /IN(...); the empty
        // Guid set first is replaced at once.
        Guid guid = new Guid();

        guid = System.Guid.NewGuid();

        return "/IN(" + guid.ToString() + ")";
    }

    public string GetTextContext()
    {
        return m_textContent;
    }

    /// <summary>
    /// Linear scan where the first equal name wins, so later duplicates can't be referenced; with
    /// m_firstObjectNum 1, index 2 is object 3, and a missing name gives -1.
    /// </summary>
    public int GetId(string name)
    {
        int index = 0;
        if (0 < m_objList.Count)
        {
            do
            {
                if (m_objList[index].Name() == name)
                {
                    return m_firstObjectNum + index;
                }
                index = index + 1;
            } while (index < m_objList.Count);
        }
        return -1;
    }

    /// <summary>
    /// Returns list indices, not object numbers, of every object whose name starts with startName;
    /// "Page" also matches longer names that begin with it, and an empty prefix matches all.
    /// </summary>
    public IList<int> GetList(string startName)
    {
        int index;
        IList<int> list = new List<int>();
        index = 0;
        if (0 < m_objList.Count)
        {
            do
            {
                if (m_objList[index].Name().StartsWith(startName))
                {
                    list.Add(index);
                }
                index = index + 1;
            } while (index < m_objList.Count);
        }
        return list;
    }

    /// <summary>
    /// Takes the text between the last backslash and the last dot: for "C:\dir\part.x_t" they are
    /// at 6 and 11, so Substring(7, 4) gives "part". With no dot the length is negative and
    /// Substring throws ArgumentOutOfRangeException.
    /// </summary>
    public string GetNameFromPath(string path)
    {
        int lastBackslash = path.LastIndexOf('\\');
        int lastDot = path.LastIndexOf(".");
        return path.Substring(lastBackslash + 1, lastDot - lastBackslash - 1);
    }

    public int Header()
    {
        WriteLine1("%PDF-1.7");
        return (int)m_outputStream.Position;
    }

    /// <summary>
    /// Formats an indirect reference with generation 0 and a trailing space; id 5 gives "5 0 R ".
    /// </summary>
    public string MakeRef(string name)
    {
        int id = GetId(name);
        return id.ToString() + " 0 R ";
    }

    public string MakeRef(int id)
    {
        return id.ToString() + " 0 R ";
    }

    public int Objects(string inputFile)
    {
        int objectIndex, digitIndex;
        string offsetText;
        xRefEntry xRef;

        int objListCount = m_objList.Count;
        m_firstObjectNum = 1;

        objectIndex = 0;
        if (0 < objListCount)
        {
            do
            {
                int currPosition = (int)(m_outputStream.Position);
                int entryIndex, digit;
                string objectHeader;
                int offset, objectNumber;
                int generation = 0;
                objectNumber = objectIndex + 1;
                objectHeader = objectNumber.ToString() + " " + generation.ToString() + " " + "obj";
                xRef = new xRefEntry();
                offset = currPosition;
                offsetText = offset.ToString();
                digitIndex = 0;

                // Digits are right-aligned so the last lands at index 9: offset 1234 has 4 digits,
                // which go to indices 6 to 9. An int has at most 10 digits, so the index never
                // drops below 0.
                if (0 < offsetText.Length)
                {
                    do
                    {
                        digit = offsetText[digitIndex];
                        entryIndex = digitIndex - offsetText.Length + 10;
                        xRef.entry[entryIndex] = digit;
                        digitIndex = digitIndex + 1;
                    } while (digitIndex < offsetText.Length);
                }

                WriteLine1(objectHeader);
                m_objList[objectIndex].StartWrite();
                m_objList[objectIndex].Write();
                m_objList[objectIndex].EndWrite();
                // A CR ends the closing delimiter, except for Contents and Contents3D, whose
                // "stream" keyword follows straight after it.
                if (m_objList[objectIndex].Name() != "Contents" && m_objList[objectIndex].Name() != "Contents3D")
                {
                    m_outputStream.WriteByte(0xd);
                }
                if (m_objList[objectIndex].Name() == "Contents")
                {
                    Stream();
                }
                if (m_objList[objectIndex].Name() == "Contents3D")
                {
                    Stream3D();
                }
                WriteLine1("endobj");
                m_xRefList.Add(xRef);
                objectIndex = objectIndex + 1;
            } while (objectIndex < objListCount);
        }

        return (int)m_outputStream.Position;
    }

    public IList<BaseObject> ObjectList()
    {
        return m_objList;
    }

    public string PaperSize()
    {
        return m_paperSize;
    }

    /// <summary>
    /// Builds the date as YYYYMMDDHHmmSS followed by the local offset as sign, hours, apostrophe,
    /// minutes, apostrophe, with no D: prefix. Example: an offset of -330 minutes gives hours 5 and
    /// remainder 30, so the tail is "-05'30'"; a zero offset gives "+00'00'".
    /// </summary>
    public void SetDate()
    {
        bool negative;
        int minutes, hours;
        string timeZoneSign, hoursText, second, minute, hour, day, month, year;

        System.DateTime utcTime = System.DateTime.UtcNow;
        System.DateTime localTime = System.DateTime.Now;
        // The UTC and local times are read separately, so the difference can be off by a few
        // ticks. Rounding to whole minutes absorbs that.
        System.TimeSpan importantTime = localTime.Subtract(utcTime);
        minutes = (int)Math.Round(importantTime.TotalMinutes);

        negative = false;
        hours = Math.Abs(minutes) / 60;
        int remainderMinutes = Math.Abs(minutes) - hours * 60;
        int negativeValue;
        if (minutes >= 0)
        {
            negativeValue = (negative ? 1 : 0);
        }
        else
        {
            negativeValue = 1;
        }
        negative = (negativeValue != 0);
        year = localTime.Year.ToString();
        month = localTime.Month.ToString("d2");
        day = localTime.Day.ToString("d2");
        hour = localTime.Hour.ToString("d2");
        minute = localTime.Minute.ToString("d2");
        second = localTime.Second.ToString("d2");
        if (negative)
        {
            timeZoneSign = "-";
        }
        else
        {
            timeZoneSign = "+";
        }
        hoursText = hours.ToString("d2") + "'";
        minutes = remainderMinutes;
        string minutesText = minutes.ToString("d2") + "'";
        m_theDate = year + month + day + hour + minute + second + timeZoneSign + hoursText + minutesText;
    }

    public void Stream()
    {
        // The text content gets no line end of its own before "endstream"; null or empty content
        // writes nothing between the keywords.
        WriteLine2("stream");
        WriteLineSub(m_textContent);
        WriteLine2("endstream");
    }

    public void Stream3D()
    {
        WriteLine2("stream");

        FileStream outputStream = m_outputStream;
        // Data is written only when the output stream exists and the count is positive; otherwise
        // "endstream" follows "stream" directly.
        if (outputStream != null && m_outBufferCount > 0)
            outputStream.Write(m_outBuffer, 0, m_outBufferCount);

        WriteLine2("endstream");
    }

    public unsafe void CreateCurves(IFXSceneGraph* pSceneGraph, IFXModel* parentNode, string parentNodeName, IList<ISolidBody> wireBodies, ref int setid)
    {
        string UniqueName;

        int totalPointCount = 0;
        List<Pair<Point3D[], uint>> lines = new List<Pair<Point3D[], uint>>();
        foreach (ISolidBody body in wireBodies)
        {
            // A fixed default colour, replaced by body.RGB whenever RGB is not -1.
            uint color = 4282400832u;
            if (body.RGB != -1)
            {
                color = (uint)body.RGB;
            }
            foreach (IEdge curve in body.Edges)
            {
                PolylineAccuracy polylineAccuracy = PolylineAccuracy.Drawing;
                Point3D[] polyline = curve.GetPolyline(polylineAccuracy);
                int pointCount = polyline.Length;
                // Edges whose polyline has no points add nothing to the line set or to the point
                // total.
                if (pointCount > 0)
                {
                    // totalPointCount is the total point count over all kept polylines, and it is passed to
                    // CreateLineSet.
                    totalPointCount += pointCount;
                    UniqueName = curve.GetAttribute(AttributeType.ID);
                    if (string.IsNullOrEmpty(UniqueName))
                    {
                        UniqueName = string.Format("{0} curve {1}", parentNodeName, lines.Count);
                    }
                    UniqueName = GetUniqueName(UniqueName);
                    Pair<Point3D[], uint> item = new Pair<Point3D[], uint>(polyline, color);
                    lines.Add(item);
                }
            }
        }
        // No line set is made, and setid stays as it was, when no edge gave any points.
        if (lines.Count > 0)
        {
            CreateLineSet(pSceneGraph, parentNode, parentNodeName, lines, totalPointCount, ref setid);
        }
    }

    /// <summary>
    /// Adds the polylines, with their colours, to the scene graph as one U3D line set under the parent
    /// node, and takes the next line set id. The U3D library is a stand-in here (stubs/U3D): its scene
    /// graph keeps no resources, so only the id is taken.
    /// </summary>
    public unsafe void CreateLineSet(IFXSceneGraph* pSceneGraph, IFXModel* parentNode, string parentNodeName, IList<Pair<Point3D[], uint>> lines, int pointCount, ref int setid)
    {
        setid++;
    }

    public unsafe IFXCoreServices* U3DGetCoreServices()
    {
        return m_pCoreServices;
    }

    public unsafe IFXNode* U3DGetWorldNode()
    {
        return m_pWorldNode;
    }

    public unsafe void U3DSetCoreServices(IFXCoreServices* value)
    {
        m_pCoreServices = value;
    }

    public unsafe void U3DSetWorldNode(IFXNode* value)
    {
        m_pWorldNode = value;
    }

    /// <summary>
    /// Writes the string's bytes with no line end; null or empty input writes nothing but still
    /// returns the position.
    /// </summary>
    public int WriteLineSub(string theLine)
    {
        if (!string.IsNullOrEmpty(theLine))
        {
            byte[] bytes = m_AsciiEncoding.GetBytes(theLine);
            m_outputStream.Write(bytes, 0, bytes.Length);
        }
        return (int)m_outputStream.Position;
    }

    /// <summary>
    /// Ends the line with CR only, while WriteLine2 ends it with CR LF.
    /// </summary>
    public int WriteLine1(string theLine)
    {
        WriteLineSub(theLine);
        m_outputStream.WriteByte(0xd);
        return (int)m_outputStream.Position;
    }

    public int WriteLine2(string theLine)
    {
        WriteLineSub(theLine);
        m_outputStream.WriteByte(0xd);
        m_outputStream.WriteByte(0xa);
        return (int)m_outputStream.Position;
    }

    public int WriteBytes(byte[] bytes, int offset, int count)
    {
        m_outputStream.Write(bytes, offset, count);
        return (int)m_outputStream.Position;
    }

    /// <summary>
    /// Uses m_firstObjectNum and the offsets recorded by Objects. After a line of 16 spaces it
    /// writes the xref section and returns the position of the "xref" keyword, the value a
    /// startxref line points at.
    /// </summary>
    public int Xref()
    {
        WriteLine2("                ");
        int entryNumber, index, byteIndex;
        int[] numArray;
        xRefFreeEntry freeEntry;
        string subsectionHeader;

        int currPosition = (int)(m_outputStream.Position);

        WriteLine2("xref");
        int inputStreamPos;
        // One more than the object count, because the table opens with the free entry for object
        // 0; with three objects the header is "0 4".
        int entryCount = m_xRefList.Count + 1;
        inputStreamPos = m_firstObjectNum - 1;

        subsectionHeader = inputStreamPos.ToString() + " " + entryCount.ToString();
        WriteLine2(subsectionHeader);
        freeEntry = new xRefFreeEntry();

        // Every xref entry is exactly 20 bytes, each int written as one byte: first the free
        // entry, then one entry per object in list order.
        byteIndex = 0;
        do
        {
            m_outputStream.WriteByte((byte)freeEntry.entry[byteIndex]);
            byteIndex = byteIndex + 1;
        } while (byteIndex < 0x14);

        entryNumber = 0;
        if (0 < m_xRefList.Count)
        {
            do
            {
                index = 0;
                do
                {
                    numArray = m_xRefList[entryNumber].entry;
                    m_outputStream.WriteByte((byte)numArray[index]);
                    index = index + 1;
                } while (index < 0x14);
                entryNumber = entryNumber + 1;
            } while (entryNumber < m_xRefList.Count);
        }

        return currPosition;
    }

    public unsafe void GetBackGroundColor(float* a, float* r, float* g, float* b)
    {
        m_pdf3d.GetBackGroundColor(a, r, g, b);
    }

    public ModelView[] GetViews()
    {
        return m_pdf3d.GetViews();
    }

    public bool IsPortrait()
    {
        return m_pdf3d.IsPortrait();
    }

    /// <summary>
    /// Only the modeler is stopped, and only when disposing is true, as Dispose() passes.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
    {
        if (disposing)
        {
            StopModeler();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
