/*
 * Stores a paragraph as an ordered list of text runs (regular, reference and line-break runs) plus
 * paragraph properties, and lays those runs out into positioned lines. UpdateLayout is the entry
 * point. It resets the scale, tidies the run list, removes temporary breaks and merges runs, then
 * picks a layout strategy from the parent text's TextToFit mode. The width-fitting pass wraps text
 * by inserting non-permanent line-break runs and splitting runs, restarting until no line
 * overflows; the isotropic mode wraps that pass in a search over Scale. Lines are cached in a
 * non-serialized field that the Lines getter fills on first access. The remaining methods edit the
 * run list, and serialization writes only runs and properties through a proxy type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using OblaLio.Geometry;
using OblaLio;
using OblaLio.Serialization;

namespace OblaLio.Annotations
{
    [Serializable]
    public class TextParagraph : TextBase, ISerializable, ITextParagraph, IRowTextBaseChild, IDebugPrint, IDebugToString
    {
       /// <summary>
       /// Ordered runs of the paragraph; the constructors, FixSomeInconsistencies and RemoveAllRuns
       /// each leave at least one run in it, and callers only see it through the read-only Runs
       /// wrapper.
       /// </summary>
       private List<ITextRun> runs;
       /// <summary>
       /// Paragraph-level settings (margins, space before and after, default text properties) read
       /// by every layout pass.
       /// </summary>
       private TextParagraphProperties properties;
       /// <summary>
       /// Layout result, rebuilt by MakeParagraphLines and not serialized; it stays null after
       /// construction or deserialization until layout runs, which the Lines getter triggers.
       /// </summary>
       [NonSerialized]
       private List<IParagraphLine> lines;
       /// <summary>
       /// Not serialized; field initializers run in every constructor here, including the proxy
       /// one, so a deserialized paragraph starts at 1.0.
       /// </summary>
       [NonSerialized]
       private double scale = 1.0;

       #region Construction
       /// <summary>
       /// Creates default paragraph properties and one empty regular run formatted like them; lines
       /// stay null until the first layout.
       /// </summary>
       public TextParagraph(IText parent) : base(parent)
       {
          runs = new List<ITextRun>();
          properties = new TextParagraphProperties(this);
          // a text paragraph always needs at least one text run
          RegularTextRun firstChar = new RegularTextRun(this);
          firstChar.Properties.MakeSameAs(properties.TextProperties);
          runs.Add(firstChar);
       }

       /// <summary>
       /// Same as the parent-only constructor, but the paragraph properties are copied from the
       /// given ones before the first run is formatted from them.
       /// </summary>
       public TextParagraph(ITextParagraphProperties properties, IText parent) : base(parent)
       {
          runs = new List<ITextRun>();
          this.properties = new TextParagraphProperties(properties, this);
          // a text paragraph always needs at least one text run
          RegularTextRun firstChar = new RegularTextRun(this);
          firstChar.Properties.MakeSameAs(this.properties.TextProperties);
          runs.Add(firstChar);
       }

       /// <summary>
       /// Deep copy; the base call casts other to TextParagraph, so any other ITextParagraph
       /// implementation throws here. Line breaks are tested first and reference runs before
       /// regular ones, because a reference run is also handled as a regular run elsewhere and
       /// would otherwise be copied as plain text. A run that matches none of the three types is
       /// not copied. Reading other.Lines can trigger a layout of other if its lines are still
       /// null.
       /// </summary>
       public TextParagraph(ITextParagraph other, IText parent) : base((TextParagraph)other, parent)
       {
          scale = other.Scale;

          runs = new List<ITextRun>();
          foreach (ITextRun otherRun in other.Runs)
          {
             if (otherRun is ILineBreakTextRun)
             {
                ILineBreakTextRun otherLineBreakRun = otherRun as ILineBreakTextRun;
                runs.Add(new LineBreakTextRun(otherLineBreakRun, this));
             }
             else if (otherRun is IReferenceTextRun)
             {
                IReferenceTextRun otherReferenceRun = otherRun as IReferenceTextRun;
                runs.Add(new ReferenceTextRun(otherReferenceRun, this));
             }
             else if (otherRun is IRegularTextRun)
             {
                IRegularTextRun otherRegularRun = otherRun as IRegularTextRun;
                runs.Add(new RegularTextRun(otherRegularRun, this));
             }
          }
          properties = new TextParagraphProperties(other.Properties, this);

          lines = new List<IParagraphLine>();
          foreach (IParagraphLine otherLine in other.Lines)
          {
             lines.Add(new ParagraphLine(otherLine));
          }
       }

       /// <summary>
       /// Copy that can move existing reference runs into the new paragraph instead of cloning
       /// them. For each reference run in other that has a non-empty tag, the first run in
       /// taggedReferenceTextRuns with the same tag is taken over, but only if
       /// alwaysKeepReferenceTextRuns is set or other's reference is broken. Every other case gets
       /// a fresh ReferenceTextRun copy. The caller's list is changed: each reused run is removed
       /// from it. The list must be non-null whenever other contains a tagged reference run.
       /// </summary>
       public TextParagraph(ITextParagraph other, List<IReferenceTextRun> taggedReferenceTextRuns, bool alwaysKeepReferenceTextRuns, IText parent) : base((TextParagraph)other, parent)
       {
          scale = other.Scale;

          runs = new List<ITextRun>();

          foreach (ITextRun otherRun in other.Runs)
          {
             if (otherRun is ILineBreakTextRun)
             {
                ILineBreakTextRun otherLineBreakRun = otherRun as ILineBreakTextRun;
                runs.Add(new LineBreakTextRun(otherLineBreakRun, this));
             }
             else if (otherRun is IReferenceTextRun)
             {
                IReferenceTextRun otherReferenceRun = otherRun as IReferenceTextRun;
                string tag = otherReferenceRun.TextReference.Tag;
                IReferenceTextRun taggedReferenceTextRun = null;
                if (!string.IsNullOrEmpty(tag))
                {
                   foreach (IReferenceTextRun refTextRun in taggedReferenceTextRuns)
                   {
                      if (tag == refTextRun.TextReference.Tag)
                      {
                         // Example: tag "A" matches, alwaysKeep is false and the reference is
                         // intact, so the search stops with taggedReferenceTextRun still null and
                         // a plain copy is made below.
                         if (!alwaysKeepReferenceTextRuns && !otherReferenceRun.TextReference.Broken)
                         {
                            // this tagged RefTextRun won't be kept in the copy
                            break;
                         }
                         else
                         {
                            taggedReferenceTextRun = refTextRun;
                            break;
                         }
                     }
                   }
                }
                if (taggedReferenceTextRun == null)
                {
                   runs.Add(new ReferenceTextRun(otherReferenceRun, this));
                }
                else
                {
                   // Removing the run from the list means a later reference run with the same tag
                   // cannot reuse the same object.
                   taggedReferenceTextRuns.Remove(taggedReferenceTextRun);
                   taggedReferenceTextRun.Parent = this;
                   runs.Add(taggedReferenceTextRun);
                   ((IRegularTextRun)taggedReferenceTextRun).Properties.MakeSameAs(((IRegularTextRun)otherReferenceRun).Properties);
                   IFontProperties otherLocalTextProperties = otherReferenceRun.LocalTextProperties;
                   if (otherLocalTextProperties != null)
                   {
                      // Local font properties are copied into a new object, so the reused run does
                      // not share them with other's run.
                      FontProperties localTextProperties = new FontProperties((FontProperties)otherLocalTextProperties);
                      taggedReferenceTextRun.LocalTextProperties = localTextProperties;
                   }
                }
            }
             else if (otherRun is IRegularTextRun)
             {
                IRegularTextRun otherRegularRun = otherRun as IRegularTextRun;
                runs.Add(new RegularTextRun(otherRegularRun, this));
             }
          }

          properties = new TextParagraphProperties(other.Properties, this);

          lines = new List<IParagraphLine>();
          foreach (IParagraphLine otherLine in other.Lines)
          {
             lines.Add(new ParagraphLine(otherLine));
          }
       }
#endregion

       /// <summary>
       /// Exposes this instance typed as the paragraph interface.
       /// </summary>
       ITextParagraph ITextParagraph
       {
          get
          {
             return this;
          }
       }

        /// <summary>
        /// Recomputes run positions, lines, Width and Height from the current runs and the parent's
        /// TextToFit mode. Returns false only when the width-fitting pass in the Width mode gives
        /// up; every other path returns true. Parent must be set, since every branch reads it.
        /// </summary>
        public bool UpdateLayout()
        {
           // Scaling from an earlier layout is discarded, and the isotropic search below starts
           // from this 1.0.
           Scale = 1.0;
           FixSomeInconsistencies();
           // The order matters: the run list is first made non-empty and tidy, then soft breaks
           // from the last wrap are removed, so merging can rejoin halves that a break used to
           // separate.
           RemoveAllTemporaryLineBreaks();
           MergeAdjacentRuns();

           // No fitting: no wrapping, and the paragraph is as wide as its widest line plus
           // margins.
           if (Parent.TextToFit == BBoxLimits.None)
           {
              double width;
              double height;
              UpdateLayoutWithTextToFitNone(out width, out height);
              base.Width = width;
              base.Height = height;
           }
           else if (Parent.TextToFit == BBoxLimits.Width)
           {
              double maxWidth;
              double overallHeight;
              double allTabsWidthInAllLines;
              // A false result means a run could not be placed; the pass may already have widened
              // Parent.Width for the caller's next attempt.
              if (!UpdateLayoutWithTextToFitWidth(out maxWidth, out overallHeight, out allTabsWidthInAllLines))
              {
                 return false;
              }
              // The pass set Width to the widest line that fits; maxWidth is larger only if some
              // line still overflows, and then Width grows to it.
              if (maxWidth > Width)
              {
                 base.Width = maxWidth;
              }
              // A positive total means setting run origins changed some run widths, so lines are
              // rebuilt to match.
              if (allTabsWidthInAllLines > 0)
              {
                 MakeParagraphLines();
              }
              // The pass counted SpaceBefore only, so SpaceAfter is added here.
              base.Height = overallHeight + properties.SpaceAfter;
           }
           else if (Parent.TextToFit == BBoxLimits.WidthAndHeightAnisotropic)
           {
              // The width is fixed to the parent's inner width, with Accuracy.LengthAccuracy used
              // when that width is not positive.
              base.Width = Parent.WidthWithoutMargins;
              if (this.Width <= 0.0)
              {
                 base.Width = Accuracy.LengthAccuracy;
              }

              double withZeroScaleHeight;
              double overallHeight;

              // At most two passes. The first measures the unwrapped width, which arrives in the
              // first out value. Example: width 50 and unwrapped width 200 give Scale 0.25; the
              // runs are tidied again, re-laid out at that scale, and the second pass positions
              // them before the loop ends.
              for (int counter = 0; counter < 2; counter++)
              {
                 UpdateLayoutWithTextToFitNone(out withZeroScaleHeight, out overallHeight);
                 if (counter == 0 && this.Width > 0.0 && this.Width < withZeroScaleHeight)
                 {
                    Scale = this.Width / withZeroScaleHeight;
                    FixSomeInconsistencies();
                    RemoveAllTemporaryLineBreaks();
                    MergeAdjacentRuns();
                    foreach (ITextRun textRun in this.Runs)
                    {
                       IReferenceTextRun refTextRun = textRun as IReferenceTextRun;
                       if (refTextRun != null)
                       {
                          refTextRun.Scale = Scale;
                       }
                       textRun.UpdateLayout();
                    }

                    // Height takes the value measured in the first pass, before scaling.
                    base.Height = overallHeight;
                 }
                 else
                 {
                    break;
                 }
              }
           }
           else if (Parent.TextToFit == BBoxLimits.WidthAndHeightIsotropic)
           {
              // Searches for a Scale at which the text, wrapped to the parent's inner width, also
              // fits its inner height; negative limits are clamped to zero.
              double widthLimit = Parent.WidthWithoutMargins;
              double heightLimit = Parent.HeightWithoutMargins;

              if (widthLimit < 0.0)
              {
                 widthLimit = 0.0;
              }

              if (heightLimit < 0.0)
              {
                 heightLimit = 0.0;
              }

              base.Width = widthLimit;
              base.Height = heightLimit;

              double maxWidth = 0.0;
              double overallHeight = 0.0;
              double allTabsWidthInAllLines = 0.0;

              // Search state: lastScaleBuggy is the scale last tried, lastScaleTooSmall is the
              // scale last produced by a height shrink (-1 for none), and lastMaxWidth is the
              // width reported by the previous failed wrap.
              double lastScaleBuggy = this.Scale;
              double lastScaleTooSmall = -1.0;
              double lastMaxWidth = -1.0;

              // hitMin records that a wrap failed and the scale was cut; hitMax ends the search
              // after one more successful layout at the chosen scale.
              bool hitMin = false;
              bool hitMax = false;

              int count = 0;
              while (true)
              {
                 count++;
                 FixSomeInconsistencies();
                 RemoveAllTemporaryLineBreaks();
                 MergeAdjacentRuns();

                 // Passing true makes the wrap pass return false, rather than widen the parent,
                 // when a run that starts a line is still too wide.
                 if (UpdateLayoutWithTextToFitWidth(out maxWidth, out overallHeight, out allTabsWidthInAllLines, true))
                 {
                    if (hitMax)
                    {
                       break;
                    }

                    // Too tall: shrink in proportion. Example: Scale 1.0, height 120 and limit 100
                    // give Scale 0.833.
                    if (overallHeight >= heightLimit)
                    {
                       hitMin = false;

                       if (lastScaleTooSmall < 0.0 || lastScaleTooSmall <= lastScaleBuggy)
                       {
                          this.Scale *= heightLimit / overallHeight;
                          lastScaleBuggy = this.Scale;

                          // If the new shrink is not above the last recorded one, the recorded
                          // scale is restored and the next successful pass ends the search.
                          if (lastScaleTooSmall < 0.0 || lastScaleTooSmall < lastScaleBuggy)
                          {
                             lastScaleTooSmall = lastScaleBuggy;
                          }
                          else
                          {
                             this.Scale = lastScaleTooSmall;
                             hitMax = true;
                          }
                          continue;
                       }
                       else
                       {
                          continue;
                       }
                    }

                    // The text fits at full scale, so Scale is clamped to 1.0 and one more pass
                    // ends the search.
                    if (this.Scale >= 1.0)
                    {
                       this.Scale = 1.0;
                       hitMax = true;
                    }
                    else
                    {
                       // The text fits after an earlier failed wrap forced a shrink; growing again
                       // could bring that failure back, so the search stops on the next pass.
                       if (hitMin)
                       {
                          hitMax = true;
                       }
                       else
                       {
                          // Grow by 10 percent, capped at 1.0; the search stops when the cap
                          // leaves the scale unchanged.
                          double newScale = this.Scale * 1.1;
                          if (newScale > 1.0)
                          {
                             newScale = 1.0;
                          }
                          if (Accuracy.EqualDoubles(newScale, this.Scale))
                          {
                             break;
                          }

                          lastScaleBuggy = this.Scale;
                          this.Scale = newScale;
                       }
                    }
                 }
                 else
                 {
                    // A failed wrap that reports the same width as the previous failure means
                    // shrinking made no difference, so the search stops. At that point
                    // overallHeight and the tab total hold the failed pass's zeros.
                    if (Accuracy.EqualDoubles(lastMaxWidth, maxWidth))
                    {
                       break;
                    }

                    lastMaxWidth = maxWidth;
                    hitMin = true;

                    // Shrink by 10 percent and clear the height-shrink record, so later height
                    // checks start again from this scale.
                    this.Scale *= .9;
                    lastScaleBuggy = this.Scale;
                    lastScaleTooSmall = -1.0;

                    hitMax = false;
                 }
              }

              // Same finishing steps as the Width mode.
              if (maxWidth > Width)
              {
                 base.Width = maxWidth;
              }
              if (allTabsWidthInAllLines > 0.0)
              {
                 MakeParagraphLines();
              }
              base.Height = overallHeight + properties.SpaceAfter;
           }

           // Horizontal justification is applied only to text that is not circular, or that is
           // circular but flat.
           if (Parent.Properties.CircularTextProperties.Type == CircularTextType.None || Parent.Properties.CircularTextProperties.Flat)
           {
              ParagraphLine.AdjustHorizontalJustification(this);
           }
           return true;
        }

       /// <summary>
       /// Lays out without wrapping. Runs are not re-laid out here; only lines are built and run
       /// origins set. Each run starts where the previous run's origin plus width ended, so
       /// horizontal offsets add up along the line. The baseline is the line's origin Y plus its
       /// descent, and each run is lowered by its own descent.
       /// </summary>
       private void UpdateLayoutWithTextToFitNone(out double widthOut, out double heightOut)
       {
          MakeParagraphLines();

          // Width starts with both margins, and height with the space before and after, before any
          // line is added.
          double width = properties.LeftMargin + properties.RightMargin;
          double height = properties.SpaceBefore + properties.SpaceAfter;

          double overallTabsWidthInParagraph = 0.0;

          foreach (ParagraphLine line in lines)
          {
             double x = properties.LeftMargin;
             double y = line.Origin.Y + line.Descent;
             double tabsWidthInLine = 0.0;

             for (int i = line.FirstRunInLine; i <= line.LastRunInLine; i++)
             {
                // The cast throws if any run in a line's range is not a RegularTextRun.
                RegularTextRun regularRun = (RegularTextRun)(runs[i] as IRegularTextRun);
                double width0 = regularRun.Width;
                regularRun.Origin = new Point3D(x + regularRun.HorizontalOffsetInMeters, y + regularRun.VerticalOffsetInMeters - regularRun.Descent, 0.0);
                x = regularRun.Origin.X + regularRun.Width;
                // Width is read before and after the origin is set; any growth counts as tab
                // width.
                tabsWidthInLine += (regularRun.Width - width0);
                // The running line total is added on every run, so this is a cumulative sum:
                // growths of 3 then 2 add 3 and then 5. Only whether it is positive is used.
                overallTabsWidthInParagraph += tabsWidthInLine;
             }

             height += line.Gap + line.Height;

             if (properties.LeftMargin + line.Width + tabsWidthInLine + properties.RightMargin > width)
             {
                width = properties.LeftMargin + line.Width + tabsWidthInLine + properties.RightMargin;
             }
          }

          // Lines are rebuilt when any run grew, so their metrics include the new widths.
          if (overallTabsWidthInParagraph > 0.0)
          {
             MakeParagraphLines();
          }

          widthOut = width;
          heightOut = height;
       }

       /// <summary>
       /// Characters treated as word separators when searching for wrap points.
       /// </summary>
       private static char[] spaces = new char[] { ' ', '\t' };

       /// <summary>
       /// Wraps the runs to Parent.WidthWithoutMargins. Each round re-lays out every run, builds
       /// lines and walks them. The first run that pushes a line past the limit gets a temporary
       /// line break, possibly after splitting it, and the round restarts from the changed run
       /// list. The loop ends when a full walk changes nothing. It returns false when a run that
       /// begins a line cannot fit: in isotropic mode it reports the width reached; otherwise it
       /// widens Parent.Width first.
       /// </summary>
       private bool UpdateLayoutWithTextToFitWidth(out double widthOut, out double heightOut, out double allTabsWidthInAllLinesOut, bool isotropic = false)
        {
            // Outputs are zeroed first, so early false returns leave zeros, apart from widthOut in
            // the isotropic case.
            widthOut = heightOut = allTabsWidthInAllLinesOut = 0.0;

            // Width restarts at zero so it only records lines that fit in this layout.
            base.Width = 0.0;
            double overallHeight = 0.0;
            double maxWidth = 0.0;

            bool finished = false;

            double allTabsWidthInAllLines = 0.0;

            while (!finished)
            {
                finished = true;

                maxWidth = 0.0;
                foreach (ITextRun run in runs)
                {
                   IReferenceTextRun refTextRun = run as IReferenceTextRun;
                   if (refTextRun != null)
                   {
                      // The paragraph's Scale is pushed to each reference run before it is re-laid
                      // out.
                      refTextRun.Scale = Scale;
                   }
                   run.UpdateLayout();
                }
                MakeParagraphLines();

                overallHeight = properties.SpaceBefore;
                allTabsWidthInAllLines = 0.0;

                foreach (ParagraphLine line in lines)
                {
                    overallHeight += line.Gap + line.Height;
                    // Line width comes from the line itself; tab growth found while walking its
                    // runs is added on top.
                    double width = properties.LeftMargin + line.Width + properties.RightMargin;
                    double tabsWidthInLine = 0.0;

                    double x = properties.LeftMargin;
                    double y = line.Origin.Y + line.Descent;

                    // The finished test stops the walk as soon as the run list has been changed.
                    for (int i = line.FirstRunInLine; finished && i <= line.LastRunInLine; i++)
                    {
                        RegularTextRun regularRun = (RegularTextRun)(runs[i] as IRegularTextRun);
                        double runWidth = regularRun.Width;
                        double runWidth0 = runWidth;
                        regularRun.Origin = new Point3D(x + regularRun.HorizontalOffsetInMeters, y + regularRun.VerticalOffsetInMeters - regularRun.Descent, 0.0);
                        runWidth = regularRun.Width;
                        x += runWidth;
                        tabsWidthInLine += (runWidth - runWidth0);
                        allTabsWidthInAllLines += tabsWidthInLine;

                        // maxWidth records the widest line reached, overflowing ones included; it
                        // becomes widthOut.
                        if (width + tabsWidthInLine > maxWidth)
                        {
                            maxWidth = width + tabsWidthInLine;
                        }

                        // The whole line is compared with the limit, but action is taken only at a
                        // run whose end x is past the limit. An earlier run on an overflowing line
                        // is left alone, and a later run causes the break.
                        if (width + tabsWidthInLine <= Parent.WidthWithoutMargins)
                        {
                            if (width + tabsWidthInLine > Width)
                            {
                                base.Width = width + tabsWidthInLine;
                            }
                        }
                        else
                        {
                            if (finished && x > Parent.WidthWithoutMargins)
                            {
                                string runText = regularRun.Text;
                                double[] glyphsWidth = regularRun.GlyphsWidth;
                                double[] originsX = regularRun.OriginsX;

                                // Trailing spaces are trimmed so that they are not taken as wrap
                                // points.
                                string runTextWithoutTrailingSpaces = runText.TrimEnd();

                                int index = -1;
                                // Step one applies only to runs after the first run of a line and
                                // having non-blank text: it decides whether the whole run should
                                // move to the next line.
                                if (i > line.FirstRunInLine && runTextWithoutTrailingSpaces.Length > 0)
                                {
                                   // first check if the current run beginning already overflows
                                   index = runTextWithoutTrailingSpaces.IndexOfAny(spaces);
                                   // With no separator in the run, the run moves as a whole, via a
                                   // break after the previous run. A separator at index 0 skips
                                   // this step. Otherwise, if even the first word (ending before
                                   // the first separator) overflows, the run moves as a whole too.
                                   if (index < 0)
                                   {
                                      InsertLineBreakTextRunAfter(runs[i - 1], false);
                                      finished = false;
                                      break;
                                   }
                                   else if (index > 0)
                                   {
                                      // inside the current run after some spaces
                                      // allow in the current run a run space up to the first non white space character
                                      index--;
                                      Point3D origin = regularRun.Origin;
                                      if (origin.X + originsX[index] + glyphsWidth[index] + properties.RightMargin > Parent.WidthWithoutMargins)
                                      {
                                         // after a line break, with less text on the next line
                                         InsertLineBreakTextRunAfter(runs[i - 1], false);
                                         finished = false;
                                         break;
                                      }
                                   }
                                }

                                // Step two: try wrap points from the last word backwards. Because
                                // separators are trimmed from the end, a separator found here lies
                                // before the last character.
                                index = runTextWithoutTrailingSpaces.LastIndexOfAny(spaces);
                                if (index > -1 && index < runText.Length - 1)
                                {
                                   // index now points at the first character of the last word.
                                   index++;

                                   while (index > 0)
                                   {
                                      Point3D origin = regularRun.Origin;
                                      // If the text before index, ending at glyph index-1, fits
                                      // with the right margin, the run is split there. Example:
                                      // "one two three" splits at 8 into "one two " and "three",
                                      // with a temporary break between them.
                                      if (origin.X + originsX[index - 1] + glyphsWidth[index - 1] + properties.RightMargin <= Parent.WidthWithoutMargins)
                                      {
                                         string firstHalfRunText = runText.Substring(0, index);
                                         string secondHalfRunText = runText.Substring(index);

                                         regularRun.SuppressUpdate = true;
                                         regularRun.Text = firstHalfRunText;
                                         ITextRun newLineBreakRun = InsertLineBreakTextRunAfter(regularRun, false);
                                         InsertRegularTextRunAfter(newLineBreakRun, regularRun.Properties, secondHalfRunText);
                                         finished = false;
                                         break;
                                      }
                                      else
                                      {
                                         // Moves index back to the start of the previous word.
                                         // Example in "one two three": from 8 it goes to 7, then
                                         // skips the spaces to 6 and the letters to 3, and then
                                         // becomes 4, the start of "two". From 4 the next step
                                         // ends at 0, which ends the loop, so the first word is
                                         // never a split point here.
                                         index--;
                                         while (index > 0 && (runText[index] == ' ' || runText[index] == '\t'))
                                         {
                                            index--;
                                         }
                                         while (index > 0 && !(runText[index] == ' ' || runText[index] == '\t'))
                                         {
                                            index--;
                                         }

                                         if (index > 0)
                                         {
                                            index = index + 1;
                                         }
                                      }
                                   }
                                }

                                // Step three: no word boundary worked, so the run is placed or
                                // split by glyph.
                                if (finished)
                                {
                                   // In isotropic mode, a run that starts the paragraph or follows
                                   // a break cannot move down, so the pass fails with the width
                                   // reached. Any other run moves to the next line.
                                   if (isotropic)
                                   {
                                      if (i == 0 || runs[i - 1] is ILineBreakTextRun)
                                      {
                                         widthOut = maxWidth;
                                         return false;
                                      }

                                      InsertLineBreakTextRunAfter(runs[i - 1], false);
                                      finished = false;
                                      break;
                                   }
                                   
                                   // The flag from LegacyBehavior decides whether every glyph is
                                   // tested. Without it, a reference run tests only its first
                                   // glyph, so its text is not split in the middle.
                                   bool trySplit = OblaLio.LegacyBehavior.IsLegacy(1.269);
                                   int limit;
                                   if (regularRun is IReferenceTextRun)
                                   {
                                      limit = 1;
                                   }
                                   else
                                   {
                                      limit = runText.Length;
                                   }
                                   
                                   if ( trySplit )
                                   {
                                       limit = runText.Length;                                   
                                   }
                                    
                                   // Finds the first glyph whose end, plus the right margin,
                                   // passes the limit. If none does, nothing changes and the walk
                                   // goes on to the next run.
                                   for (int glyphIndex = 0; glyphIndex < limit; glyphIndex++)
                                   {
                                      Point3D origin = regularRun.Origin;
                                      if (origin.X + originsX[glyphIndex] + glyphsWidth[glyphIndex] + properties.RightMargin> Parent.WidthWithoutMargins)
                                      {
                                         // The very first glyph overflows. A run that cannot move
                                         // down (or any run, when the flag is set) widens the
                                         // parent instead; any other run moves to the next line.
                                         if (glyphIndex == 0)
                                         {
                                            // for protecting agains infinite loops we split it here,
                                            //  since LineBreakRuns do not work with SplitRunAt  (complexity O(textLength))
                                            if ( trySplit || i == 0 || runs[i - 1] is ILineBreakTextRun)
                                            {
                                                origin = regularRun.Origin; 
                                                // The required width is increased by one percent,
                                                // and the parent's margins and any flag-note margins
                                                // are added, before Parent.Width is set for the
                                                // caller's retry.
                                                double w = origin.X + originsX[glyphIndex] + glyphsWidth[glyphIndex] + properties.RightMargin;
                                                w += w / 100.0; //fix a border case in where adding the line break causes the entire word to be wrapped
                                                double flagWidthOffset = Parent.Properties.Flagnote != null ? Parent.Properties.Flagnote.LeftMargin + Parent.Properties.Flagnote.RightMargin : 0;
                                                // the line is too narrow. Expand for next iteration
                                                Parent.Width = w + Parent.Properties.LeftMargin + Parent.Properties.RightMargin + flagWidthOffset;
                                                return false;
                                            }
                                            else
                                            {
                                                InsertLineBreakTextRunAfter(runs[i - 1], false);
                                                finished = false;
                                                break;
                                            }
                                         }
                                         // Character-level split. Example: "abcdefgh" with glyph 5
                                         // overflowing becomes "abcde", a temporary break, and
                                         // "fgh".
                                         string run0Text = runText.Substring(0, glyphIndex);
                                         string run1Text = runText.Substring(glyphIndex);

                                         regularRun.Text = run0Text;
                                         ITextRun newRegularRun = InsertLineBreakTextRunAfter(regularRun, false);
                                         InsertRegularTextRunAfter(newRegularRun, regularRun.Properties, run1Text);
                                         finished = false;
                                         break;
                                      }
                                   }
                                }
                            }
                        }
                    }
                    // A changed run list ends the walk over lines, and the outer loop starts a new
                    // round.
                    if (!finished)
                    {
                        break;
                    }
                }
            }

            widthOut = maxWidth;
            heightOut = overallHeight;
            allTabsWidthInAllLinesOut = allTabsWidthInAllLines;
            return true;
        }


        /// <summary>
        /// This will arrange the runs into lines so that word wrapping occurs, if necessary.
        /// </summary>
        private void MakeParagraphLines()
        {
           // Lines are rebuilt from scratch from the current runs.
           lines = ParagraphLine.GetParagraphLines(this);

           // Bidirectional handling goes in order: each line builds its bidirectional form, the
           // algorithm runs over the whole paragraph, and then glyph origins are adjusted to the
           // reordered lines.
           if (HasRightToLeftCharacters)
           {
              foreach (ParagraphLine line in lines)
              {
                 line.MakeBidirectionalLine(this);
              }
              BidirectionalText.RunUnicodeBidirectionalAlgorithm(this);
              foreach (ParagraphLine line in lines)
              {
                 line.AdjustGlyphsOriginsInReorderedLine();
              }
           }

           // For stacked top text, line origins are reversed. HasRightToLeftCharacters is false
           // for stacked text, so this never follows the bidirectional steps.
           IText topText = GetTopText();
           if (topText != null && topText.Properties.Stacked)
           {
              ParagraphLine.ReverseOrigins(lines);
           }
        }

        /// <summary>
        /// This function fixes the paragraph if it has inconsistencies due to legacy bugs.
        /// </summary>
        private void FixSomeInconsistencies()
        {
           // An empty list gets one default run, and nothing else needs tidying.
           if (runs.Count == 0)
           {
              // a text paragraph always needs at least one text run.
              RegularTextRun firstChar = new RegularTextRun(this);
              firstChar.Properties.MakeSameAs(properties.TextProperties);
              runs.Add(firstChar);             
              return;
           }

           // remove all line break runs at the very beginning of the paragraph
           while (runs.Count > 0 && runs[0] is ILineBreakTextRun)
           {
              // Removal goes through RemoveRunAt; for line-break runs this is a plain removal.
              RemoveRunAt(0);
           }

           // remove all line break runs at the end of the paragraph
           if (runs.Count > 0)
           {
              while (runs.Count > 0 && runs[runs.Count - 1] is ILineBreakTextRun)
              {
                 RemoveRunAt(runs.Count - 1);
              }
           }

           // Records the first run of each pair of adjacent breaks and removes them in reverse
           // order, so the indices still waiting stay valid. Example: breaks at 2, 3 and 4 record
           // 2 and 3; removing 3 and then 2 leaves one break.
           if (runs.Count > 1)
           {
              // remove all adjacent line break runs
              int[] runIndices = new int[runs.Count];
              int runIndicesCount = -1;
              for (int i = 1; i < runs.Count; i++)
              {
                 if (runs[i] is ILineBreakTextRun && runs[i - 1] is ILineBreakTextRun)
                 {
                    runIndices[++runIndicesCount] = i - 1;
                 }
              }

              for (int i = runIndicesCount; i >= 0; i--)
              {
                 RemoveRunAt(runIndices[i]);
              }
           }

           // Removes empty runs within each group of adjacent regular runs (groups are separated
           // by line breaks), while a group made only of empty runs keeps one.
           if (runs.Count > 1)
           {
              // now remove the regular runs with zero text length among adjacent regular runs

              int[] runIndices = new int[runs.Count];
              for (int i = 0; i < runs.Count; i++)
              {
                 runIndices[i] = -1;
              }
              int runIndicesCount = -1;
              int firstRun = 0;
              int regularRunsCount = 0;
              // Scanning backwards records indices in falling order. Removals made while scanning
              // touch only positions after i, so the indices still to scan stay valid.
              for (int i = runs.Count - 1; i >= 0; i--)
              {
                 if (runs[i] is IRegularTextRun regularRun)
                 {
                    regularRunsCount++;
                    if (regularRun.TextLength == 0)
                    {
                       runIndices[++runIndicesCount] = i;
                    }
                 }
                 else
                 {
                    // If every run in the group is empty, firstRun 1 skips the first recorded
                    // index, which is the rightmost empty run, so that run is kept.
                    if (regularRunsCount == runIndicesCount + 1)
                    {
                       firstRun = 1;
                    }

                    for (int j = firstRun; j <= runIndicesCount; j++)
                    {
                       RemoveRunAt(runIndices[j]);
                    }

                    runIndicesCount = -1;
                    firstRun = 0;
                    regularRunsCount = 0;
                 }
              }

              // The group at the start of the list is closed here with the same keep-one rule.
              // Example: ["", "", break, "x", ""] removes the last run when the break is reached,
              // then removes the first run and keeps the second.
              if (regularRunsCount == runIndicesCount + 1)
              {
                 firstRun = 1;
              }

              // Unused slots hold -1 from the initialization above and are skipped.
              List<int> sortedRunIndices = new List<int>();
              for (int j = runIndicesCount; j >= firstRun; j--)
              {
                 if (runIndices[j] != -1)
                 {
                    sortedRunIndices.Add(runIndices[j]);
                 }
              }

              if (sortedRunIndices.Count > 1)
              {
                 // The list is sorted in descending order so that each removal leaves the
                 // remaining indices valid.
                 sortedRunIndices.Sort(
                    delegate (int p1, int p2)
                    {
                       return Comparer<int>.Default.Compare(p2, p1);
                    });
              }

              foreach (int runIndex in sortedRunIndices)
              {
                 RemoveRunAt(runIndex);
              }
           }

           // This can be reached when the list held only line breaks, which the first steps remove
           // entirely.
           if (runs.Count == 0)
           {
              // a text paragraph always needs at least one text run.
              RegularTextRun firstChar = new RegularTextRun(this);
              firstChar.Properties.MakeSameAs(properties.TextProperties);
              runs.Add(firstChar);
           }
       }

        /// <summary>
        /// This will remove all temporary line breaks (e.g. due to soft word wrapping).
        /// </summary>
        private void RemoveAllTemporaryLineBreaks()
        {
           // Non-permanent breaks are the ones inserted by wrapping. Indices are gathered in
           // ascending order and removed in descending order; permanent breaks stay.
           int[] runsIndices = new int[runs.Count];
           int runIndicesCount = 0;
           for (int i = 0; i < runs.Count; i++)
           {
              ILineBreakTextRun lineBreak = runs[i] as ILineBreakTextRun;
              if (lineBreak != null && !lineBreak.Permanent)
              {
                 runsIndices[runIndicesCount++] = i;
              }
           }
           for (int i = runIndicesCount - 1; i >= 0 ; i--)
           {
              RemoveRunAt(runsIndices[i]);
           }
        }

        /// <summary>
        /// This will merge all adjacent runs which can be merged.
        /// </summary>
        private void MergeAdjacentRuns()
        {
           // Finds the next plain regular run, then absorbs each directly following plain regular
           // run with equal properties and equal offsets and offset units. It stops at a reference
           // run, a line break, the end of the list, or different formatting. Example: "ab" and
           // "cd" with the same formatting become "abcd". Reference runs are never merged.
           for (int i = 0; i < runs.Count; )
           {
              int firstRegularRunIndex = -1;

              for (int j = i; j < runs.Count; j++)
              {
                 if (runs[j] is IRegularTextRun && !(runs[j] is IReferenceTextRun))
                 {
                    firstRegularRunIndex = j;
                    break;
                 }
              }

              // No plain regular run remains after i, so merging is done.
              if (firstRegularRunIndex == -1)
              {
                 return;
              }

              IRegularTextRun firstRegularRun = runs[firstRegularRunIndex] as IRegularTextRun;

              while (true)
              {
                 int nextRegularRunIndex = firstRegularRunIndex + 1;

                 if (nextRegularRunIndex == runs.Count || !(runs[nextRegularRunIndex] is IRegularTextRun) || runs[nextRegularRunIndex] is IReferenceTextRun)
                 {
                    break;
                 }

                 IRegularTextRun nextRegularRun = runs[nextRegularRunIndex] as IRegularTextRun;

                 if (!nextRegularRun.Properties.Equals(firstRegularRun.Properties)
                    || nextRegularRun.VerticalOffset != firstRegularRun.VerticalOffset
                    || nextRegularRun.VerticalOffsetUnits != firstRegularRun.VerticalOffsetUnits
                    || nextRegularRun.HorizontalOffset != firstRegularRun.HorizontalOffset
                    || nextRegularRun.HorizontalOffsetUnits != firstRegularRun.HorizontalOffsetUnits
                    )
                 {
                    break;
                 }
                 else
                 {
                    string newText = firstRegularRun.Text + nextRegularRun.Text;
                    RegularTextRun firstRegularRunAsRegularTextRun = (RegularTextRun)(firstRegularRun);
                    firstRegularRunAsRegularTextRun.SuppressUpdate = true;
                    firstRegularRunAsRegularTextRun.Text = newText;
                    // Once the next run is removed, the run after it moves into
                    // nextRegularRunIndex, so the loop checks it against the same first run.
                    RemoveRunAt(nextRegularRunIndex);
                 }
              }

              // The scan resumes after the merged run, which already absorbed all runs it could.
              i = firstRegularRunIndex + 1;
           }
        }
        /// <summary>
        /// A null after inserts at the front. An after that is not in the list returns null and
        /// inserts nothing. The new run is formatted like the given properties before its text is
        /// set.
        /// </summary>
        public IRegularTextRun InsertRegularTextRunAfter(ITextRun after, ITextRunProperties properties, string text)
        {
            int i = -1;
            if (after != null)
            {
                i = runs.IndexOf(after);
                if (i == -1)
                {
                    return null;
                }
            }
            RegularTextRun newRun = new RegularTextRun(this);
            newRun.Properties.MakeSameAs(properties);
            runs.Insert(i + 1, newRun);
            newRun.SuppressUpdate = true;
            newRun.Text = text;
            return newRun;
        }

       /// <summary>
       /// Same position rules as the other insert methods; newRun is re-parented to this paragraph
       /// before insertion.
       /// </summary>
       public ITextRun InsertRunAfter(ITextRun after, ITextRun newRun)
       {
          int i = -1;
          if (after != null)
          {
             i = runs.IndexOf(after);
             if (i == -1)
             {
                return null;
             }
          }
          newRun.Parent = this;
          runs.Insert(i + 1, newRun);
          return newRun;
       }
        /// <summary>
        /// Unlike the other insert methods, a null after is not treated as the front: after must be
        /// in the list, or nothing is inserted and null is returned.
        /// </summary>
        public ILineBreakTextRun InsertLineBreakTextRunAfter(ITextRun after, bool permanent)
        {
            int i = runs.IndexOf(after);
            if (i == -1)
            {
                return null;
            }
            LineBreakTextRun lineBreak = new LineBreakTextRun(this, permanent);
            runs.Insert(i + 1, lineBreak);
            return lineBreak;
        }

       /// <summary>
       /// Swaps the reference behind a run by building a new reference run in the same slot. The
       /// single-line and uniform-font flags come from the old run's local text (false when there
       /// is none). The new run's local text gets the old run's formatting, with offsets reset to
       /// zero in RunSize units. The slot is overwritten directly rather than through RemoveRunAt.
       /// It returns null if oldReferenceRun is not in this paragraph.
       /// </summary>
       internal IReferenceTextRun ReplaceReferenceTextRun(IReferenceTextRun oldReferenceRun, ITextReference reference)
       {
          int i = runs.IndexOf(oldReferenceRun);
          if (i < 0)
          {
             return null;
          }

          bool singleLine = false;
          bool uniformFontSize = false;
          IText oldLocalText = oldReferenceRun.LocalText;
          if (oldLocalText != null)
          {
             if (oldLocalText.Properties != null)
             {
                singleLine = oldLocalText.Properties.SingleLine;
                uniformFontSize = oldLocalText.Properties.UniformFontSize;
             }
          }

          ITextRunProperties oldRunProperties = oldReferenceRun.Properties;

          ReferenceTextRun newRun = new ReferenceTextRun(this, reference, singleLine, uniformFontSize);
          newRun.Properties.MakeSameAs(oldRunProperties);

          // Relies on the new run's local text having a first paragraph with a first run.
          IList<ITextParagraph> paragraphs = newRun.LocalText.Paragraphs;
          paragraphs[0].Properties.TextProperties.MakeSameAs(oldRunProperties);
          paragraphs[0].Properties.TextProperties.VerticalOffsetUnits = RunOffsetUnits.RunSize;
          paragraphs[0].Properties.TextProperties.HorizontalOffsetUnits = RunOffsetUnits.RunSize;
          paragraphs[0].Properties.TextProperties.VerticalOffset = 0.0;
          paragraphs[0].Properties.TextProperties.HorizontalOffset = 0.0;

          (paragraphs[0].Runs[0] as IRegularTextRun).Properties.MakeSameAs(paragraphs[0].Properties.TextProperties);

          runs[i] = newRun;
          return newRun;
       }

       /// <summary>
       /// Inserts a new reference run using the same position rules as InsertRegularTextRunAfter;
       /// its local text is formatted from properties with offsets cleared, as in
       /// ReplaceReferenceTextRun.
       /// </summary>
       public IReferenceTextRun InsertReferenceTextRunAfter(ITextRun after, ITextRunProperties properties, ITextReference reference, bool singleLine, bool uniformFontSize)
       {
          int i = -1;
          if (after != null)
          {
             i = runs.IndexOf(after);
             if (i == -1)
             {
                return null;
             }
          }

          ReferenceTextRun newRun = new ReferenceTextRun(this, reference, singleLine, uniformFontSize);
          newRun.Properties.MakeSameAs(properties);

          IList<ITextParagraph> paragraphs = newRun.LocalText.Paragraphs;
          // must MakeSameAs the text properties of the referenced information:
          paragraphs[0].Properties.TextProperties.MakeSameAs(properties);
          // ignore any offsets of the parent text:
          paragraphs[0].Properties.TextProperties.VerticalOffsetUnits = RunOffsetUnits.RunSize;
          paragraphs[0].Properties.TextProperties.HorizontalOffsetUnits = RunOffsetUnits.RunSize;
          paragraphs[0].Properties.TextProperties.VerticalOffset = 0.0;
          paragraphs[0].Properties.TextProperties.HorizontalOffset = 0.0;

          (paragraphs[0].Runs[0] as IRegularTextRun).Properties.MakeSameAs(paragraphs[0].Properties.TextProperties);

          runs.Insert(i + 1, newRun);
          return newRun;
       }

       /// <summary>
       /// A run that is not in the list is ignored.
       /// </summary>
       private void RemoveRun(ITextRun run)
        {
            int i = runs.IndexOf(run);
            if (i > -1)
            {
                RemoveRunAt(i);
            }
        }

        /// <summary>
        /// Removals in this file go through here. If the run is a ReferenceTextRun, its reference
        /// gets OnParentDelete before the run is dropped.
        /// </summary>
        private void RemoveRunAt(int index)
        {
            ReferenceTextRun referenceTextRun = runs[index] as ReferenceTextRun;
            if (referenceTextRun != null)
            {
                referenceTextRun.TextReference.OnParentDelete();
            }
            runs.RemoveAt(index);
        }



        /// <summary>
        /// Sets the parent without changing any runs; a later layout reads the new parent's fitting
        /// mode and sizes.
        /// </summary>
        internal void SetParent(IText parent)
        {
            base.Parent = parent;
        }

       #region Proxy
       /// <summary>
       /// Deserialization constructor; runs and properties stay null until SetObjectData fills
       /// them.
       /// </summary>
       protected internal TextParagraph(IDeserializationProxy proxy) : base(proxy)
       {
       }

       /// <summary>
       /// Writes only runs and properties; lines and scale are rebuilt after loading. The array is
       /// added before it is filled, and info holds that same array object, so the filled contents
       /// are what get stored. SetType makes deserialization go through the TextParagraph_v1 proxy.
       /// </summary>
       public void GetObjectData(SerializationInfo info, StreamingContext context)
       {
          base.GetObjectData(info, context);
          ITextRun[] runValues = new ITextRun[runs.Count];
          info.AddValue("run_Values", runValues);
          int i = 0;
          foreach (ITextRun run in runs)
          {
             runValues[i++] = run;
          }
          info.AddValue("properties", properties);
          // Set the type
          DeserializationProxy.SetType(info, typeof(TextParagraph_v1));
       }
       /// <summary>
       /// Rebuilds runs from the proxy data and re-parents each run and the properties to this
       /// paragraph; lines stay null, so the next Lines access lays the paragraph out.
       /// </summary>
       internal void SetObjectData(TextParagraph_v1 data)
       {
          runs = new List<ITextRun>(data.run_Values);
          foreach (ITextRun run in runs)
          {
             run.Parent = this;
          }
          properties = data.properties;
          properties.SetParent(this);
       }
       #endregion

       #region Properties

       /// <summary>
       /// Null when the base parent is not an IText.
       /// </summary>
       public IText Parent
       {
          get
          {
             return base.Parent as IText;
          }
       }
       public new Point3D Origin
       {
          get
          {
             return base.Origin;
          }
          set
          {
             base.Origin = value;
          }
       }
       /// <summary>
       /// Read-only here; the layout code sets the size through the base class.
       /// </summary>
       public new double Width
       {
          get
          {
             return base.Width;
          }
       }
       public new double Height
       {
          get
          {
             return base.Height;
          }
        }

       // This is to allow user (zone) to rescale the text
       public double Scale
       {
          // Layout passes copy this value to every reference run before laying them out;
          // UpdateLayout resets it to 1.0 first.
          get
          {
             return scale;
          }
          set
          {
             scale = value;
          }
       }

       /// <summary>
       /// A read-only wrapper; changes go through the insert, remove, delete and swap methods.
       /// </summary>
       public IList<ITextRun> Runs
       {
          get
          {
             return runs.AsReadOnly();
          }
       }
       public ITextParagraphProperties Properties
       {
          get
          {
             return properties;
          }
       }
       /// <summary>
       /// The first read runs UpdateLayout and ignores its result. The list exists afterwards even
       /// when the width pass returned false, because that pass builds lines before failing.
       /// </summary>
       public IList<IParagraphLine> Lines
       {
          get
          {
             if (lines == null)
             {
                UpdateLayout();
             }
             return lines.AsReadOnly();
          }
       }

       /// <summary>
       /// Any single run with right-to-left characters makes the whole paragraph bidirectional.
       /// </summary>
       public bool HasRightToLeftCharacters
       {
          get
          {
             IText topText = GetTopText();
             if (topText != null && topText.Properties.Stacked)
             {
                return false; // no arabic letter forms in stacked text
             }
             foreach (ITextRun run in runs)
             {
                if (run.HasRightToLeftCharacters)
                {
                   return true;
                }
             }
             return false;
          }
       }

       /// <summary>
       /// Joins each line's bidirectional characters in line order, counting first and then
       /// copying; lines without a bidirectional form add nothing. Reading Lines can trigger a
       /// layout.
       /// </summary>
       public BidiChar[] BidiText
       {
          get
          {
             int count = 0;

             foreach (IParagraphLine line in Lines)
             {
                IBidirectionalLine bidirectionalLine = line.BidirectionalLine;
                if (bidirectionalLine != null)
                {
                   count += bidirectionalLine.Length;
                }
             }

             BidiChar[] bidiTextArray = new BidiChar[count];

             int i = 0;
             foreach (IParagraphLine line in Lines)
             {
                IBidirectionalLine bidirectionalLine = line.BidirectionalLine;
                if (bidirectionalLine != null)
                {
                   for (int j = 0; j < bidirectionalLine.Length; j++)
                   {
                      bidiTextArray[i++] = bidirectionalLine[j];
                   }
                }
             }
             return bidiTextArray;
          }
       }

       /// <summary>
       /// Gives the end offset of each non-empty bidirectional line within BidiText. Example: line
       /// lengths 5, 0 and 3 give [5, 8].
       /// </summary>
       public int[] LineBreaks
       {
          get
          {
             int count = 0;

             foreach (IParagraphLine line in Lines)
             {
                IBidirectionalLine bidirectionalLine = line.BidirectionalLine;
                if (bidirectionalLine != null && bidirectionalLine.Length > 0)
                {
                   count++;
                }
             }

             int[] lineBreaks = new int[count];

             int i = 0;
             int sum = 0;
             foreach (IParagraphLine line in Lines)
             {
                IBidirectionalLine bidirectionalLine = line.BidirectionalLine;
                if (bidirectionalLine != null && bidirectionalLine.Length > 0)
                {
                   sum += bidirectionalLine.Length;
                   lineBreaks[i++] = sum;
                }
             }
             return lineBreaks;
          }
       }

       /// <summary>
       /// Positions are 1-based caret positions: 1 is before the first character and TextLength+1
       /// is after the last. Invalid arguments return without change. startRun is expected to come
       /// before endRun, since the indices are not reordered.
       /// </summary>
       internal void DeleteFromTo(IRegularTextRun startRun, int posInStartRun, IRegularTextRun endRun, int posInEndRun)
       {
          int startRunIndex = runs.IndexOf(startRun);
          int endRunIndex = runs.IndexOf(endRun);

          if (startRunIndex < 0 || endRunIndex < 0
              || posInStartRun < 1 || posInStartRun > startRun.TextLength + 1
              || posInEndRun < 1 || posInEndRun > endRun.TextLength + 1
              )
          {
             return;
          }

          // A range covering the whole paragraph is left unchanged.
          if (startRunIndex == 0 && endRunIndex == runs.Count -1 && posInStartRun == 1 && posInEndRun == endRun.TextLength + 1)
          {
             return;
          }

          // The parent's selection is cleared before any text changes.
          IText localText = Parent;
          if (localText != null)
          {
             localText.ClearSelection();
          }

          // Within a single run, equal positions and empty runs are left alone. A reference run
          // whose one position is fully covered is removed. Otherwise the text between the
          // positions is cut: "hello" from 2 to 4 becomes "hlo".
          if (startRun == endRun)
          {
             if (posInStartRun == posInEndRun)
             {
                return;
             }
             else if (startRun.TextLength == 0)
             {
                return;
             }
             else if (startRun is IReferenceTextRun && posInStartRun == 1 && posInEndRun == 2)
             {
                RemoveRunAt(startRunIndex);
             }
             else
             {
                string startRunText = startRun.Text;
                string newText =  startRunText.Substring(0, posInStartRun - 1) + startRunText.Substring(posInEndRun - 1);
                RegularTextRun runAsRegularTextRun = (RegularTextRun)(startRun);
                runAsRegularTextRun.SuppressUpdate = true;
                startRun.Text = newText;
             }
          }
          else
          {
             // start deleting from the end (from the right side)
             if (posInEndRun == endRun.TextLength + 1)
             {
                // Raising the end index makes the removal loop below also take the end run.
                endRunIndex++;  // the whole end run is deleted as well
             }
             else if (!(endRun is IReferenceTextRun))
             {
                // A reference run that is only partly covered at the end is kept intact.
                if (endRun.TextLength > 0)
                {
                   string newText = endRun.Text.Substring(posInEndRun - 1);
                   RegularTextRun runAsRegularTextRun = (RegularTextRun)(endRun);
                   runAsRegularTextRun.SuppressUpdate = true;
                   endRun.Text = newText;
                }
             }

             // Lowering the start index makes the removal loop below also take the start run.
             if (posInStartRun == 1)
             {
                startRunIndex--;  // the whole start run is deleted as well
             }
             else if (startRun.TextLength > 0 && posInStartRun < startRun.TextLength + 1)
             {
                string newText = startRun.Text.Substring(0, posInStartRun - 1);
                RegularTextRun runAsRegularTextRun = (RegularTextRun)(startRun);
                runAsRegularTextRun.SuppressUpdate = true;
                startRun.Text = newText;
             }

             // Removes the runs strictly between the adjusted indices, from right to left.
             // Example: "abc", B, "xyz" with the start at 2 in the first run and the end at 3 in
             // the last gives "a" and "z", and B is removed.
             for (int i = endRunIndex - 1; i > startRunIndex; i--)
             {
                RemoveRunAt(i);
             }
          }
       }

       /// <summary>
       /// Each run goes through RemoveRunAt so reference runs are notified; the paragraph then
       /// holds one default run formatted like its text properties.
       /// </summary>
       internal void RemoveAllRuns()
       {
          for (int i = runs.Count - 1; i >= 0; i--)
          {
             RemoveRunAt(i);
          }
          runs = new List<ITextRun>();
          RegularTextRun firstChar = new RegularTextRun(this);
          firstChar.Properties.MakeSameAs(properties.TextProperties);
          runs.Add(firstChar);
       }

       internal void SwapRuns(ITextRun run1, ITextRun run2)
       {
          int i1 = runs.IndexOf(run1);
          if (i1 < 0)
          {
             return;
          }

          int i2 = runs.IndexOf(run2);
          if (i2 < 0)
          {
             return;
          }

          // The higher index is removed first so the lower one stays valid, and the lower index is
          // filled first so the higher one lands back in place. Example: swapping b and d in
          // [a,b,c,d] gives [a,c] after the removals, then [a,d,c], then [a,d,c,b].
          if (i1 < i2)
          {
             runs.RemoveAt(i2);
             runs.RemoveAt(i1);
             runs.Insert(i1, run2);
             runs.Insert(i2, run1);
          }
          else
          {
             runs.RemoveAt(i1);
             runs.RemoveAt(i2);
             runs.Insert(i2, run1);
             runs.Insert(i1, run2);
          }
       }
       #endregion

       #region Debug

       /// <summary>
       /// Writes the prefix, label and ToString, then the run count and each run indented by three
       /// more spaces. Null prefix or label become empty, a null run prints as a placeholder, and
       /// each non-null run must implement IDebugPrint.
       /// </summary>
       public void DebugDump(StringBuilder sb, string label, string prefix)
       {
          if (prefix == null)
          {
             prefix = string.Empty;
          }

          if (label == null)
          {
             label = string.Empty;
          }

          sb.Append(prefix);

          if (!string.IsNullOrEmpty(label))
          {
             sb.Append(label);
          }

          sb.Append(ToString());

          sb.Append(": ");

          string prefix1 = prefix + "   ";

          int count = runs       == null ? 0 : runs.Count;
          
          sb.AppendLine();

          sb.Append(prefix1);
          sb.AppendFormat("runs.Count=[{0}]", count);
          if (count > 0)
          {
             sb.Append(" {");

             string prefix2 = prefix1 + "   ";
             for (int i = 0; i < count; i++)
             {
                ITextRun run = runs[i];
                sb.AppendLine();
                string label0 = String.Format("#{0} ", i);
                if (run == null)
                {
                   sb.Append(prefix2);
                   sb.Append(label0);
                   sb.Append(": ");
                   sb.Append("-null-");
                }
                else
                {
                   ((IDebugPrint)run).DebugDump(sb, label0, prefix2);
                }
             }

             sb.AppendLine();
             sb.Append(prefix1);
             sb.Append(" }");
          }
       }

       /// <summary>
       /// Returns the DebugDump output with no label or prefix.
       /// </summary>
       public string DebugToString()
       {
          StringBuilder sb = new StringBuilder();
          this.DebugDump(sb, string.Empty, string.Empty);
          string value = sb.ToString();
          return value;
       }

       public void DebugWrite()
       {
       }

       #endregion
    }
}
