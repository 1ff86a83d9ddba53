/*
 * Holds paragraph formatting for text, where every setting is nullable and null means the setting
 * is not specified. The copy constructor and the setters for the tab stop list and text properties
 * store new objects, a fresh array and a new TextRunProperties, rather than the instance they are
 * given. The two SetParagraphProperties overloads differ. The IParagraphProperties overload
 * overlays only the values that are set and keeps the rest. The ITextParagraphProperties overload
 * replaces every field.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;


namespace OblaLio.Annotations
{
  [Serializable]
  public class ParagraphProperties : IParagraphProperties
  {
    #region Construction
    public ParagraphProperties()
    {
    }

    /// <summary>
    /// Value settings are copied directly, while the tab stop list and text properties get new
    /// instances, so later edits to the copy do not reach other.
    /// </summary>
    public ParagraphProperties(ParagraphProperties other) 
    {
      lineSpace = other.LineSpace;
      spaceBefore = other.SpaceBefore;
      spaceAfter = other.SpaceAfter;
      defaultTabSize = other.DefaultTabSize;
      textTabStopList = other.TextTabStopList == null ? null : other.TextTabStopList.ToArray();
      textProperties = other.TextProperties == null ? null : new TextRunProperties(other.TextProperties,null);
      leftMargin  = other.LeftMargin;
      rightMargin = other.RightMargin;
      textIndentLevel = other.TextIndentLevel;
      indent = other.Indent;
      // TextAlign is read back as TextAlignType? and converted into the stored ExtensibleEnum
      // form; null stays null.
      textAlign = other.TextAlign == null ? null : (ExtensibleEnum<TextAlignType>?)other.TextAlign;
      rightToLeft = other.RightToLeft;
      lineSpacingScaleFactor = other.LineSpacingScaleFactor;
    }
    #endregion

    #region Properties
    double? lineSpace = null;
    public double? LineSpace 
    {
      get { return lineSpace; }
      set { lineSpace = value; }
    }
    double? lineSpacingScaleFactor = null;
    public double? LineSpacingScaleFactor
    {
      get { return lineSpacingScaleFactor; }
      set { lineSpacingScaleFactor = value; }
    }
    double? spaceBefore = null;
    public double? SpaceBefore 
    {
      get { return spaceBefore; }
      set { spaceBefore = value; }
    }
    double? spaceAfter = null;
    public double? SpaceAfter 
    {
      get { return spaceAfter; }
      set { spaceAfter = value; }
    }
    double? defaultTabSize = null;
    public double? DefaultTabSize 
    {
      get { return defaultTabSize; }
      set { defaultTabSize = value; }
    }
    /// <summary>
    /// Stored as an array built by ToArray, so changes the caller makes to the list after setting
    /// it are not seen here.
    /// </summary>
    double[] textTabStopList = null;
    public IList<double> TextTabStopList 
    { 
      get { return textTabStopList; } 
      set { textTabStopList = value == null ? null : value.ToArray(); } 
    }

    /// <summary>
    /// The setter wraps any ITextRunProperties in a new TextRunProperties, so the stored object is
    /// always of this concrete type or null.
    /// </summary>
    TextRunProperties textProperties = null;
    public ITextRunProperties TextProperties 
    { 
      get { return textProperties; } 
      set { textProperties = value == null ? null : new TextRunProperties(value,null); } 
    }

    double? leftMargin = null;
    public double? LeftMargin {
      get { return leftMargin; }
      set { leftMargin = value; }
    }
    double? rightMargin = null;
    public double? RightMargin {
      get { return rightMargin; }
      set { rightMargin = value; }
    }
    int? textIndentLevel = null;
    public int? TextIndentLevel 
    {
      get { return textIndentLevel; }
      set { textIndentLevel = value; }
    }

    double? indent = null;
    public double? Indent 
    {
      get { return indent; }
      set { indent = value; }
    }

    /// <summary>
    /// Kept as the ExtensibleEnum form internally while the property exposes TextAlignType?; both
    /// directions go through conversions.
    /// </summary>
    ExtensibleEnum<TextAlignType>? textAlign = null;
    public TextAlignType? TextAlign 
    { 
      get { return textAlign; } 
      set { textAlign = value == null ? null : (ExtensibleEnum<TextAlignType>?) value; }  
    }

    bool? rightToLeft = null;
    public bool? RightToLeft 
    {
      get { return rightToLeft; }
      set { rightToLeft = value; }
    }

    #endregion

    /// <summary>
    /// Merges: a null source value keeps the current one. If this object has LeftMargin 2 and the
    /// source has LeftMargin null and Indent 1, LeftMargin stays 2 and Indent becomes 1.
    /// </summary>
    public void SetParagraphProperties(IParagraphProperties paragraphProperties)
    {
      if (paragraphProperties.LineSpace != null)
        lineSpace = paragraphProperties.LineSpace.Value;
      if (paragraphProperties.LineSpacingScaleFactor != null)
        lineSpacingScaleFactor = paragraphProperties.LineSpacingScaleFactor.Value;
      if (paragraphProperties.SpaceBefore != null)
        spaceBefore = paragraphProperties.SpaceBefore.Value;
      if (paragraphProperties.SpaceAfter != null)
        spaceAfter = paragraphProperties.SpaceAfter.Value;
      if (paragraphProperties.DefaultTabSize != null)
        defaultTabSize = paragraphProperties.DefaultTabSize.Value;
      if (paragraphProperties.TextTabStopList != null)
        textTabStopList = paragraphProperties.TextTabStopList.ToArray();
      if (paragraphProperties.TextProperties != null)
        textProperties = new TextRunProperties(paragraphProperties.TextProperties, null);
      if (paragraphProperties.LeftMargin != null)
      {
        leftMargin = paragraphProperties.LeftMargin.Value;
      }
      if (paragraphProperties.RightMargin != null)
      {
        rightMargin = paragraphProperties.RightMargin.Value;
      }
      if (paragraphProperties.TextIndentLevel != null)
      {
        textIndentLevel = paragraphProperties.TextIndentLevel.Value;
      }
      if (paragraphProperties.Indent != null)
      {
        indent = paragraphProperties.Indent.Value;
      }
      if (paragraphProperties.TextAlign != null)
      {
        textAlign = paragraphProperties.TextAlign.Value;
      }
      if (paragraphProperties.RightToLeft != null)
      {
        rightToLeft = paragraphProperties.RightToLeft.Value;
      }
    }

    /// <summary>
    /// Overwrites every field, including with nulls from nullable source values, and reads
    /// TextTabStopList and TextProperties without a null check.
    /// </summary>
    public void SetParagraphProperties(ITextParagraphProperties paragraphProperties)
    {
      lineSpace = paragraphProperties.LineSpace;
      spaceBefore = paragraphProperties.SpaceBefore;
      spaceAfter = paragraphProperties.SpaceAfter;
      defaultTabSize = paragraphProperties.DefaultTabSize;
      textTabStopList = paragraphProperties.TextTabStopList.ToArray();
      textProperties = new TextRunProperties(paragraphProperties.TextProperties, null);
      leftMargin = paragraphProperties.LeftMargin;
      rightMargin = paragraphProperties.RightMargin;
      textIndentLevel = paragraphProperties.TextIndentLevel;
      indent = paragraphProperties.Indent;
      textAlign = paragraphProperties.TextAlign;
      rightToLeft = paragraphProperties.RightToLeft;
      lineSpacingScaleFactor = paragraphProperties.LineSpacingScaleFactor;
    }
  }
}
