namespace OblaLio.Commands
{
    /// <summary>
    /// The visibility a visibility command sets on objects: shown, hidden, or always shown (not
    /// hidden by a component's or layer's visibility). The scripting versions map their
    /// VisibilityType onto it by name; the order Show, Hide, AlwaysVisible sets the values.
    /// </summary>
    public enum VisType
    {
        Show,
        Hide,
        AlwaysVisible
    }
}
