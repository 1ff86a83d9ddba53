namespace OblaLio.UserInterface
{
    /// <summary>
    /// A dimension of the pattern dimensioning scheme: its text field takes the focus on the
    /// first click (<see cref="PatternUIDimensionTextField"/>).
    /// </summary>
    internal class PatternUIDimension : UIDimension
    {
        public PatternUIDimension(UIObject parent, bool noOffset, IUIDimensionGeometry geometry)
            : base(parent, noOffset, geometry)
        {
            DimensionText.ClearFields();
            DimensionText.AddField(new PatternUIDimensionTextField(DimensionText));
        }
    }
}
