namespace OblaLio.UserInterface
{
    /// <summary>
    /// For sheet metal notch selections, the mini toolbar is populated with the buttons of the sheet metal
    /// ribbon group that sets them (the ribbon button handler registers their commands).
    /// </summary>
    internal class SmtNotchMiniToolbar : DynamicMiniToolbar
    {
        public SmtNotchMiniToolbar()
        {
            ItemContainer.AddButton("SmtNotchSquare");
            ItemContainer.AddButton("SmtNotchRectangle");
            ItemContainer.AddButton("SmtNotchSymmetricBevel");
            ItemContainer.AddButton("SmtNotchAsymmetricBevel");
            ItemContainer.AddButton("SmtNotchRadius");
            ItemContainer.AddButton("SmtNotchNone");
        }
    }
}
