using System;

internal class LightingSchemeObj : DictionaryObj
{
    public LightingSchemeObj(Writer writer, string name) : base(writer, name)
    {
    }

    public override void Write()
    {
        // The trailing '>' is written inside the dictionary body together with the headlamp
        // subtype.
        m_writer.WriteLineSub("/Type /3DLightingScheme /Subtype /Headlamp>");
    }
}
