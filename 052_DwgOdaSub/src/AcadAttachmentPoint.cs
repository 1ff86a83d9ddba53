namespace DwgOdaSub
{
	/// <summary>
	/// Where text hangs from its insertion point, as ConvertTextMode gives it from a text's vertical and horizontal
	/// modes. The values are the drawing format's attachment codes: 1 to 9 row by row from top left to bottom right,
	/// then the baseline, aligned, fit and middle positions.
	/// </summary>
	internal enum AcadAttachmentPoint
	{
		Top_Left = 1,
		Top_Center = 2,
		Top_Right = 3,
		Middle_Left = 4,
		Middle_Center = 5,
		Middle_Right = 6,
		Bottom_Left = 7,
		Bottom_Center = 8,
		Bottom_Right = 9,
		Baseline_Left = 10,
		Baseline_Center = 11,
		Baseline_Right = 12,
		Baseline_Align = 13,
		Bottom_Align = 14,
		Middle_Align = 15,
		Top_Align = 16,
		Baseline_Fit = 17,
		Bottom_Fit = 18,
		Middle_Fit = 19,
		Top_Fit = 20,
		Baseline_Middle = 21,
		Bottom_Middle = 22,
		Middle_Middle = 23,
		Top_Middle = 24
	}
}
