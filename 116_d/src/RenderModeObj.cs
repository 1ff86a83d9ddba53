using System;

internal class RenderModeObj : DictionaryObj
{
    public override void Write()
    {
        // Every view shares this single solid render mode.
        m_writer.WriteLineSub("/Subtype /Solid /Type /3DRenderMode");
    }
}
