using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio
{
  /// <summary>
  /// A handle to a tolerance value element in a feature control frame symbol.
  /// </summary>
  public class ToleranceValueHandle : FeatureControlFrameSymbolElementHandle, IToleranceValueHandle
  {
    /// <summary>
    /// Set only by the constructor; the other fields stay at their defaults when the value is
    /// invalid or its string cannot be built.
    /// </summary>
    private IToleranceValue toleranceValue;
    private OblaLio.Annotations.IText text;

    private bool hasDiameter;

    private List<IToleranceValueElementHandle> toleranceValueElements = new List<IToleranceValueElementHandle>();

    private Point3D? origin;
    private double? width;

    /// <summary>
    /// Constructs a new ToleranceValueHandle.
    /// </summary>
    /// <param name="parent">The feature control frame presentation.</param>
    /// <param name="toleranceValue">The tolerance value to display.</param>
    public ToleranceValueHandle(IFeatureControlFrameSymbol parent, IToleranceValue toleranceValue) : base(parent)
    {
      this.toleranceValue = toleranceValue;

      // The text is created and given the parent's font even for an invalid value, so Text is
      // never null and Height can still read it.
      text = OblaLio.Annotations.Text.MakeText(this, false, true);
      text.SetFontProperties(new FontProperties(this.Parent.TextProperties));

      if (toleranceValue.IsValid)
      {
        IUnits units;
        IUnits angleUnits;
        DimensionTextHelper.GetDimensionDisplayUnits(null, this.Parent, out units, out angleUnits);

        string toleranceValueString;
        List<Tuple<ToleranceValueElementType, int, int>> infos;
        // On failure the constructor returns early: the text stays empty, no margins are set and
        // no element handles are made, so GetChildren yields only the base children.
        if (!toleranceValue.TryGetToleranceValueString(Parent.FeatureControlFrame, units, out toleranceValueString, out infos, out hasDiameter, false))
          return;

        // Text insert and text position indices are one-based, while the offsets in infos are
        // zero-based into the string; hence the +1 here and below.
        text.InsertText(1, toleranceValueString);

        // Half the font size is used as padding on every side of the cell, so a 10-unit font gives
        // 5 units of margin.
        double margin = Parent.TextProperties.FontSize / 2.0;

        ITextProperties textProperties = text.Properties;

        IParagraphLine line = text.Paragraphs[0].Lines[0];

        textProperties.LeftMargin = margin;
        textProperties.RightMargin = margin;
        // The line's descent and gap are subtracted so the space below the baseline adds up to the
        // same margin as the space above.
        textProperties.SpaceAfter = margin - line.Descent - line.Gap;
        textProperties.SpaceBefore = margin;

        OblaLio.Annotations.IText t = this.Text;
        string str = t.SimpleString;
        foreach (Tuple<ToleranceValueElementType, int, int> info in infos)
        {
          // Each info holds an element type, a zero-based start and a length; the element's x
          // offset and width come from the laid-out text, so this must run after the margins are
          // set.
          ITextPosition tp1 = t.GetPosition(info.Item2 + 1);
          ITextPosition tp2 = t.GetPosition(info.Item2 + info.Item3 + 1);
          // The substring is taken from SimpleString, which has to match the inserted string for
          // these offsets to line up.
          toleranceValueElements.Add(new ToleranceValueElementHandle(this, info.Item1, str.Substring(info.Item2, info.Item3), tp1.Coord.X, tp2.Coord.X - tp1.Coord.X));
        }
      }
    }

    /// <summary>
    /// Determines whether the specified <see cref="ToleranceValueHandle"/> is equal to the current <see cref="ToleranceValueHandle"/>.
    /// </summary>
    /// <returns>
    /// true if the specified object  is equal to the current <see cref="ToleranceValueHandle"/>; otherwise, false.
    /// </returns>
    /// <param name="obj">The object to compare with the current <see cref="ToleranceValueHandle"/>.</param>
    /// <filterpriority>2</filterpriority>
    public override bool Equals(object obj)
    {
      if (!(obj is ToleranceValueHandle))
        return false;
      return base.Equals(obj);
    }

    /// <summary>
    /// Serves as a hash function for a particular type.
    /// </summary>
    /// <returns>
    /// A hash code for the current <see cref="T:System.Object"/>.
    /// </returns>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    /// <summary>
    /// Gets the moniker for this handle.
    /// </summary>
    /// <typeparam name="TEvaluation">The expected type of the resolved moniker.</typeparam>
    /// <param name="sourceContext">The context these targets are being resolved from.</param>
    /// <returns>A generated moniker.</returns>
    protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
    {
      return new ToleranceValueHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext));
    }

    /// <summary>
    /// Gets the value represented by this handle.
    /// </summary>
    public IToleranceValue ToleranceValue
    {
      get { return toleranceValue; }
    }

    /// <summary>
    /// Gets the part of the feature control frame symbol that reads the tolerance value.
    /// </summary>
    public OblaLio.Annotations.IText Text
    {
      get { return text; }
    }

    /// <summary>
    /// Gets a value indicating whether the <see cref="ToleranceValueHandle"/> has a diameter symbol.
    /// </summary>
    public bool HasDiameter
    {
      get { return hasDiameter; }
    }

    /// <summary>
    /// Gets the first position on the baseline of text that starts the tolerance value.
    /// </summary>
    public override Point3D Origin
    {
      get
      {
        // Origin is computed once and cached; later changes to sibling widths or to the framework
        // count are not picked up.
        if (!origin.HasValue)
        {
          if (toleranceValue.IsValid)
          {
            double geometricCharacteristicSymbolWidth = Parent.Presentation.GeometricCharacteristicSymbolHandle.Width;
            // The main value row sits above all feature-relating rows: with two frameworks and a
            // text height of 4, it is raised by 8.
            double featureRelatingToleranceZoneFrameworkWidth = Parent.FeatureControlFrame.FeatureRelatingToleranceZoneFrameworksCount * text.Height;

            origin = Point3D.Origin + (geometricCharacteristicSymbolWidth) * Direction.DirX + (featureRelatingToleranceZoneFrameworkWidth) * Direction.DirY;
            // Reading Origin also moves the text, so the text stays at the default origin until
            // Origin has been read once.
            text.Origin = origin.Value;
          }
          else
          {
            origin = Point3D.Origin;
          }
        }
        return origin.Value;
      }
    }

    /// <summary>
    /// Gets the width required for rendering the ToleranceValueHandle part of the symbol.
    /// </summary>
    public override double Width
    {
      get
      {
        if (!width.HasValue)
        {
          if (toleranceValue.IsValid)
          {
            // The column width is the widest of this value and all feature-relating rows, so the
            // stacked rows share one column edge.
            width = Text.Width;
            foreach (var fcfr in Parent.Presentation.FeatureRelatingToleranceZoneFrameworkHandles)
            {
              if (width.Value < fcfr.Width)
                width = fcfr.Width;
            }
          }
          else
          {
            width = 0.0;
          }
        }
        return width.Value;
      }
    }

    /// <summary>
    /// Gets the height required for rendering the ToleranceValueHandle part of the symbol.
    /// </summary>
    public override double Height
    {
      get
      {
        if (!toleranceValue.IsValid)
          return 0;
        return Text.Height;
      }
    }

    /// <summary>
    /// Attempts to get a valid FeatureControlFrameSymbolElementHandle of this FeatureControlFrameSymbolElementHandle, or its parents.
    /// </summary>
    /// <typeparam name="T">Type of IFeatureControlFrameSymbolElementHandle to search for.</typeparam>
    /// <param name="validFeatureControlFrameSymbolElementHandle">Valid FeatureControlFrameSymbolElementHandle when TRUE is returned.</param>
    /// <returns>True when a valid FeatureControlFrameSymbolElementHandle was found.</returns>
    public override bool TryFindValidFeatureControlFrameSymbolElementHandle<T>(out T validFeatureControlFrameSymbolElementHandle)
    {
      validFeatureControlFrameSymbolElementHandle = default(T);
      if (Parent.IsDeleted)
        return false;

      if (IsValid)
      {
        validFeatureControlFrameSymbolElementHandle = this as T;
      }
      else
      {
        // An invalid handle falls back to the presentation's current tolerance value handle, which
        // can be null, in which case the method returns false.
        validFeatureControlFrameSymbolElementHandle = Parent.Presentation.ToleranceValueHandle as T;
      }
      return validFeatureControlFrameSymbolElementHandle != null;
    }

    /// <summary>
    /// Gets the tool tip for this specific element.
    /// </summary>
    public override string Tooltip
    {
      get
      {
        return GetToolTip(null);
      }
    }

    /// <summary>
    /// Indicates whether this handle is currently valid.
    /// </summary>
    public bool IsValid
    {
      get
      {
        if (Parent.IsDeleted)
          return false;
        // Validity is reference equality with the presentation's current handle; Equals overrides
        // do not count here.
        return Parent.Presentation.ToleranceValueHandle == this;
      }
    }

    /// <summary>
    /// Gets the IEvaluation for this class.
    /// </summary>
    public IEvaluation Evaluation
    {
      get
      {
        return this;
      }
    }

    /// <summary>
    /// Gets the children of the evaluation that can be cast to IList(TChild).
    /// </summary>
    /// <typeparam name="TChild">The type of children this evaluation can convert to.</typeparam>
    /// <returns>
    /// A list of converted children.
    /// </returns>
    public override IList<TChild> GetChildren<TChild>()
    {
      EvalArgument.IsNotDeleted("this", this);

      var children = new List<TChild>(base.GetChildren<TChild>());

      // Element handles are added only when the requested child type can take
      // IToleranceValueElementHandle.
      if (typeof(TChild).IsAssignableFrom(typeof(IToleranceValueElementHandle)))
      {
        foreach (var child in toleranceValueElements)
        {
          children.Add((TChild)child);
        }
      }

      return children;
    }
  }
}
