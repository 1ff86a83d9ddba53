namespace OblaLio.UserInterface
{
    /// <summary>
    /// For sheet metal bend relief selections, the mini toolbar is populated with the buttons of the sheet metal
    /// ribbon group that sets them (the ribbon button handler registers their commands).
    /// </summary>
    internal class SmtBendReliefMiniToolbar : DynamicMiniToolbar
    {
        public SmtBendReliefMiniToolbar()
        {
            ItemContainer.AddButton("SmtBendReliefRound");
            ItemContainer.AddButton("SmtBendReliefSquare");
            ItemContainer.AddButton("SmtBendReliefRip");
            ItemContainer.AddButton("SmtBendReliefCircular");
            ItemContainer.AddButton("SmtBendReliefSmooth");
            ItemContainer.AddButton("SmtBendReliefNone");
        }
    }
}
