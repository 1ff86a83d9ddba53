/*
 * Writes the page dictionary. It links to the Pages and ArrayAnnots objects by reference and uses
 * the writer's paper size string for both CropBox and MediaBox.
 */
using System;

internal class PageObj : DictionaryObj
{
    public PageObj(Writer writer, string name) : base(writer, name)
    {
    }

    public override void Write()
    {
        int rotation = 0;
        // Portrait layouts get /Rotate 90; all others keep 0.
        if (m_writer.IsPortrait())
            rotation = 90;

        string size = m_writer.PaperSize();
        int myrotation = rotation;
        string annots = "ArrayAnnots";
        string annotsRef = m_writer.MakeRef(annots);
        string pages = "Pages";
        string pagesRef = m_writer.MakeRef(pages);
        string parent = String.Format("/Type /Page /CropBox{0} /Parent {1}/Rotate {2} /Annots {3}/MediaBox{0}",
            size, pagesRef, myrotation, annotsRef);
        m_writer.WriteLineSub(parent);
    }
}
