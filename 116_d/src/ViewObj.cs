/*
 * Writes one named 3D view dictionary, chosen by index from the writer's view list. The view name
 * goes out as raw bytes between two text lines. It uses ASCII if the name survives an ASCII round
 * trip; otherwise it uses the writer's big-endian encoding with a U+FEFF prefix. Either way the
 * bytes are escaped. References to the shared background, render mode and lighting objects follow,
 * then the scaled camera matrix.
 */
using System;
using System.Globalization;
using System.Text;
using OblaLio.TranslatorUtilities;

internal class ViewObj : DictionaryObj
{
    /// <summary>
    /// Position of this view in the GetViews array, set once by the constructor.
    /// </summary>
    private int m_viewIndex;

    /// <summary>
    /// Puts a backslash before each parenthesis and backslash so the name cannot end the literal
    /// string early; a(b) becomes a\(b\).
    /// </summary>
    private static byte[] EscapeLiteral(byte[] bytes)
    {
        var result = new System.Collections.Generic.List<byte>(bytes.Length);
        foreach (byte b in bytes)
        {
            if (b == (byte)'(' || b == (byte)')' || b == (byte)'\\')
                result.Add((byte)'\\');
            result.Add(b);
        }
        return result.ToArray();
    }

    public ViewObj(Writer writer, string name, int viewIndex) : base(writer, name)
    {
        m_viewIndex = viewIndex;
    }

    public override void Write()
    {
        ModelView[] views = m_writer.GetViews();
        var m_scale = m_writer.m_scale;

        double[] c2wData = views[m_viewIndex].Matrix;
        // A matrix that is null or not 13 long writes nothing, so the literal is never opened.
        if (c2wData != null && c2wData.Length == 13)
        {
            //numbers must be rounded or perspective camera settings will result in scientific notation on c2w and be unwritable in PDF
            object[] args = { c2wData[12] * m_scale, c2wData[0], c2wData[1], c2wData[2], c2wData[3], c2wData[4],
                c2wData[5], c2wData[6], c2wData[7], c2wData[8], c2wData[9] * m_scale, c2wData[10] * m_scale, c2wData[11] * m_scale };

            string name = views[m_viewIndex].Name;

            // The view name goes out as escaped bytes between this opening parenthesis and the ") /LS"
            // written further down.
            string line = "/Type /3DView /XN(";

            m_writer.WriteLineSub(line);

            // A name that changes after an ASCII encode and decode round trip holds characters
            // ASCII cannot carry.
            byte[] bytes = m_writer.m_AsciiEncoding.GetBytes(name);
            var id = m_writer.m_AsciiEncoding.GetString(bytes);
            if (name != id)
            {
                // The U+FEFF byte order mark marks the string as Unicode text for the PDF reader.
                name = "\uFEFF" + name;  //big endian
                bytes = m_writer.m_BigEndianEncoding.GetBytes(name);
            }
            // Escaping runs on the encoded bytes, so any encoded byte equal to a parenthesis or
            // backslash is escaped too.
            bytes = EscapeLiteral(bytes);
            m_writer.WriteBytes(bytes, 0, bytes.Length);

            string bg = "BackGround";
            string bgRef = m_writer.MakeRef(bg);
            string rm = "RenderMode";
            string rmRef = m_writer.MakeRef(rm);
            string ls = "LightingScheme";
            string lsRef = m_writer.MakeRef(ls);
            // The leading ")" closes the literal string opened by the first line.
            line = String.Format(") /LS {0}/RM {1}/BG {2}",
                lsRef, rmRef, bgRef);
            line += String.Format(CultureInfo.InvariantCulture, " /MS /M" +
                " /CO {0:F4} /C2W[{1:F5} {2:F5} {3:F5} {4:F5} {5:F5} {6:F5} {7:F5} {8:F5} {9:F5} {10:F5} {11:F5} {12:F5}]",
                args);

            m_writer.WriteLineSub(line);
        }
    }
}
