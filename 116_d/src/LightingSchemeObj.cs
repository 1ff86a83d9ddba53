using System;

internal class LightingSchemeObj : DictionaryObj
{
    public LightingSchemeObj(Writer writer, string name) : base(writer, name)
    {
    }

    public override void Write()
    {
        // The headlamp subtype is written inside the dictionary body.
        m_writer.WriteLineSub("/Type /3DLightingScheme /Subtype /Headlamp");
    }
}
