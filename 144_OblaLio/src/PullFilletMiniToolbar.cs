namespace OblaLio
{
    using DevComponents.DotNetBar;

    /// <summary>
    /// Mini toolbar of the pull tool on a fillet: the radius, shown in a box bound to the pull
    /// tool's EditOffset command (which applies a typed radius), above the shared button row.
    /// </summary>
    internal class PullFilletMiniToolbar : BasePullMiniToolbar
    {
        public PullFilletMiniToolbar(string radius)
        {
            ItemContainer.LayoutOrientation = eOrientation.Vertical;
            ItemContainer.AddContainer(eOrientation.Horizontal).AddComboBox("EditOffset", radius);
            AddCommonButtonRow();
        }
    }
}
