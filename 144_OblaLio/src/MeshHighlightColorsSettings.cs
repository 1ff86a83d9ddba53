using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms.Design;
using OblaLio.UserInterface;

namespace OblaLio
{
  /// <summary>
  /// Each colour has an "Initial" copy, and ShouldSerialize compares against it, so the property
  /// grid shows a value as changed only when it differs from the last reset.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  class MeshHighlightColorsSettings
  {
    ColorsSettings parent;
    internal HighlightColorScheme scheme;

    internal Color meshPrimaryHighlightColor;
    Color meshPrimaryHighlightColorInitial;
    [ReadOnly(true)]
    [ColorsDisplayNameEx(ColorsAttributeByName.MeshPrimaryHighlightColor)]
    [ColorsDescriptionEx(ColorsAttributeByName.MeshPrimaryHighlightColor)]
    public Color MeshPrimaryHighlightColor
    {
      // Outside the Custom scheme these read as Color.Empty, but the stored value is kept so it
      // comes back when Custom is chosen again.
      get { return (scheme == HighlightColorScheme.Custom) ? meshPrimaryHighlightColor : Color.Empty; }
      set { meshPrimaryHighlightColor = value; }
    }
    public bool ShouldSerializeMeshPrimaryHighlightColor()
    {
      return meshPrimaryHighlightColor != meshPrimaryHighlightColorInitial;
    }

    internal Color meshPrimarySelectColor;
    Color meshPrimarySelectColorInitial;
    [ReadOnly(true)]
    [ColorsDisplayNameEx(ColorsAttributeByName.MeshPrimarySelectColor)]
    [ColorsDescriptionEx(ColorsAttributeByName.MeshPrimarySelectColor)]
    public Color MeshPrimarySelectColor
    {
      get { return (scheme == HighlightColorScheme.Custom) ? meshPrimarySelectColor : Color.Empty; }
      set { meshPrimarySelectColor = value; }
    }
    public bool ShouldSerializeMeshPrimarySelectColor()
    {
      return meshPrimarySelectColor != meshPrimarySelectColorInitial;
    }

    internal Color meshPrimaryHighlightSelectColor;
    Color meshPrimaryHighlightSelectColorInitial;
    [ReadOnly(true)]
    [ColorsDisplayNameEx(ColorsAttributeByName.MeshPrimaryHighlightSelectColor)]
    [ColorsDescriptionEx(ColorsAttributeByName.MeshPrimaryHighlightSelectColor)]
    public Color MeshPrimaryHighlightSelectColor
    {
      get { return (scheme == HighlightColorScheme.Custom) ? meshPrimaryHighlightSelectColor : Color.Empty; }
      set { meshPrimaryHighlightSelectColor = value; }
    }
    public bool ShouldSerializeMeshPrimaryHighlightSelectColor()
    {
      return meshPrimaryHighlightSelectColor != meshPrimaryHighlightSelectColorInitial;
    }

    internal Color meshSecondaryHighlightColor;
    Color meshSecondaryHighlightColorInitial;
    [ReadOnly(true)]
    [ColorsDisplayNameEx(ColorsAttributeByName.MeshSecondaryHighlightColor)]
    [ColorsDescriptionEx(ColorsAttributeByName.MeshSecondaryHighlightColor)]
    public Color MeshSecondaryHighlightColor
    {
      get { return (scheme == HighlightColorScheme.Custom) ? meshSecondaryHighlightColor : Color.Empty; }
      set { meshSecondaryHighlightColor = value; }
    }
    public bool ShouldSerializeMeshSecondaryHighlightColor()
    {
      return meshSecondaryHighlightColor != meshSecondaryHighlightColorInitial;
    }

    internal Color meshSecondarySelectColor;
    Color meshSecondarySelectColorInitial;
    [ReadOnly(true)]
    [ColorsDisplayNameEx(ColorsAttributeByName.MeshSecondarySelectColor)]
    [ColorsDescriptionEx(ColorsAttributeByName.MeshSecondarySelectColor)]
    public Color MeshSecondarySelectColor
    {
      get { return (scheme == HighlightColorScheme.Custom) ? meshSecondarySelectColor : Color.Empty; }
      set { meshSecondarySelectColor = value; }
    }
    public bool ShouldSerializeMeshSecondarySelectColor()
    {
      return meshSecondarySelectColor != meshSecondarySelectColorInitial;
    }

    internal Color meshSecondaryHighlightSelectColor;
    Color meshSecondaryHighlightSelectColorInitial;
    [ReadOnly(true)]
    [ColorsDisplayNameEx(ColorsAttributeByName.MeshSecondaryHighlightSelectColor)]
    [ColorsDescriptionEx(ColorsAttributeByName.MeshSecondaryHighlightSelectColor)]
    public Color MeshSecondaryHighlightSelectColor
    {
      get { return (scheme == HighlightColorScheme.Custom) ? meshSecondaryHighlightSelectColor : Color.Empty; }
      set { meshSecondaryHighlightSelectColor = value; }
    }
    public bool ShouldSerializeMeshSecondaryHighlightSelectColor()
    {
      return meshSecondaryHighlightSelectColor != meshSecondaryHighlightSelectColorInitial;
    }

    /// <summary>
    /// Every scheme holds the custom mesh colours saved in UserSettings (shown only under Custom);
    /// they are also the baselines.
    /// </summary>
    internal MeshHighlightColorsSettings(ColorsSettings parent, HighlightColorScheme scheme)
    {
      this.parent = parent;
      this.scheme = scheme;
      meshPrimaryHighlightColorInitial = meshPrimaryHighlightColor = UserSettings.Default.MeshPrimaryHighlightColor;
      meshPrimarySelectColorInitial = meshPrimarySelectColor = UserSettings.Default.MeshPrimarySelectColor;
      meshPrimaryHighlightSelectColorInitial = meshPrimaryHighlightSelectColor = UserSettings.Default.MeshPrimaryHighlightSelectColor;
      meshSecondaryHighlightColorInitial = meshSecondaryHighlightColor = UserSettings.Default.MeshSecondaryHighlightColor;
      meshSecondarySelectColorInitial = meshSecondarySelectColor = UserSettings.Default.MeshSecondarySelectColor;
      meshSecondaryHighlightSelectColorInitial = meshSecondaryHighlightSelectColor = UserSettings.Default.MeshSecondaryHighlightSelectColor;
    }

    internal string SchemeName
    {
      get { return ColorsSettings.GetHighlightColorSchemeName(scheme); }
    }

    internal bool Reset()
    {
      bool c = false;
      
      // Each colour is compared before it is assigned, so the result reports whether anything
      // actually changed.
      if (meshPrimaryHighlightColor != CustomHighlightColors.MeshPrimaryHighlightColor)
      {
        meshPrimaryHighlightColor = CustomHighlightColors.MeshPrimaryHighlightColor;
        c = true;
      }
     
      if (meshPrimarySelectColor != CustomHighlightColors.MeshPrimarySelectColor)
      {
        meshPrimarySelectColor = CustomHighlightColors.MeshPrimarySelectColor;
        c = true;
      }
     
      if (meshPrimaryHighlightSelectColor != CustomHighlightColors.MeshPrimaryHighlightSelectColor)
      {
        meshPrimaryHighlightSelectColor = CustomHighlightColors.MeshPrimaryHighlightSelectColor;
        c = true;
      }
     
      if (meshSecondaryHighlightColor != CustomHighlightColors.MeshSecondaryHighlightColor)
      {
        meshSecondaryHighlightColor = CustomHighlightColors.MeshSecondaryHighlightColor;
        c = true;
      }
     
      if (meshSecondarySelectColor != CustomHighlightColors.MeshSecondarySelectColor)
      {
        meshSecondarySelectColor = CustomHighlightColors.MeshSecondarySelectColor;
        c = true;
      }
      
      if (meshSecondaryHighlightSelectColor != CustomHighlightColors.MeshSecondaryHighlightSelectColor)
      {
        meshSecondaryHighlightSelectColor = CustomHighlightColors.MeshSecondaryHighlightSelectColor;
        c = true;
      }
      
      // Storing the values as the new baselines makes ShouldSerialize return false afterwards;
      // they are written to UserSettings even when nothing changed.
      UserSettings.Default.MeshPrimaryHighlightColor = meshPrimaryHighlightColorInitial = meshPrimaryHighlightColor;
      UserSettings.Default.MeshPrimarySelectColor = meshPrimarySelectColorInitial = meshPrimarySelectColor;
      UserSettings.Default.MeshPrimaryHighlightSelectColor = meshPrimaryHighlightSelectColorInitial = meshPrimaryHighlightSelectColor;
      UserSettings.Default.MeshSecondaryHighlightColor = meshSecondaryHighlightColorInitial = meshSecondaryHighlightColor;
      UserSettings.Default.MeshSecondarySelectColor = meshSecondarySelectColorInitial = meshSecondarySelectColor;
      UserSettings.Default.MeshSecondaryHighlightSelectColor = meshSecondaryHighlightSelectColorInitial = meshSecondaryHighlightSelectColor;

      if (c)
      {
        // The read-only flags are refreshed only when a value changed.
        UpdateColors();
      }

      return c;
    }

    internal void UpdateColors()
    {
      bool readOnly = scheme != HighlightColorScheme.Custom;
      foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
      {
        var readOnlyAttribute = property.Attributes[typeof(ReadOnlyAttribute)] as ReadOnlyAttribute;
        // Setting the private field changes the ReadOnlyAttribute object that this descriptor
        // returns, so colours can be edited only in the Custom scheme; the cast and the field
        // lookup assume every property carries a ReadOnlyAttribute with that field.
        readOnlyAttribute.GetType().GetField("isReadOnly", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(readOnlyAttribute, readOnly);
      }
    }
  }
}
