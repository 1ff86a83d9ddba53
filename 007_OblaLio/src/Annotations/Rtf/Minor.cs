namespace OblaLio.Annotations.Rtf
{
    /// <summary>
    /// The minor class of a control token. RtfReader gives each its meaning; the tokenizer's
    /// keyword table (RTF.Keywords) says which control word is read as which.
    /// </summary>
    internal enum Minor
    {
        None = 0,
        // Destinations
        Field,
        FieldResult,
        Other,
        // Character attributes
        Info,
        ITitle,
        NextFile,
        ISubject,
        MacCharSet,
        AnsiCharSet,
        IVerscomm,
        PageNumLevel,
        FNContSep,
        HeaderFirst,
        FooterRight,
        // Unicode
        PcCharSet,
        PcaCharSet,
        FileTbl,
        // Special characters
        Header,
        HeaderLeft,
        ENContNotice,
        ParNumLevelStyle,
        Pict,
        Object,
        ObjClass,
        ObjSection,
        ObjData,
        ENContSep,
        BookmarkStart,
        BookmarkEnd,
        ParNumText,
        FooterFirst,
        ParNumbering
    }
}
