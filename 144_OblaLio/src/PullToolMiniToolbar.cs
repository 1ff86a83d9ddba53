namespace OblaLio
{
    /// <summary>
    /// Mini toolbar of the pull tool; it shows the shared button row.
    /// </summary>
    internal class PullToolMiniToolbar : BasePullMiniToolbar
    {
        public PullToolMiniToolbar()
        {
            AddCommonButtonRow();
        }
    }
}
