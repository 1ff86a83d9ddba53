namespace OblaLio.Fonts
{
	public partial class FontCache
	{
		/// <summary>
		/// Drops the fonts made so far, so GetFontAndStyle makes each one again under the settings
		/// now in force (a journal's legacy version). The old fonts are only let go, not cleaned
		/// up: glyphs already handed out stay valid while the text that uses them is read.
		/// </summary>
		public static void ReloadFontsWithoutGlyphCleanup()
		{
			fonts.Clear();
		}
	}
}
