namespace Melmedex.Toolkit.Wpf.Controls.ColorPicker
{
    /// <summary>
    /// The color model a color picker edits in.
    /// </summary>
    public enum MelmedexColorModels
    {
        RedGreenBlue,
        HueSaturationBrightness
    }
}
