namespace OblaLio.Annotations.Rtf
{
    /// <summary>
    /// The kinds of token the RTF tokenizer hands to its class callbacks: plain text, a control
    /// word or symbol, and a group brace.
    /// </summary>
    internal enum TokenClass
    {
        Text,
        Control,
        Group
    }
}
