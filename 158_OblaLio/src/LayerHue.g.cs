namespace OblaLio {
	public enum LayerHue : int {
		Red = 0,
		Orange = 30,
		Yellow = 60,
		Olive = 90,
		Green = 120,
		Teal = 150,
		Cyan = 180,
		Azure = 210,
		Blue = 240,
		Violet = 270,
		Magenta = 300,
		Rose = 330,
		// The in-between hues named after their two neighbours.
		YellowGreen = Olive,
		GreenCyan = Teal,
		CyanBlue = Azure,
		BlueMagenta = Violet,
		MagentaRed = Rose,
		// The workpiece preview's light blue: the azure hue.
		MelmedexLightBlue = Azure,
	}
}
