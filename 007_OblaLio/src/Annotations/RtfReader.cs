/*
 * Converts an RTF string into a flat list of text runs by registering three static callbacks on an
 * RTF tokenizer and letting it read the whole string. The callbacks share thread-static state: a
 * buffer of decoded characters, a template run whose Properties are changed by control words, the
 * output list, and a stack of saved properties for nested groups. Buffered text is flushed as a
 * copy of the template run whenever a control word or a group end arrives. Each emitted run
 * therefore carries the formatting in force when its text was read. Some special characters become
 * LineBreakTextRun entries placed between the regular runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OblaLio.Annotations.Rtf;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
  /// <summary>
  /// All parse state lives in [ThreadStatic] fields, so each thread has its own copy while
  /// MakeRunsFromRtf runs, and the callbacks reach that state only through these fields.
  /// </summary>
  public static class RtfReader
  {
    /// <summary>
    /// skip_width is the number of fallback text tokens that follow each Unicode character token;
    /// skip_count is how many of them HandleText still has to drop.
    /// </summary>
    [ThreadStatic] static int skip_width;
    [ThreadStatic] static int skip_count;
    /// <summary>
    /// Null means no text is buffered; every handler creates the builder on demand and sets it back
    /// to null after a flush.
    /// </summary>
    [ThreadStatic] static StringBuilder sb;
    [ThreadStatic] static List<ITextRun> runs;
    /// <summary>
    /// Template run: control words change its Properties, and each flush adds a copy of it to runs
    /// and then empties its Text.
    /// </summary>
    [ThreadStatic] static IRegularTextRun run;
    /// <summary>
    /// Each entry is a snapshot of run.Properties taken at a group start and restored at the
    /// matching group end.
    /// </summary>
    [ThreadStatic] static Stack<TextRunProperties> propertiesStack;

    public static IList<ITextRun> MakeRunsFromRtf(string rtfString)
    {
      // Every field is reset here because thread-static fields keep their values from the previous
      // call on the same thread.
      sb = null;
      run = new RegularTextRun();
      runs = new List<ITextRun>();
      propertiesStack = new Stack<TextRunProperties>();

      RTF rtf = new RTF(rtfString);

      // One fallback token per Unicode character is assumed until a control word sets another
      // width.
      skip_width = 1;
      skip_count = 0;
      rtf.ClassCallback[TokenClass.Text] = HandleText;
      rtf.ClassCallback[TokenClass.Control] = HandleControl;
      rtf.ClassCallback[TokenClass.Group] = HandleGroup;
      rtf.Read();

      // Text still buffered after the last token has no control word or group end to flush it, so
      // the template run itself, not a copy, becomes the final run.
      if (sb != null)
      {
        run.Text = sb.ToString();
        runs.Add(run);
        run = null;
        sb = null;
      }

      var list = runs;

      //Doesn't prevent GC, but it will reduce it for subsequent operations
      sb = null;
      runs = null;
      run = null;
      propertiesStack = null;

      return list;
    }

    /// <summary>
    /// Pending text is flushed first, so the control word that follows can change properties
    /// without affecting text already read; the token is then dispatched on Major and Minor.
    /// </summary>
    static void HandleControl(RTF rtf)
    {
      if (sb is object)
      {
        run.Text = run.Text + sb.ToString();
        runs.Add(new RegularTextRun(run, null));
        run.Text = string.Empty;
        sb = null;
      }
      switch(rtf.Major)
      {
        // Only the Field and FieldResult destinations are entered; every other destination group
        // is skipped whole, so its text never reaches the buffer.
        case Major.Destination:
          switch(rtf.Minor)
          {
            case Minor.Field:
              break;
            case Minor.FieldResult:
              break;
            default:
              rtf.SkipGroup();
              break;
          }
          break;

        case Major.SpecialChar:
          SpecialChar(rtf);
          break;

        case Major.ParAttr:
          if (rtf.Minor == Minor.MacCharSet)
          {
            // Looks up a style by the number in Param and expands it; an unknown number is
            // ignored.
            Style newStyle = Style.GetStyle(rtf.Param);
            if (newStyle is object)
              newStyle.Expand();
          }
          break;

        case Major.CharAttr:
          switch(rtf.Minor)
          {
            case Minor.Info:
              {
                // A known font number sets the font name and switches the top code-page context to
                // that font's charset, so later byte text is decoded in that charset.
                Font font = Font.GetFont(rtf.Param);
                if (font is object)
                {
                  run.Properties.FontName = font.Name;
                  var ctx = rtf.CodePageStack.Peek();
                  ctx.Code = ctx.GetCodePageFromRtfCharSet(font.Charset);
                }
              }
              break;
            case Minor.ITitle:
              // Param is halved with integer division, so both 25 and 24 give 12 points.
              run.Properties.SetFontSizeInPoints(rtf.Param / 2);
              break;
            case Minor.NextFile:
              // Only a Param of exactly -1000000 turns underline on; any other value, including 0
              // or 1, turns it off. The same test drives italic, bold and strikethrough below.
              if (rtf.Param == -1000000)
              {
                run.Properties.Underline = true;
              }
              else
              {
                run.Properties.Underline = false;
              }
              break;
            case Minor.ISubject:
              if (rtf.Param == -1000000)
              {
                run.Properties.Italic = true;
              }
              else
              {
                run.Properties.Italic = false;
              }
              break;
            case Minor.MacCharSet:
              if (rtf.Param == -1000000)
              {
                run.Properties.Bold = true;
              }
              else
              {
                run.Properties.Bold = false;
              }
              break;
            case Minor.AnsiCharSet:
              // Resets every property to those of a newly constructed run.
              run.Properties.MakeSameAs(new RegularTextRun().Properties);
              break;
            case Minor.IVerscomm:
              if (rtf.Param == -1000000)
              {
                run.Properties.Strikethrough = true;
              }
              else
              {
                run.Properties.Strikethrough = false;
              }
              break;
            case Minor.PageNumLevel:
              Color color = Color.GetColor(rtf.Param);
              // Unknown color numbers and the entry 1,1,1, which RtfWriter writes in place of an
              // empty color, leave the run's color unchanged.
              if (color is object && !(color.Red == 1 && color.Green == 1 && color.Blue == 1))// not completely black
                run.Properties.Color = System.Drawing.Color.FromArgb(255, color.Red, color.Green, color.Blue);
              break;
            case Minor.FNContSep:
              run.Properties.Underline = false;
              break;
            case Minor.HeaderFirst:
              CodePage codePageContext_FontNum = rtf.CodePageStack.Peek();
              // The language number in Param picks the code page of the top context.
              codePageContext_FontNum.Code = codePageContext_FontNum.GetCodePageFromRtfLanguage(rtf.Param);
              break;
            case Minor.FooterRight:
              // Param is a percentage: 150 gives a width factor of 1.5, matching the \charscalex
              // value RtfWriter writes.
              run.Properties.WidthFactor = rtf.Param / 100.0;
              break;
            default:
              break;
          }
          break;

        case Major.Unicode:
          switch(rtf.Minor)
          {
            case Minor.AnsiCharSet:
              skip_width = rtf.Param;   
              break;
            case Minor.MacCharSet:
              if (sb is null)
                sb = new StringBuilder();
              {
                // Param is cast to ushort, so a negative value wraps and -1 becomes char 65535.
                // With skip_width 1, HandleText then drops the one text token that follows.
                char c = Convert.ToChar((ushort)rtf.Param);
                sb.Append(c);
              }
              skip_count += skip_width;
              break;
            case Minor.PcCharSet:
              break;
            case Minor.PcaCharSet:
              break;
            case Minor.FileTbl:
              // Sets the top code page directly from Param, with no charset or language lookup.
              rtf.CodePageStack.Peek().Code = rtf.Param;
              break;
          }
          break;
      }
    }

    /// <summary>
    /// Some special characters append one fixed character to the buffer. Others flush the buffer
    /// and add line-break runs, each followed by an empty copy of the template run, so the current
    /// formatting continues after the break.
    /// </summary>
    static void SpecialChar(RTF rtf)
    {
      switch(rtf.Minor)
      {
        case Minor.Header:
        case Minor.HeaderLeft:
          {
            if (sb is object)
            {
              run.Text = run.Text + sb.ToString();
              runs.Add(new RegularTextRun(run, null));
              run.Text = string.Empty;
              sb = null;
            }
            run.Text = string.Empty;
            runs.Add(new LineBreakTextRun(null, true));
            runs.Add(new RegularTextRun(run, null));
            // Header passes this test and gets a second break pair; HeaderLeft fails it and gets
            // only one.
            if (rtf.Minor != Minor.ENContNotice && rtf.Minor != Minor.HeaderLeft)
            {
              // Add an extra line break--we only want the one, really, but that would cause these
              // to replicate.
              runs.Add(new LineBreakTextRun(null, true));
              runs.Add(new RegularTextRun(run, null));
            }
            break;
          }

        // This case and the other single-character cases create the buffer if needed and append
        // one character; later text tokens join the same buffer and the same run.
        case Minor.Pict:
          if (sb is null)
            sb = new StringBuilder();
          sb.Append('\'');
          break;

        case Minor.Object:
          if (sb is null)
            sb = new StringBuilder();
          sb.Append('“');
          break;

        case Minor.ObjClass:
          if (sb is null)
            sb = new StringBuilder();
          sb.Append('”');
          break;

        case Minor.ObjSection:
          if (sb is null)
            sb = new StringBuilder();
          sb.Append('-');
          break;

        case Minor.ObjData:
          if (sb is null)
            sb = new StringBuilder();
          sb.Append(' ');
          break;

        case Minor.ENContSep:
          if (sb is null)
            sb = new StringBuilder();
          sb.Append(' ');
          break;

        case Minor.ENContNotice:
          {
            if (sb is object)
            {
              run.Text = run.Text + sb.ToString();
              runs.Add(new RegularTextRun(run, null));
              run.Text = string.Empty;
              sb = null;
            }
            run.Text = string.Empty;
            runs.Add(new LineBreakTextRun(null, true));
            runs.Add(new RegularTextRun(run, null));
            // In this case Minor is always ENContNotice, so the test is false and only one break
            // pair is added.
            if (rtf.Minor != Minor.ENContNotice && rtf.Minor != Minor.HeaderLeft)
            {
              // Add an extra line break--we only want the one, really, but that would cause these
              // to replicate.
              runs.Add(new LineBreakTextRun(null, true));
              runs.Add(new RegularTextRun(run, null));
            }
            break;
          }

        case Minor.BookmarkStart:
          if (sb is null)
            sb = new StringBuilder();
          sb.Append('•');
          break;

        case Minor.BookmarkEnd:
          if (sb is null)
            sb = new StringBuilder();
          sb.Append("`");
          break;

        case Minor.ParNumText:
          if (sb is null)
            sb = new StringBuilder();
          sb.Append('—'); // Long dash
          break;

        case Minor.FooterFirst:
          if (sb is null)
            sb = new StringBuilder();
          sb.Append('\t');
          break;

        case Minor.ParNumbering:
          if (sb is null)
            sb = new StringBuilder();
          sb.Append('–'); // Medium dash
          break;

        case Minor.ParNumLevelStyle:
          {
            if (sb is object)
            {
              run.Text = run.Text + sb.ToString();
              runs.Add(new RegularTextRun(run, null));
              run.Text = string.Empty;
              sb = null;
            }
            run.Text = string.Empty;
            runs.Add(new LineBreakTextRun(null, true));
            runs.Add(new RegularTextRun(run, null));
            // Here Minor is ParNumLevelStyle, so the test holds and two break pairs are added; the
            // PageNumLevel case below behaves the same way.
            if (rtf.Minor != Minor.ENContNotice && rtf.Minor != Minor.HeaderLeft)
            {
              // Add an extra line break--we only want the one, really, but that would cause these
              // to replicate.
              runs.Add(new LineBreakTextRun(null, true));
              runs.Add(new RegularTextRun(run, null));
            }
            break;
          }

        case Minor.PageNumLevel:
          {
            if (sb is object)
            {
              run.Text = run.Text + sb.ToString();
              runs.Add(new RegularTextRun(run, null));
              run.Text = string.Empty;
              sb = null;
            }
            run.Text = string.Empty;
            runs.Add(new LineBreakTextRun(null, true));
            runs.Add(new RegularTextRun(run, null));
            if (rtf.Minor != Minor.ENContNotice && rtf.Minor != Minor.HeaderLeft)
            {
              // Add an extra line break--we only want the one, really, but that would cause these
              // to replicate.
              runs.Add(new LineBreakTextRun(null, true));
              runs.Add(new RegularTextRun(run, null));
            }
            break;
          }
        
        default:
          break;
      }
    }

    /// <summary>
    /// Decodes one text token into the buffer, but first uses up any fallback tokens still owed
    /// from a Unicode character token.
    /// </summary>
    static void HandleText(RTF rtf)
    {
      if (skip_count > 0)
      {
        skip_count--;
        return;
      }
      if (sb is null)
        sb = new StringBuilder();

      // A nonzero Minor is the byte to decode through the current code page; the cast to byte
      // keeps only its low 8 bits.
      if (rtf.Minor != 0)
      {
        string s = new string(rtf.CodePage.Encoding.GetChars(new byte[] { (byte)rtf.Minor }));
        sb.Append(string.Format(@"{0}", s));
        return;
      }
      // Major values from 32 to 127 are appended as characters; any other value is decoded through
      // the code page, like Minor above.
      if ((int)rtf.Major > 31 && (int)rtf.Major < 128)
      {
        sb.Append(string.Format(@"{0}", (char)rtf.Major));
        return;
      }
      string s2 = new string(rtf.CodePage.Encoding.GetChars(new byte[] { (byte)rtf.Major }));
      sb.Append(string.Format(@"{0}", s2));
    }

    /// <summary>
    /// The flush at a group end must come before the restore, or the group's text would take the
    /// outer formatting.
    /// </summary>
    static void HandleGroup(RTF rtf)
    {
      switch (rtf.Major)
      {
        case Major.BeginGroup:
          propertiesStack.Push(new TextRunProperties(run.Properties, null));
          break;

        case Major.EndGroup:
          if (sb is object)
          {
            run.Text = run.Text + sb.ToString();
            runs.Add(new RegularTextRun(run, null));
            run.Text = string.Empty;
            sb = null;
          }
          // A group end with nothing on the stack leaves the properties as they are.
          if (propertiesStack.Count > 0)
          {
            run.Properties.MakeSameAs(propertiesStack.Pop());
          }
          break;
      }
    }
  }
}
