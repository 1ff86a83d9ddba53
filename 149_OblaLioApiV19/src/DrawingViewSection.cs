using System;

namespace OblaLio.Api.V19
{
  /// <summary>
  /// Provides the data for a section view.
  /// </summary>
  [Serializable]
  public class DrawingViewSection
  {
    DerivedPlane cuttingPlane;
    DrawingViewSectionType type;
    DrawingView arrowsView;
    string name;

    /// <summary>
    /// Generates a drawing view section from the specified parameters.
    /// </summary>
    /// <param name="cuttingPlane">The plane cutting the model to make the section.</param>
    /// <param name="type">The type of section.</param>
    /// <param name="arrowsView">
    /// The view that displays the arrows indicating the direction of sight of the section.
    /// This can be any view so long as it is parallel to the section view being created.
    /// </param>
    /// <returns>The new drawing view section.</returns>
    public static DrawingViewSection Create(DerivedPlane cuttingPlane, DrawingViewSectionType type, DrawingView arrowsView)
    {
      Argument.ObjectIsNotNull("cuttingPlane", cuttingPlane);
      Argument.ObjectIsNotNull("arrowsView", arrowsView);
      // A section made through Create starts with an empty name, which means the containing view's
      // name is used. The Name setter rejects empty strings, so this default can only come from
      // construction.
      return new DrawingViewSection(cuttingPlane, type, arrowsView, string.Empty);
    }

    internal DrawingViewSection(DerivedPlane cuttingPlane, DrawingViewSectionType type, DrawingView arrowsView, string name)
    {
      this.cuttingPlane = cuttingPlane;
      this.type = type;
      this.arrowsView = arrowsView;
      this.name = name;
    }

    /// <summary>
    /// Gets or sets the plane cutting the model to make the section.
    /// </summary>
    public DerivedPlane CuttingPlane
    {
      get { return cuttingPlane; }
      set
      {
        Argument.ObjectIsNotNull("value", value);
        cuttingPlane = value;
      }
    }

    /// <summary>
    /// Gets or sets the type of this section.
    /// </summary>
    public DrawingViewSectionType Type
    {
      get { return type; }
      // The type is not validated, unlike the other settable members.
      set { type = value; }
    }

    /// <summary>
    /// Gets or sets the view that displays the arrows indicating the direction of sight of the section.
    /// </summary>
    public DrawingView ArrowsView
    {
      get { return arrowsView; }
      set
      {
        Argument.ObjectIsNotNull("value", value);
        arrowsView = value;
      }
    }

    /// <summary>
    /// Gets or sets the name of the section.
    /// If string.empty the name of the view containing this section cut will be used.
    /// </summary>
    public string Name
    {
      get { return name; }
      set
      {
        // An empty or padded name is refused, so once a name is set the empty default cannot be
        // restored through this property.
        Argument.StringIsNotEmpty("value", value);
        Argument.StringIsNotTrimmable("value", value);
        name = value;
      }
    }
  }
}
