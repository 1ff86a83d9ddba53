using System;
using System.Linq;

namespace OblaLio.UserInterface
{
  public partial class GraphicsSceneContext
  {
    /// <summary>
    /// Moves the highlight color scheme of the user settings to the next scheme (the one before
    /// when not next; past the last comes the first) and puts it in force in the scenes.
    /// </summary>
    public static void ChangeHighlightScheme(bool next)
    {
      UserSettings.Default.HighlightColorScheme = StepScheme(UserSettings.Default.HighlightColorScheme, next);
      GraphicsScene.UpdateHighLightScheme();
    }

    /// <summary>
    /// As ChangeHighlightScheme, for the mesh highlight color scheme.
    /// </summary>
    public static void ChangeMeshHighlightScheme(bool next)
    {
      UserSettings.Default.MeshHighlightColorScheme = StepScheme(UserSettings.Default.MeshHighlightColorScheme, next);
      GraphicsScene.UpdateMeshHighLightScheme();
    }

    private static HighlightColorScheme StepScheme(HighlightColorScheme scheme, bool next)
    {
      HighlightColorScheme[] schemes = Enum.GetValues(typeof(HighlightColorScheme)).Cast<HighlightColorScheme>().Distinct().OrderBy(s => s).ToArray();
      int index = Array.IndexOf(schemes, scheme);
      index = (index + (next ? 1 : schemes.Length - 1)) % schemes.Length;
      return schemes[index];
    }
  }
}
