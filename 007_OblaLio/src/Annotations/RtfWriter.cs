/*
 * Serializes text runs to an RTF string in two passes. The first pass walks the runs to collect
 * distinct font names, their font families and colors. The second writes the header with the font
 * and color tables, then the body, where each run refers to those tables by list index. Runs come
 * either from a plain list or from an IText walked between a start run and an end run with 1-based
 * character positions. Reference runs are expanded inline by recursing into their local text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using OblaLio.Geometry;
using OblaLio.Win32;

namespace OblaLio.Annotations
{
  public static class RtfWriter
  {
    #region Rtf

    /// <summary>
    /// Null start and end runs match no run, so every run is written from position 1 to TextLength
    /// + 1, in full. The final brace closes the group the header opens.
    /// </summary>
    public static string GetRtfFromRunList(IList<ITextRun> runs)
    {
      string s = string.Empty;

      // We make two passes over the text:
      // Collecting font/color information.
      // Actually producing RTF output.
      List<string> fonts = new List<string>();
      List<UnsafeNativeMethods.FontFamilies> families = new List<UnsafeNativeMethods.FontFamilies>();
      List<Color> colors = new List<Color>();
      GetTextFontsFamiliesAndColorsForRtf(runs, fonts, families, colors);

      s += Header(fonts, families, colors);
      s += Text(runs, null, 0, null, 0, fonts, families, colors);
      s += "}";

      return s;
    }

    /// <summary>
    /// Yields startRun through endRun inclusive, following only regular runs; if endRun is never
    /// reached, the walk goes on until GetNextRegularTextRun returns null.
    /// </summary>
    static IEnumerable<ITextRun> RegularRunEnumerator(IText text, IRegularTextRun startRun, IRegularTextRun endRun)
    {
      IRegularTextRun run = startRun;
      while (run != null)
      {
        yield return run;
        if (run == endRun)
          yield break;
        run = text.GetNextRegularTextRun(run);
      }
    }

    /// <summary>
    /// Same walk as above, but through GetNextTextRun, so non-regular runs such as line breaks are
    /// yielded too.
    /// </summary>
    static IEnumerable<ITextRun> RunEnumerator(IText text, ITextRun startRun, IRegularTextRun endRun)
    {
      ITextRun run = startRun;
      while (run != null)
      {
        yield return run;
        if (run == endRun)
          yield break;
        run = text.GetNextTextRun(run);
      }
    }

    public static void GetTextFontsFamiliesAndColorsForRtf(IText text, IRegularTextRun startRun, IRegularTextRun endRun, List<string> fonts, List<UnsafeNativeMethods.FontFamilies> families, List<Color> colors)
    {
      GetTextFontsFamiliesAndColorsForRtf(RegularRunEnumerator(text, startRun, endRun), fonts, families, colors);
    }

    public static void GetTextFontsFamiliesAndColorsForRtf(IEnumerable<ITextRun> runs, List<string> fonts, List<UnsafeNativeMethods.FontFamilies> families, List<Color> colors)
    {
      // Reference runs are tested first, so the fonts and colors of their local text enter the
      // tables.
      foreach (ITextRun run in runs)
        if (run is IReferenceTextRun referenceRun)
          GetTextFontsFamiliesAndColorsForRtf(referenceRun.LocalText, fonts, families, colors);
        else if (run is IRegularTextRun regularRun)
        {
          ITextRunProperties properties = regularRun.Properties;
          string fontName = properties.FontName;
          var font = properties.Font;
          Color color = properties.Color;
          // An empty color is stored as the entry 0,1,1,1, which RtfReader skips when reading
          // colors back.
          if (color == Color.Empty)
            color = Color.FromArgb(0, 1, 1, 1);

          // families stays parallel to fonts because both grow only for a new name, so families[i]
          // belongs to fonts[i], which Header relies on; the first family seen for a name wins.
          if (fonts.IndexOf(fontName) == -1)
          {
            fonts.Add(fontName);
            families.Add(properties.Font.Family);
          }
          if (colors.IndexOf(color) == -1)
            colors.Add(color);
        }
    }

    public static void GetTextFontsFamiliesAndColorsForRtf(IText text, List<string> fonts, List<UnsafeNativeMethods.FontFamilies> families, List<Color> colors)
    {
      // Walks to the last regular run; with no regular runs both stay null and the enumerator
      // yields nothing.
      IRegularTextRun firstRun = text.GetNextRegularTextRun(null);
      IRegularTextRun lastRun = firstRun;
      IRegularTextRun nextRun = firstRun;
      while (nextRun != null)
      {
        lastRun = nextRun;
        nextRun = text.GetNextRegularTextRun(nextRun);
      }

      GetTextFontsFamiliesAndColorsForRtf(text, firstRun, lastRun, fonts, families, colors);
    }

    public static string Header(IList<string> fonts, IList<UnsafeNativeMethods.FontFamilies> families, IList<Color> colors)
    {
      // RTF header.
      string s = @"{\rtf1\ansi\ansicpg1252\uc1" + "\r\n";

      // Font table.
      s += @"{\fonttbl" + "\r\n";
      for (int i = 0; i < fonts.Count; i++)
      {
        string fontFamily = @"\fnil";
        UnsafeNativeMethods.FontFamilies family = families[i];
        switch (family)
        {
          case UnsafeNativeMethods.FontFamilies.FF_DONTCARE:
            fontFamily = @"\fnil";
            break;

          case UnsafeNativeMethods.FontFamilies.FF_ROMAN:
            fontFamily = @"\froman";
            break;

          case UnsafeNativeMethods.FontFamilies.FF_SWISS:
            fontFamily = @"\fswiss";
            break;

          case UnsafeNativeMethods.FontFamilies.FF_MODERN:
            fontFamily = @"\fmodern";
            break;

          case UnsafeNativeMethods.FontFamilies.FF_SCRIPT:
            fontFamily = @"\fscript";
            break;

          case UnsafeNativeMethods.FontFamilies.FF_DECORATIVE:
            fontFamily = @"\fdecor";
            break;
        }
        s += @"{\f" + string.Format("{0}", i) + fontFamily + @"\fcharset0\fprq2 " + fonts[i] + ";}\r\n";
      }
      s += @"}";

      // Color table.
      s += @"{\colortbl;" + "\r\n";
      // The semicolon after \colortbl makes an empty entry 0, so colors[i] becomes color number i
      // + 1, matching the +1 in Run.
      for (int i = 0; i < colors.Count; i++)
        s += string.Format(@"\red{0}\green{1}\blue{2};" + "\r\n", colors[i].R, colors[i].G, colors[i].B);
      s += @"}" + "\r\n";

      return s;
    }

    public static string Text(IText text, IRegularTextRun startRun, int startPosInRun, IRegularTextRun endRun, int endPosInRun, List<string> fonts, List<UnsafeNativeMethods.FontFamilies> families, List<Color> colors)
    {
      return Text(RunEnumerator(text, startRun, endRun), startRun, startPosInRun, endRun, endPosInRun, fonts, families, colors);
    }

    public static string Text(IEnumerable<ITextRun> runs, IRegularTextRun startRun, int startPosInRun, 
                              IRegularTextRun endRun, int endPosInRun, List<string> fonts, 
                              List<UnsafeNativeMethods.FontFamilies> families, List<Color> colors)
    {
      string s = string.Empty;
      ITextParagraph lastParagraph = null;
      foreach (var run in runs)
      {
        // A change of Parent closes the previous paragraph with \par and opens the next one; the
        // first paragraph gets no \par.
        if (lastParagraph != run.Parent)
        {
          if (lastParagraph != null)
            s += @"\par";
          lastParagraph = run.Parent;
          s += Paragraph(lastParagraph);
        }
        if (run is IRegularTextRun regularRun)
        {
          if (regularRun is IReferenceTextRun referenceTextRun)
          {
            // Reference runs are written in full from their local text, whatever the start and end
            // positions are.
            s += Text(referenceTextRun.LocalText, fonts, families, colors);
            continue;
          }
          // Positions are 1-based and the end is exclusive: start 2 and end 5 on "abcdef" emit
          // "bcd". Only startRun and endRun are cut; other runs are written whole.
          int runStartPosInRun = regularRun == startRun ? startPosInRun : 1;
          int runEndPosInRun = regularRun == endRun ? endPosInRun : regularRun.TextLength + 1;
          s += Run(regularRun, runStartPosInRun, runEndPosInRun, fonts, colors);
        }
        else
        {
          if (run is ILineBreakTextRun lineBreakRun)
          {
            if (lineBreakRun.Permanent)
            {
              // When a run group has just closed, the \line is moved inside it, so "...x}" becomes
              // "...x\line}". Non-permanent breaks write nothing.
              if (s.EndsWith(@"}"))
              {
                s = s.Substring(0, s.Length - 1);
                s += @"\line}";
              }
              else
                s += @"\line";
            }
          }
        }
      }
      return s;
    }

    public static string Text(IText text, List<string> fonts, List<UnsafeNativeMethods.FontFamilies> families, List<Color> colors)
    {
      IRegularTextRun firstRun = text.GetNextRegularTextRun(null);
      IRegularTextRun lastRun = firstRun;
      IRegularTextRun nextRun = firstRun;
      while (nextRun != null)
      {
        lastRun = nextRun;
        nextRun = text.GetNextRegularTextRun(nextRun);
      }

      // Covers the whole text, from position 1 of the first run through the end of the last; an
      // IText with no regular runs gives an empty string.
      return Text(text, firstRun, 1, lastRun, lastRun == null ? 0 : lastRun.TextLength + 1, fonts, families, colors);
    }

    public static string Paragraph(ITextParagraph paragraph)
    {
      // \pard\plain resets paragraph and character formatting, so each paragraph states its
      // direction anew.
      string s = @"\pard\plain";

      ITextParagraphProperties properties = paragraph.Properties;
      s += properties.RightToLeft ? @"\rtlpar" : @"\ltrpar";

      s += "\r\n";

      return s;
    }

    public static string Run(IRegularTextRun regularRun, int startPosInRun, int endPosInRun, IList<string> fonts, IList<Color> colors)
    {
      string s = "{";

      ITextRunProperties properties = regularRun.Properties;
      int fontSizeInPoints;
      // The integer point size is used when available; otherwise FontSize is converted from
      // meters.
      if (!properties.TryGetFontSizeInIntPoints(out fontSizeInPoints))
        fontSizeInPoints = TextRunProperties.ConvertMetersToIntPoints(properties.FontSize);
      // Rounded percentage: 1.5 gives 150. \charscalex is left out at 100.
      int widthFactor = Convert.ToInt32(properties.WidthFactor * 100);

      s += properties.Bold ? @"\b" : @"\b0";
      s += properties.Italic ? @"\i" : @"\i0";
      s += properties.Underline ? @"\ul" : @"\ul0";
      s += properties.Strikethrough ? @"\strike" : @"\strike0";
      // A color absent from the table, such as Color.Empty, which is stored as 0,1,1,1 instead,
      // gives IndexOf -1 and so \cf0.
      s += string.Format(@"\cf{0}", colors.IndexOf(properties.Color) + 1); // Color index 0 is "automatic" (here).
      s += string.Format(@"\f{0}", fonts.IndexOf(properties.FontName));
      // RTF font sizes are in half-points, so 12 points gives \fs24.
      s += string.Format(@"\fs{0}", 2 * fontSizeInPoints);
      if (widthFactor != 100)
        s += string.Format(@"\charscalex{0}", widthFactor);

      System.Text.StringBuilder sb = new System.Text.StringBuilder(regularRun.Text.Substring(startPosInRun - 1, endPosInRun - startPosInRun));
      // Backslashes must be escaped first, or the backslashes added for braces would be doubled.
      // \tab takes a trailing space to end the control word.
      sb.Replace(@"\", @"\\");
      sb.Replace("{", @"\{");
      sb.Replace("}", @"\}");
      sb.Replace("\t", @"\tab ");

      System.Text.StringBuilder charCode = new System.Text.StringBuilder(5 * sb.Length);
      for (int i = 0; i < sb.Length; i++)
      {
        int codePoint = Convert.ToInt32(sb[i]);
        if (codePoint <= 127)
          charCode.Append(sb[i]);
        else if (codePoint <= 255)
          charCode.AppendFormat(@"\'{0,2:x}", codePoint);
        else
          charCode.AppendFormat(@"\u{0}\'3f", (short)codePoint);
      }

      // The space ends the last control word, so the first character of the text is not read as
      // part of it.
      s += " " + charCode.ToString() + "}";

      return s;
    }

    #endregion
  }
}
