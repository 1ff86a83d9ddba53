namespace OblaLio.UserInterface
{
    /// <summary>
    /// For sheet metal miter selections, the mini toolbar is populated with the buttons of the sheet metal
    /// ribbon group that sets them (the ribbon button handler registers their commands).
    /// </summary>
    internal class SmtMiterMiniToolbar : DynamicMiniToolbar
    {
        public SmtMiterMiniToolbar()
        {
            ItemContainer.AddButton("SmtMiterBisector");
            ItemContainer.AddButton("SmtMiterPerpendicular");
            ItemContainer.AddButton("SmtMiterNone");
        }
    }
}
