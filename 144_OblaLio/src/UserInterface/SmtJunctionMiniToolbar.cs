namespace OblaLio.UserInterface
{
    /// <summary>
    /// For sheet metal junction (and sharp edge) selections, the mini toolbar is populated with the buttons of the sheet metal
    /// ribbon group that sets them (the ribbon button handler registers their commands).
    /// </summary>
    internal class SmtJunctionMiniToolbar : DynamicMiniToolbar
    {
        public SmtJunctionMiniToolbar()
        {
            ItemContainer.AddButton("SmtJunctionBend");
            ItemContainer.AddButton("SmtJunctionOverlapFull");
            ItemContainer.AddButton("SmtJunctionOverlapPartial");
            ItemContainer.AddButton("SmtJunctionOverlapNone");
            ItemContainer.AddButton("SmtJunctionSharp");
            ItemContainer.AddButton("SmtJunctionFlange");
            ItemContainer.AddButton("SmtJunctionNone");
        }
    }
}
