using System.Collections.Generic;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
  /// <summary>
  /// A moniker for a <see cref="FeatureRelatingToleranceZoneFrameworkHandle"/>.
  /// </summary>
  /// <typeparam name="TEvaluation">The expected type of resolved evaluations.</typeparam>
  [System.Serializable]
  public class FeatureRelatingToleranceZoneFrameworkHandleMoniker<TEvaluation> : ToleranceValueHandleMoniker<TEvaluation>
      where TEvaluation : class, IEvaluation
  {
    /// <summary>
    /// Equality and hashing use this framework by reference, so it must not be null when
    /// GetHashCode is called.
    /// </summary>
    private IFeatureRelatingToleranceZoneFramework featureRelatingToleranceZoneFramework;

    /// <summary>
    /// Creates an empty moniker.
    /// </summary>
    protected FeatureRelatingToleranceZoneFrameworkHandleMoniker()
    {
    }

    /// <summary>
    /// Creates a new moniker.
    /// </summary>
    public FeatureRelatingToleranceZoneFrameworkHandleMoniker(IMoniker<IFeatureControlFrameSymbol> featureControlFrameSymbolMoniker, IFeatureRelatingToleranceZoneFramework featureRelatingToleranceZoneFramework)
      : base(featureControlFrameSymbolMoniker)
    {
      this.featureRelatingToleranceZoneFramework = featureRelatingToleranceZoneFramework;
    }

    /// <summary>
    /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="FeatureRelatingToleranceZoneFrameworkHandleMoniker{TEvaluation}"/>.
    /// </summary>
    /// <param name="obj">The object to compare with the current <see cref="FeatureRelatingToleranceZoneFrameworkHandleMoniker{TEvaluation}"/>.</param>
    /// <returns>
    /// true if the specified object  is equal to the current <see cref="FeatureRelatingToleranceZoneFrameworkHandleMoniker{TEvaluation}"/>; otherwise, false.
    /// </returns>
    public override bool Equals(object obj)
    {
      FeatureRelatingToleranceZoneFrameworkHandleMoniker<TEvaluation> that = obj as FeatureRelatingToleranceZoneFrameworkHandleMoniker<TEvaluation>;
      if (that == null) return false;
      return (
        base.Equals(obj) &&
        featureRelatingToleranceZoneFramework == that.featureRelatingToleranceZoneFramework
      );
    }

    /// <summary>
    /// Serves as a hash function for a particular type.
    /// </summary>
    /// <returns>
    /// A hash code for the current <see cref="T:System.Object"/>.
    /// </returns>
    public override int GetHashCode()
    {
      return
          base.GetHashCode() ^
            featureRelatingToleranceZoneFramework.GetHashCode();
    }

    /// <summary>
    /// Resolves this moniker into the target it represents.
    /// </summary>
    /// <param name="context">The context to resolve the moniker in.</param>
    /// <returns>The resolved target or null if the moniker cannot be resolved in the provided context.</returns>
    public override IEvaluation Resolve(IEvalContext context)
    {
      IFeatureControlFrameSymbol featureControlFrameSymbol = FeatureControlFrameSymbolMoniker.Resolve(context);
      if (featureControlFrameSymbol == null) return null;
      return new FeatureRelatingToleranceZoneFrameworkHandle(featureControlFrameSymbol, featureRelatingToleranceZoneFramework);
    }

    /// <summary>
    /// Resolves this moniker into all possible matching targets.
    /// </summary>
    /// <param name="context">The context to resolve the moniker in.</param>
    /// <returns>A list of resolved targets.</returns>
    public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
    {
      return CollectionHelper.ConvertAll<IFeatureControlFrameSymbol, IEvaluation>(FeatureControlFrameSymbolMoniker.ResolveSurvivors(context),
        featureControlFrameSymbol => new FeatureRelatingToleranceZoneFrameworkHandle(featureControlFrameSymbol, featureRelatingToleranceZoneFramework));
    }

    /// <summary>
    /// Converts this moniker into a moniker of a different type.
    /// </summary>
    /// <typeparam name="TOtherEvaluation">The new moniker type.</typeparam>
    /// <returns>A typed version of this moniker.</returns>
    public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
    {
      return new FeatureRelatingToleranceZoneFrameworkHandleMoniker<TOtherEvaluation>(FeatureControlFrameSymbolMoniker, featureRelatingToleranceZoneFramework);
    }
  }

  /// <summary>
  /// A handle to a feature-relatingToleranceZoneFramework element in a feature control frame symbol.
  /// </summary>
  public class FeatureRelatingToleranceZoneFrameworkHandle : ToleranceValueHandle, IFeatureRelatingToleranceZoneFrameworkHandle
  {
    /// <summary>
    /// The handle keeps the framework's position in the frame rather than the object, so
    /// FeatureRelatingToleranceZoneFramework reads whatever sits at that index now.
    /// </summary>
    private int featureRelatingToleranceZoneFrameworkIndex;

    private Point3D? origin;

    /// <summary>
    /// Constructs a new FeatureRelatingToleranceZoneFrameworkHandle.
    /// </summary>
    /// <param name="parent">The feature control frame presentation.</param>
    /// <param name="featureRelatingToleranceZoneFramework">The feature-relating tolerance zone framework to display.</param>
    public FeatureRelatingToleranceZoneFrameworkHandle(IFeatureControlFrameSymbol parent, IFeatureRelatingToleranceZoneFramework featureRelatingToleranceZoneFramework)
      : base(parent, featureRelatingToleranceZoneFramework.ToleranceValue)
    {
      // The indexer on the feature control frame maps a framework to its index here; the reverse
      // indexer is used below.
      this.featureRelatingToleranceZoneFrameworkIndex = parent.FeatureControlFrame[featureRelatingToleranceZoneFramework];
    }

    /// <summary>
    /// Determines whether the specified <see cref="FeatureRelatingToleranceZoneFrameworkHandle"/> is equal to the current <see cref="FeatureRelatingToleranceZoneFrameworkHandle"/>.
    /// </summary>
    /// <returns>
    /// true if the specified object  is equal to the current <see cref="FeatureRelatingToleranceZoneFrameworkHandle"/>; otherwise, false.
    /// </returns>
    /// <param name="obj">The object to compare with the current <see cref="FeatureRelatingToleranceZoneFrameworkHandle"/>.</param>
    /// <filterpriority>2</filterpriority>
    public override bool Equals(object obj)
    {
      if (!(obj is FeatureRelatingToleranceZoneFrameworkHandle))
        return false;
      FeatureRelatingToleranceZoneFrameworkHandle that = (FeatureRelatingToleranceZoneFrameworkHandle)obj;
      if (that.Parent != this.Parent)
        return false;
      // Two handles are equal when they have the same parent and index, even if the framework at
      // that index has since been replaced.
      return (this.featureRelatingToleranceZoneFrameworkIndex == that.featureRelatingToleranceZoneFrameworkIndex);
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
      // This moniker keeps the framework, so it resolves to this row's handle.
      return new FeatureRelatingToleranceZoneFrameworkHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), FeatureRelatingToleranceZoneFramework);
    }

    /// <summary>
    /// Gets the value represented by this handle.
    /// </summary>
    public IFeatureRelatingToleranceZoneFramework FeatureRelatingToleranceZoneFramework
    {
      get { return Parent.FeatureControlFrame[featureRelatingToleranceZoneFrameworkIndex]; }
    }

    /// <summary>
    /// Gets the first position on the baseline of text that starts the ToleranceValueHandle.
    /// </summary>
    public override Point3D Origin
    {
      get
      {
        if (!origin.HasValue)
        {
          double geometricCharacteristicSymbolWidth = Parent.Presentation.GeometricCharacteristicSymbolHandle.Width;

          // Rows stack from the top down: with three frameworks and a text height of 4, index 0 is
          // raised by 8 and index 2 sits at the baseline.
          double featureRelatingToleranceZoneFrameworkWidth = (Parent.FeatureControlFrame.FeatureRelatingToleranceZoneFrameworksCount - featureRelatingToleranceZoneFrameworkIndex - 1) * Text.Height;

          origin = Point3D.Origin + (geometricCharacteristicSymbolWidth) * Direction.DirX + (featureRelatingToleranceZoneFrameworkWidth) * Direction.DirY;
          Text.Origin = origin.Value;
        }
        return origin.Value;
      }
    }

    /// <summary>
    /// Gets the width required for rendering the ToleranceValueHandle part of the symbol.
    /// </summary>
    public override double Width
    {
      // Only this row's own width; the shared column width is taken from
      // ToleranceValueHandle.Width.
      get { return Text.Width; }
    }

    /// <summary>
    /// Gets the height required for rendering the ToleranceValueHandle part of the symbol.
    /// </summary>
    public override double Height
    {
      get { return Text.Height; }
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
        return true;
      }
      else
      {
        foreach (IFeatureRelatingToleranceZoneFrameworkHandle fcfr in Parent.Presentation.FeatureRelatingToleranceZoneFrameworkHandles)
        {
          // The bounds check comes first so a stale index beyond the current count does not reach
          // the indexer.
          if (featureRelatingToleranceZoneFrameworkIndex < Parent.FeatureControlFrame.FeatureRelatingToleranceZoneFrameworksCount && fcfr.FeatureRelatingToleranceZoneFramework == Parent.FeatureControlFrame[featureRelatingToleranceZoneFrameworkIndex])
          {
            validFeatureControlFrameSymbolElementHandle = fcfr as T;
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Gets the tooltip title for this specific element.
    /// </summary>
    public override string TooltipTitle
    {
      get
      {
        return GetToolTip("Feature-Relating Tolerance Zone Framework");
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
        // Validity is reference equality against the presentation's current row handles.
        foreach (IFeatureRelatingToleranceZoneFrameworkHandle frame in Parent.Presentation.FeatureRelatingToleranceZoneFrameworkHandles)
        {
          if (frame == this)
            return true;
        }
        return false;
      }
    }
  }
}
