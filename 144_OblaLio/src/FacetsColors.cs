/*
 * Holds the facet colour options: one highlight setting per named scheme, the one now chosen, and
 * the mesh back-face settings and colour. The constructor fills a table with three schemes and
 * takes the one named by the saved UserSettings scheme as both current and baseline. A property
 * grid can then switch MeshHighlightColorsSettings to another table entry, and
 * ShouldSerializeMeshHighlightColorsSettings reports that switch. Reset reverts the current
 * highlight entry and then the two stored back-face values, and returns true if any of them
 * differed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.Design;
using OblaLio.UserInterface;

namespace OblaLio
{
  [TypeConverter(typeof (FacetsColorsConverter))]
  internal class FacetsColors
  {
    internal ColorsSettings parent;

    internal Dictionary<string, MeshBackFaceSettings> meshBackFaceTable;
    internal Dictionary<string, MeshHighlightColorsSettings> meshHighlightColorSchemeTable;

    /// <summary>
    /// One mesh highlight setting per named scheme; the one saved in UserSettings is current and
    /// the baseline.
    /// </summary>
    internal FacetsColors(ColorsSettings parent)
    {
      this.parent = parent;
      meshHighlightColorSchemeTable = new Dictionary<string, MeshHighlightColorsSettings>();
      // The table ends up with exactly three entries, one per scheme listed here. Dictionary.Add
      // throws if two schemes map to the same name.
      foreach (HighlightColorScheme scheme in new[] { HighlightColorScheme.Classic, HighlightColorScheme.Default, HighlightColorScheme.Custom })
        meshHighlightColorSchemeTable.Add(ColorsSettings.GetHighlightColorSchemeName(scheme), new MeshHighlightColorsSettings(parent, scheme));
      // The saved scheme must map to one of the three names added above, or the indexer throws
      // KeyNotFoundException.
      initialMeshHighlightColorsSettings = meshHighlightColorsSettings =
        meshHighlightColorSchemeTable[ColorsSettings.GetHighlightColorSchemeName(UserSettings.Default.MeshHighlightColorScheme)];
      meshBackFaceSettings = new MeshBackFaceSettings();
      initialMeshBackFaceColor = meshBackFaceColor = UserSettings.Default.MeshBackFaceColor;
    }

    private MeshBackFaceSettings meshBackFaceSettings;
    [ColorsDisplayNameEx(ColorsAttributeByName.MeshBackFace)]
    [ColorsDescriptionEx(ColorsAttributeByName.MeshBackFace)]
    [ReadOnly(false)]
    public MeshBackFaceSettings MeshBackFaceSettings
    {
      get { return meshBackFaceSettings; }
      set { meshBackFaceSettings = value; }
    }
    public bool ShouldSerializeMeshBackFaceSettings()
    {
      return meshBackFaceSettings.ShouldSerializeMeshBackFaceSettings();
    }

    private MeshHighlightColorsSettings meshHighlightColorsSettings;
    private MeshHighlightColorsSettings initialMeshHighlightColorsSettings;
    [ColorsDisplayNameEx(ColorsAttributeByName.MeshHighlight)]
    [ColorsDescriptionEx(ColorsAttributeByName.MeshHighlight)]
    [ReadOnly(false)]
    public MeshHighlightColorsSettings MeshHighlightColorsSettings
    {
      get { return meshHighlightColorsSettings; }
      set { meshHighlightColorsSettings = value; }
    }
    public bool ShouldSerializeMeshHighlightColorsSettings()
    {
      // This compares object identity, not colours. Choosing another scheme and then the first one
      // again gives false, and editing colours inside the same entry does not count here.
      return !ReferenceEquals(meshHighlightColorsSettings, initialMeshHighlightColorsSettings);
    }

    internal Color initialMeshBackFaceColor;
    internal Color meshBackFaceColor;

    internal bool Reset()
    {
      // The highlight entry's own Reset sets the starting value, so a change there alone is enough
      // to return true.
      bool hasChanges = MeshHighlightColorsSettings.Reset();

      UserSettings.Default.Reset("MeshBackFaceColorEnabled");
      // The back-face flag is copied from the reset setting only when it differs, so hasChanges
      // reflects a real change.
      if (MeshBackFaceSettings.enabled != UserSettings.Default.MeshBackFaceColorEnabled)
      {
        MeshBackFaceSettings.enabled = UserSettings.Default.MeshBackFaceColorEnabled;
        hasChanges = true;
      }

      UserSettings.Default.Reset("MeshBackFaceColor");
      // Comparing ToArgb values ignores colour names. A named colour and an unnamed colour with
      // the same ARGB value count as unchanged, although Color's == would call them different.
      int color = meshBackFaceColor.ToArgb();
      if (color != UserSettings.Default.MeshBackFaceColor.ToArgb())
      {
        // The baseline moves along with the current colour, so the reset value becomes the new
        // reference point.
        initialMeshBackFaceColor = meshBackFaceColor = UserSettings.Default.MeshBackFaceColor;
        hasChanges = true;
      }
      return hasChanges;
    }
  }
}
