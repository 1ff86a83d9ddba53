namespace OblaLio
{
    /// <summary>
    /// Mini toolbar of the pull tool; it shows the shared button row.
    /// </summary>
    internal class PullEdgeMiniToolbar : BasePullMiniToolbar
    {
        public PullEdgeMiniToolbar()
        {
            AddCommonButtonRow();
        }
    }
}
