namespace Melmedex.Toolkit.Wpf.Styles.ResourceKeys
{
    /// <summary>
    /// The type every toolkit <see cref="System.Windows.ComponentResourceKey"/> names, so the toolkit's keys
    /// share one scope (keyed by name) in the theme dictionaries.
    /// </summary>
    public static class MelmedexToolkitResourceKey
    {
    }
}
