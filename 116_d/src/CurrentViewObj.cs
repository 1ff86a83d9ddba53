/*
 * Writes the default 3D view dictionary from the first entry of the writer's view list. It adds
 * references to the background, render mode and lighting scheme objects, then the camera matrix.
 */
using System;
using System.Globalization;
using OblaLio.TranslatorUtilities;

internal class CurrentViewObj : DictionaryObj
{
    public CurrentViewObj(Writer writer, string name) : base(writer, name)
    {
    }


    public override void Write()
    {
        double[] c2wData = m_writer.GetViews()[0].Matrix;
        var m_scale = m_writer.m_scale;
        // Only a 13-value matrix is written; any other length, or null, leaves the object body
        // empty.
        if (c2wData != null && c2wData.Length == 13)
        {
            // Index 12 becomes /CO and indices 9 to 11 the translation, so only these four are
            // multiplied by the writer's scale.
            object[] args = { c2wData[12] * m_scale, c2wData[0], c2wData[1], c2wData[2], c2wData[3], c2wData[4],
                c2wData[5], c2wData[6], c2wData[7], c2wData[8], c2wData[9] * m_scale, c2wData[10] * m_scale, c2wData[11] * m_scale };

            string line = "/Type /3DView /XN(Default) /IN(Default)";

            string bg = "BackGround";
            string bgRef = m_writer.MakeRef(bg);
            string rm = "RenderMode";
            string rmRef = m_writer.MakeRef(rm);
            string ls = "LightingScheme";
            string lsRef = m_writer.MakeRef(ls);
            line += String.Format(" /LS {0}/RM {1}/BG {2}", lsRef, rmRef, bgRef);
            // The invariant culture keeps a period as the decimal mark, and the fixed F4 and F5
            // formats never use exponent notation.
            line += String.Format(CultureInfo.InvariantCulture, " /MS /M" +
                " /CO {0:F4} /C2W[{1:F5} {2:F5} {3:F5} {4:F5} {5:F5} {6:F5} {7:F5} {8:F5} {9:F5} {10:F5} {11:F5} {12:F5}]",
                args);

            m_writer.WriteLineSub(line);
        }
    }
}
