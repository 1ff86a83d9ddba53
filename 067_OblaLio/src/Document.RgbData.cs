namespace OblaLio
{
    public partial class Document
    {
        private partial class RgbData
        {
            /// <summary>
            /// Both arrays start as the all-zero bits of CreateRgbArray(); AddBytes then folds each
            /// section guid into the key bits, so the edition stamp is keyed by the document's
            /// sections.
            /// </summary>
            internal RgbData(Document document)
            {
                rgb1 = CreateRgbArray();
                rgb2 = CreateRgbArray();
            }
        }
    }
}
