using PresentationStandard;
using OblaLio.Fonts;
using System;
using System.Windows.Forms;

namespace OblaLio
{
    public class PresentationSettingsMarshall : ISettingsMarshall
    {
        public string MarshallSettings(string gtolFont, bool wasFirst)
        {
            // The IsoFontName and AsmeFontName cannot be rendered in Japanese, but MS Gothic can. - EXT-42862
            if (InputLanguage.CurrentInputLanguage.Culture.ThreeLetterISOLanguageName == "jpn")
                if(gtolFont.Equals(FontHelper.AsmeFontName) || (gtolFont.Equals(FontHelper.IsoFontName)))
                    return japaneseFont; 
            // Return the same marshalling in Simplified Chinese. - EXT-42862
            if (InputLanguage.CurrentInputLanguage.Culture.TwoLetterISOLanguageName == "zh")
                if (gtolFont.Equals(FontHelper.AsmeFontName) || (gtolFont.Equals(FontHelper.IsoFontName)))
                    return chineseFont;
            // Any other font, or any other language, keeps the font passed in.
            return gtolFont;
        }

        private static string japaneseFont = "ＭＳ ゴシック";
        private static string chineseFont = "长仿宋体";
    }
}
