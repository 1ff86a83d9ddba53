/*
 * Holds brushes for the face highlight and select colors, taken from the user settings.
 * UpdateColorResources rewrites all six entries under their ColorResourceKeys, and a color scheme
 * change runs it again so bound resources pick up the new brushes.
 */
using System;
using System.Drawing;
using System.Windows.Media;
using RalvoLio.ViewModels;

namespace OblaLio.ViewModels
{
    internal class ColorResourceDictionary:System.Windows.ResourceDictionary
    {
        private void OnColorSchemeChanged(object sender, EventArgs e)
        {
            UpdateColorResources();
        }
        /// <summary>
        /// Converts a System.Drawing color to a WPF solid brush, keeping alpha, red, green and blue
        /// unchanged; each call makes a new brush.
        /// </summary>
        private static System.Windows.Media.Brush Brush(System.Drawing.Color color)
        {
            return new SolidColorBrush(System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B));
        }
        private void UpdateColorResources()
        {
            this[ColorResourceKeys.FacePrimaryHighlightColor] = Brush(UserSettings.Default.FacePrimaryHighlightColor);
            this[ColorResourceKeys.FacePrimaryHighlightSelectColor] = Brush(UserSettings.Default.FacePrimaryHighlightSelectColor);
            this[ColorResourceKeys.FacePrimarySelectColor] = Brush(UserSettings.Default.FacePrimarySelectColor);
            this[ColorResourceKeys.FaceSecondaryHighlightColor] = Brush(UserSettings.Default.FaceSecondaryHighlightColor);
            this[ColorResourceKeys.FaceSecondaryHighlightSelectColor] = Brush(UserSettings.Default.FaceSecondaryHighlightSelectColor);
            this[ColorResourceKeys.FaceSecondarySelectColor] = Brush(UserSettings.Default.FaceSecondarySelectColor);
        }
    }
}
