namespace A3DCLEnumsExternal
{
    /// <summary>
    /// The kind of a PDF (PRC) reader entity that a reference points at; its values come from the
    /// native PRC reader with the entity, as PdfReferenceEntity keeps it.
    /// </summary>
    enum A3DEEntityType
    {
    }
}
