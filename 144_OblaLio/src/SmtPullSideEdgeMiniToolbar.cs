namespace OblaLio
{
    using DevComponents.DotNetBar;

    /// <summary>
    /// Mini toolbar of the pull tool on a sheet metal part; like the other sheet metal pull
    /// toolbars it stacks the shared button row in a single column.
    /// </summary>
    internal class SmtPullSideEdgeMiniToolbar : BasePullMiniToolbar
    {
        public SmtPullSideEdgeMiniToolbar()
        {
            ItemContainer.LayoutOrientation = eOrientation.Vertical;
            AddCommonButtonRow();
        }
    }
}
