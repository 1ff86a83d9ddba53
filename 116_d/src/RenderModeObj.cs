/*
 * Writes a fixed render mode dictionary that selects solid rendering.
 */
using System;

internal class RenderModeObj : DictionaryObj
{
    public RenderModeObj(Writer writer, string name) : base(writer, name)
    {
    }

    public override void Write()
    {
        m_writer.WriteLineSub("/Subtype /Solid /Type /3DRenderMode");
    }
}
