namespace OblaLio.UserInterface
{
    /// <summary>
    /// For sheet metal corner relief (and corner point) selections, the mini toolbar is populated with the buttons of the sheet metal
    /// ribbon group that sets them (the ribbon button handler registers their commands).
    /// </summary>
    internal class SmtCornerReliefMiniToolbar : DynamicMiniToolbar
    {
        public SmtCornerReliefMiniToolbar()
        {
            ItemContainer.AddButton("SmtCornerReliefDefault");
            ItemContainer.AddButton("SmtCornerReliefFilled");
            ItemContainer.AddButton("SmtCornerReliefSmooth");
            ItemContainer.AddButton("SmtCornerReliefSquare");
            ItemContainer.AddButton("SmtCornerReliefCircular");
            ItemContainer.AddButton("SmtCornerReliefTriangular");
            ItemContainer.AddButton("SmtCornerReliefRectangular");
            ItemContainer.AddButton("SmtCornerReliefOblong");
            ItemContainer.AddButton("SmtCornerReliefDiagonal");
            ItemContainer.AddButton("SmtCornerReliefLaserEdge");
            ItemContainer.AddButton("SmtCornerReliefLaserSymmetric");
            ItemContainer.AddButton("SmtCornerReliefPunch");
            ItemContainer.AddButton("SmtCornerReliefNone");
            ItemContainer.AddCheckBox("SmtCornerRelief2DOnly");
        }
    }
}
