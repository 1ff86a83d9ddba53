/*
 * Holds the six face highlight and select colours for one highlight scheme, each as a current
 * value plus a baseline taken from UserSettings. Each getter shows its colour only when the scheme
 * is Custom and returns Color.Empty for the others, while the setters always store the value. Each
 * ShouldSerialize method compares the stored value with its baseline. Reset copies the
 * CustomHighlightColors values into all six, writes them to UserSettings and the baselines, and
 * then calls UpdateColors if any value changed. UpdateColors switches the ReadOnly attribute of
 * every public property so that a property grid allows edits only under Custom.
 */
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms.Design;
using OblaLio.UserInterface;

namespace OblaLio
{
  [TypeConverter(typeof(HighlightColorsSettingsConverter))]
  class HighlightColorsSettings
  {
    ColorsSettings parent;
    /// <summary>
    /// The scheme controls both what the getters return and the read-only state that UpdateColors
    /// sets.
    /// </summary>
    internal HighlightColorScheme scheme;

    /// <summary>
    /// Each colour follows the same pattern: an internal working field, a private baseline and a
    /// public property with its ShouldSerialize method.
    /// </summary>
    internal Color facePrimaryHighlightColor;
    Color facePrimaryHighlightColorInitial;
    [ReadOnly(true)]
    [ColorsDisplayNameEx(ColorsAttributeByName.FacePrimaryHighlightColor)]
    [ColorsDescriptionEx(ColorsAttributeByName.FacePrimaryHighlightColor)]
    public Color FacePrimaryHighlightColor
    {
      // For example, with the Classic scheme this returns Color.Empty even though the field holds
      // the saved custom colour. Assigning a value still changes the field, and Custom then shows
      // it.
      get { return (scheme == HighlightColorScheme.Custom) ? facePrimaryHighlightColor : Color.Empty; }
      set { facePrimaryHighlightColor = value; }
    }
    public bool ShouldSerializeFacePrimaryHighlightColor()
    {
      // This compares the field rather than the getter, so a change counts even while the scheme
      // hides the colour. Color's != also compares names, so a named colour and an equal unnamed
      // ARGB colour count as different.
      return facePrimaryHighlightColor != facePrimaryHighlightColorInitial;
    }

    internal Color facePrimarySelectColor;
    Color facePrimarySelectColorInitial;
    [ReadOnly(true)]
    [ColorsDisplayNameEx(ColorsAttributeByName.FacePrimarySelectColor)]
    [ColorsDescriptionEx(ColorsAttributeByName.FacePrimarySelectColor)]
    public Color FacePrimarySelectColor
    {
      get { return (scheme == HighlightColorScheme.Custom) ? facePrimarySelectColor : Color.Empty; }
      set { facePrimarySelectColor = value; }
    }
    public bool ShouldSerializeFacePrimarySelectColor()
    {
      return facePrimarySelectColor != facePrimarySelectColorInitial;
    }

    internal Color facePrimaryHighlightSelectColor;
    Color facePrimaryHighlightSelectColorInitial;
    [ReadOnly(true)]
    [ColorsDisplayNameEx(ColorsAttributeByName.FacePrimaryHighlightSelectColor)]
    [ColorsDescriptionEx(ColorsAttributeByName.FacePrimaryHighlightSelectColor)]
    public Color FacePrimaryHighlightSelectColor
    {
      get { return (scheme == HighlightColorScheme.Custom) ? facePrimaryHighlightSelectColor : Color.Empty; }
      set { facePrimaryHighlightSelectColor = value; }
    }
    public bool ShouldSerializeFacePrimaryHighlightSelectColor()
    {
      return facePrimaryHighlightSelectColor != facePrimaryHighlightSelectColorInitial;
    }

    internal Color faceSecondaryHighlightColor;
    Color faceSecondaryHighlightColorInitial;
    [ReadOnly(true)]
    [ColorsDisplayNameEx(ColorsAttributeByName.FaceSecondaryHighlightColor)]
    [ColorsDescriptionEx(ColorsAttributeByName.FaceSecondaryHighlightColor)]
    public Color FaceSecondaryHighlightColor
    {
      get { return (scheme == HighlightColorScheme.Custom) ? faceSecondaryHighlightColor : Color.Empty; }
      set { faceSecondaryHighlightColor = value; }
    }
    public bool ShouldSerializeFaceSecondaryHighlightColor()
    {
      return faceSecondaryHighlightColor != faceSecondaryHighlightColorInitial;
    }

    internal Color faceSecondarySelectColor;
    Color faceSecondarySelectColorInitial;
    [ReadOnly(true)]
    [ColorsDisplayNameEx(ColorsAttributeByName.FaceSecondarySelectColor)]
    [ColorsDescriptionEx(ColorsAttributeByName.FaceSecondarySelectColor)]
    public Color FaceSecondarySelectColor
    {
      get { return (scheme == HighlightColorScheme.Custom) ? faceSecondarySelectColor : Color.Empty; }
      set { faceSecondarySelectColor = value; }
    }
    public bool ShouldSerializeFaceSecondarySelectColor()
    {
      return faceSecondarySelectColor != faceSecondarySelectColorInitial;
    }

    internal Color faceSecondaryHighlightSelectColor;
    Color faceSecondaryHighlightSelectColorInitial;
    [ReadOnly(true)]
    [ColorsDisplayNameEx(ColorsAttributeByName.FaceSecondaryHighlightSelectColor)]
    [ColorsDescriptionEx(ColorsAttributeByName.FaceSecondaryHighlightSelectColor)]
    public Color FaceSecondaryHighlightSelectColor
    {
      get { return (scheme == HighlightColorScheme.Custom) ? faceSecondaryHighlightSelectColor : Color.Empty; }
      set { faceSecondaryHighlightSelectColor = value; }
    }
    public bool ShouldSerializeFaceSecondaryHighlightSelectColor()
    {
      return faceSecondaryHighlightSelectColor != faceSecondaryHighlightSelectColorInitial;
    }

    /// <summary>
    /// Every scheme holds the custom colours saved in UserSettings (shown only under Custom);
    /// they are also the baselines.
    /// </summary>
    internal HighlightColorsSettings(ColorsSettings parent, HighlightColorScheme scheme)
    {
      this.parent = parent;
      this.scheme = scheme;
      facePrimaryHighlightColorInitial = facePrimaryHighlightColor = UserSettings.Default.FacePrimaryHighlightColor;
      facePrimarySelectColorInitial = facePrimarySelectColor = UserSettings.Default.FacePrimarySelectColor;
      facePrimaryHighlightSelectColorInitial = facePrimaryHighlightSelectColor = UserSettings.Default.FacePrimaryHighlightSelectColor;
      faceSecondaryHighlightColorInitial = faceSecondaryHighlightColor = UserSettings.Default.FaceSecondaryHighlightColor;
      faceSecondarySelectColorInitial = faceSecondarySelectColor = UserSettings.Default.FaceSecondarySelectColor;
      faceSecondaryHighlightSelectColorInitial = faceSecondaryHighlightSelectColor = UserSettings.Default.FaceSecondaryHighlightSelectColor;
    }

    /// <summary>
    /// Being internal, this property is not among the public properties that TypeDescriptor
    /// returns, so UpdateColors leaves it alone.
    /// </summary>
    internal string SchemeName
    {
      get { return ColorsSettings.GetHighlightColorSchemeName(scheme); }
    }

    internal bool Reset()
    {
      // c becomes true if at least one of the six colours differs from the value in
      // CustomHighlightColors.
      bool c = false;
      
      if (facePrimaryHighlightColor != CustomHighlightColors.FacePrimaryHighlightColor)
      {
        facePrimaryHighlightColor = CustomHighlightColors.FacePrimaryHighlightColor;
        c = true;
      }
     
      if (facePrimarySelectColor != CustomHighlightColors.FacePrimarySelectColor)
      {
        facePrimarySelectColor = CustomHighlightColors.FacePrimarySelectColor;
        c = true;
      }
     
      if (facePrimaryHighlightSelectColor != CustomHighlightColors.FacePrimaryHighlightSelectColor)
      {
        facePrimaryHighlightSelectColor = CustomHighlightColors.FacePrimaryHighlightSelectColor;
        c = true;
      }
     
      if (faceSecondaryHighlightColor != CustomHighlightColors.FaceSecondaryHighlightColor)
      {
        faceSecondaryHighlightColor = CustomHighlightColors.FaceSecondaryHighlightColor;
        c = true;
      }
     
      if (faceSecondarySelectColor != CustomHighlightColors.FaceSecondarySelectColor)
      {
        faceSecondarySelectColor = CustomHighlightColors.FaceSecondarySelectColor;
        c = true;
      }
      
      if (faceSecondaryHighlightSelectColor != CustomHighlightColors.FaceSecondaryHighlightSelectColor)
      {
        faceSecondaryHighlightSelectColor = CustomHighlightColors.FaceSecondaryHighlightSelectColor;
        c = true;
      }
      
      // These writes run whether or not anything changed. Afterwards UserSettings, each baseline
      // and each field hold the same value, so every ShouldSerialize method returns false until
      // the next edit.
      UserSettings.Default.FacePrimaryHighlightColor = facePrimaryHighlightColorInitial = facePrimaryHighlightColor;
      UserSettings.Default.FacePrimarySelectColor = facePrimarySelectColorInitial = facePrimarySelectColor;
      UserSettings.Default.FacePrimaryHighlightSelectColor = facePrimaryHighlightSelectColorInitial = facePrimaryHighlightSelectColor;
      UserSettings.Default.FaceSecondaryHighlightColor = faceSecondaryHighlightColorInitial = faceSecondaryHighlightColor;
      UserSettings.Default.FaceSecondarySelectColor = faceSecondarySelectColorInitial = faceSecondarySelectColor;
      UserSettings.Default.FaceSecondaryHighlightSelectColor = faceSecondaryHighlightSelectColorInitial = faceSecondaryHighlightSelectColor;

      // The read-only flags are refreshed only when a colour changed, so a reset that changes
      // nothing leaves them as they were.
      if (c)
      {
        UpdateColors();
      }

      return c;
    }

    internal void UpdateColors()
    {
      // Only Custom makes the colours editable. Classic and Default make them read-only.
      bool readOnly = scheme != HighlightColorScheme.Custom;
      // TypeDescriptor returns the public properties, which here are the six colours, each
      // declared with ReadOnly(true).
      foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
      {
        var readOnlyAttribute = property.Attributes[typeof(ReadOnlyAttribute)] as ReadOnlyAttribute;
        // ReadOnlyAttribute offers no setter, so reflection writes its private isReadOnly field on
        // the attribute instance the descriptor returns, and the grid then treats the property as
        // editable or not.
        readOnlyAttribute.GetType().GetField("isReadOnly", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(readOnlyAttribute, readOnly);
      }
    }
  }
}
