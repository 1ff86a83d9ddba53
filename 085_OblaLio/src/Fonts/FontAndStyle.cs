using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Win32;
using OblaLio.Win32;

namespace OblaLio.Fonts
{
	public partial class FontCache
	{
		private static readonly ConcurrentDictionary<string, FontAndStyle> fonts = new ConcurrentDictionary<string, FontAndStyle>();

		/// <summary>
		/// The GD&amp;T standard whose symbols the fonts give; a shared setting of every font.
		/// </summary>
		public static GdtStandard GdtStandard
		{
			get { return FontAndStyle.GdtStandard; }
			set { FontAndStyle.GdtStandard = value; }
		}

		/// <summary>
		/// The font of the given name and style, made once and kept: a stroke font (.fon) when the
		/// system lists one of that name, otherwise the TrueType font.
		/// </summary>
		public static IFontAndStyle GetFontAndStyle(string fontName, bool bold, bool italic)
		{
			string key = fontName + "|" + bold + "|" + italic;
			return fonts.GetOrAdd(key, k => new FontAndStyle(fontName, bold, italic));
		}

		/// <summary>
		/// Tag of the font lists' items that name a stroke font, which tells them from the TrueType
		/// fonts listed beside them.
		/// </summary>
		public const string StrokeFontTag = "StrokeFont";

		/// <summary>
		/// The outline fonts installed, by family name: the fonts GetFontAndStyle makes when a name
		/// is no stroke font.
		/// </summary>
		public static string[] GetPostScriptFontNames()
		{
			using (var installedFonts = new System.Drawing.Text.InstalledFontCollection())
			{
				var names = new List<string>();
				foreach (FontFamily family in installedFonts.Families)
					names.Add(family.Name);
				return names.ToArray();
			}
		}

		/// <summary>
		/// The stroke fonts the system lists: each .fon entry of the system's font list (its name up
		/// to " (") whose file reads as a stroke font of that name.
		/// </summary>
		public static string[] GetStrokeFontNames()
		{
			var names = new List<string>();
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts"))
			{
				if (key == null)
					return names.ToArray();
				foreach (string valueName in key.GetValueNames())
				{
					string file = key.GetValue(valueName, string.Empty) as string;
					if (file == null || !file.EndsWith(".fon", StringComparison.InvariantCultureIgnoreCase))
						continue;
					int suffix = valueName.IndexOf(" (");
					string name = suffix >= 0 ? valueName.Substring(0, suffix) : valueName;
					if (!names.Contains(name) && GetFontAndStyle(name, false, false).IsStrokeFont)
						names.Add(name);
				}
			}
			return names.ToArray();
		}

		private partial class FontAndStyle
		{
			// Glyphs of these codes are kept in an array; all others in the dictionary.
			private const int minFrequentlyUsedCode = 32;
			private const int maxFrequentlyUsedCode = 126;

			private static GdtStandard gdtStandard;
			private static readonly RegistryKey fontsKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts");

			private readonly string fontName;
			private FontStyle fontStyle;
			private bool strokeFont;
			private int firstCharCode;
			private int lastCharCode;
			private int defaultCharCode = -1;
			private double normScale;
			private double ascent;
			private double descent;
			private double lineGap;
			private double strikeoutPosition;
			private double strikeoutSize;
			private double underscorePosition;
			private double underscoreSize;
			private UnsafeNativeMethods.FontFamilies family;
			private readonly IGlyph[] frequentlyUsedGlyphs = new IGlyph[maxFrequentlyUsedCode - minFrequentlyUsedCode + 1];
			private readonly Dictionary<char, IGlyph> glyphs = new Dictionary<char, IGlyph>();

			// TrueType fonts: the device context that holds the font, at its em height.
			private FontParams fontParams;
			private IntPtr hdc;
			private IntPtr hfont;

			internal FontAndStyle(string fontName, bool bold, bool italic)
			{
				this.fontName = fontName;
				fontStyle = (bold ? FontStyle.Bold : FontStyle.Regular) | (italic ? FontStyle.Italic : FontStyle.Regular);
				if (fontsKey != null && MakeStrokeFontAndStyle())
					return;
				MakeTrueTypeFontAndStyle(bold, italic);
				DumpFontAndStyleInfo();
			}

			/// <summary>
			/// Selects the font at its em height (so one device unit is one design unit) into a
			/// memory device context, and normalizes like the stroke fonts: the height of 'T' is one
			/// unit.
			/// </summary>
			private void MakeTrueTypeFontAndStyle(bool bold, bool italic)
			{
				int emHeight;
				using (Font font = new Font(fontName, 12f, fontStyle, GraphicsUnit.Pixel))
				{
					FontFamily fontFamily = font.FontFamily;
					emHeight = fontFamily.GetEmHeight(fontStyle);
					ascent = fontFamily.GetCellAscent(fontStyle);
					descent = fontFamily.GetCellDescent(fontStyle);
					lineGap = fontFamily.GetLineSpacing(fontStyle) - ascent - descent;
				}
				family = UnsafeNativeMethods.FontFamilies.FF_DONTCARE;

				hfont = FontParams.CreateFont(-emHeight, 0, 0, 0, bold ? 700 : 400, italic ? 1u : 0u, 0, 0,
					1 /* DEFAULT_CHARSET */, 0, 0, 0, 0, fontName, out fontParams);
				hdc = UnsafeNativeMethods.CreateCompatibleDC(IntPtr.Zero);
				UnsafeNativeMethods.SelectObject(hdc, hfont);

				normScale = 1 / Glyph.MakeGlyph(1.0, hdc, 'T').Height;
				ascent *= normScale;
				descent *= normScale;
				lineGap *= normScale;
				// Without the font's OS/2 table at hand, the lines take the common places: the
				// strikeout at half the height of 'x', the underscore a tenth of the ascent below the
				// baseline, both a twentieth of the ascent thick.
				strikeoutPosition = 0.5 * this['x'].OriginY;
				strikeoutSize = underscoreSize = ascent / 20;
				underscorePosition = -ascent / 10;
			}

			public IGlyph this[char c]
			{
				get
				{
					if (c >= minFrequentlyUsedCode && c <= maxFrequentlyUsedCode && frequentlyUsedGlyphs[c - minFrequentlyUsedCode] != null)
						return frequentlyUsedGlyphs[c - minFrequentlyUsedCode];
					lock (glyphs)
					{
						IGlyph glyph;
						if (glyphs.TryGetValue(c, out glyph))
							return glyph;
						if (strokeFont)
						{
							// A stroke font has only its own range; other codes draw its default character.
							if (defaultCharCode >= 0 && c != defaultCharCode)
								return this[(char)defaultCharCode];
							return null;
						}
						glyph = Glyph.MakeGlyph(normScale, hdc, c);
						if (c >= minFrequentlyUsedCode && c <= maxFrequentlyUsedCode)
							frequentlyUsedGlyphs[c - minFrequentlyUsedCode] = glyph;
						else
							glyphs[c] = glyph;
						return glyph;
					}
				}
			}

			public double Ascent { get { return ascent; } }

			public double Descent { get { return Math.Abs(descent); } }

			public double LineGap { get { return lineGap; } }

			// Sub- and superscripts take the usual two thirds of the size, below the baseline by a
			// fifth and above it by half the ascent.
			public double SubscriptSizeX { get { return 2.0 / 3; } }

			public double SubscriptSizeY { get { return 2.0 / 3; } }

			public double SubscriptOffsetX { get { return 0; } }

			public double SubscriptOffsetY { get { return ascent / 5; } }

			public double SuperscriptSizeX { get { return 2.0 / 3; } }

			public double SuperscriptSizeY { get { return 2.0 / 3; } }

			public double SuperscriptOffsetX { get { return 0; } }

			public double SuperscriptOffsetY { get { return ascent / 2; } }

			public double StrikeoutSize { get { return strikeoutSize; } }

			public double StrikeoutPosition { get { return strikeoutPosition; } }

			public double UnderscoreSize { get { return underscoreSize; } }

			public double UnderscorePosition { get { return underscorePosition; } }

			public UnsafeNativeMethods.FontFamilies Family { get { return family; } }

			public bool IsStrokeFont { get { return strokeFont; } }

			public IFontAndStyle Stacked { get { return null; } }

			public void Dispose()
			{
				if (hdc != IntPtr.Zero)
					UnsafeNativeMethods.DeleteDC(hdc);
				if (hfont != IntPtr.Zero)
					UnsafeNativeMethods.DeleteObject(hfont);
				hdc = hfont = IntPtr.Zero;
			}
		}
	}
}
