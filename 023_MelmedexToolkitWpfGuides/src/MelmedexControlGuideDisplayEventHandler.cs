namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// Handles the DisplayGuide routed event of <see cref="MelmedexControlGuides"/>.
    /// </summary>
    public delegate void MelmedexControlGuideDisplayEventHandler(object sender, MelmedexControlGuideDisplayEventArgs e);
}
