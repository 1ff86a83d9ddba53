namespace OblaLio
{
    /// <summary>
    /// How a hyperlink pop-up form (DimensionHyperlinkForm, EnumHyperlinkForm, ObjectHyperlinkForm)
    /// was closed. The callers' spellings of an accepted value (OK, User: the user chose it) are
    /// Accepted.
    /// </summary>
    public enum PowerSelectionFormResult
    {
        Cancelled,
        Accepted,
        OK = Accepted,
        User = Accepted
    }
}
