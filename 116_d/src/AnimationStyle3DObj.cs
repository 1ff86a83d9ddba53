/*
 * Writes the body of a linear 3D animation style dictionary as one fixed line, placed between the
 * delimiters that the base class writes.
 */
using System;

partial class AnimationStyle3DObj : DictionaryObj
{
    public AnimationStyle3DObj(Writer writer, string name) : base(writer, name)
    {
    }

    public override void Write()
    {
        m_writer.WriteLineSub("/Type /3DAnimationStyle" +
                                   " /TM 1.0" +
                                   " /PC -1" +
                                   " /Subtype /Linear");
    }
}
