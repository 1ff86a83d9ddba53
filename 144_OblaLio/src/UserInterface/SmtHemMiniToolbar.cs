namespace OblaLio.UserInterface
{
    /// <summary>
    /// For sheet metal hem selections, the mini toolbar is populated with the buttons of the sheet metal
    /// ribbon group that sets them (the ribbon button handler registers their commands).
    /// </summary>
    internal class SmtHemMiniToolbar : DynamicMiniToolbar
    {
        public SmtHemMiniToolbar()
        {
            ItemContainer.AddButton("SmtHemSimple");
            ItemContainer.AddButton("SmtHemUBend");
            ItemContainer.AddButton("SmtHemTeardrop");
            ItemContainer.AddButton("SmtHemRolled");
            ItemContainer.AddButton("SmtHemNone");
        }
    }
}
