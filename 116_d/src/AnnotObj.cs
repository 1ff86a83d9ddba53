/*
 * Writes the body of a 3D annotation dictionary on one line, linking it by indirect reference to
 * the Page, 3DView and Contents3D objects in the writer's list and taking its rectangle text from
 * the writer's paper size string.
 */
using System;

partial class AnnotObj : DictionaryObj
{
    public AnnotObj(Writer writer, string name) : base(writer, name)
    {
    }

    public override void Write()
    {
        string contents3dName = "Contents3D";
        string messageText = m_writer.MakeRef(contents3dName);
        string viewsName = "3DView";
        string pViewsRef = m_writer.MakeRef(viewsName);
        string textContext = m_writer.PaperSize();
        string pageName = "Page";
        string pageRef = m_writer.MakeRef(pageName);

        // MakeRef ends each reference with a space, so a key written right after one needs no
        // leading space; a name missing from the list gives "-1 0 R ".
        string annotDictionary = "/Type /Annot" +
            " /F 68" +
            " /Parent " + pageRef +
            "/Rect" + textContext +
            " /3DV " + pViewsRef +
            "/NM(3D1)" +
            " /3DA <</NP true /A /PO /DIS /I /TB false>>" +
            " /AP <</N << >>>>" +
            " /Contents(3D Model)" +
            " /Subtype /3D" +
            " /3DD " + messageText;

        m_writer.WriteLineSub(annotDictionary);
    }
}
