namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// Handles the NavigatorUpdated routed event of <see cref="MelmedexControlGuides"/>.
    /// </summary>
    public delegate void MelmedexControlGuideNavigatorUpdatedEventHandler(object sender, MelmedexControlGuideNavigatorUpdatedEventArgs e);
}
