/*
 * Builds a pull mini toolbar; its constructor adds the common button row.
 */
namespace OblaLio
{
  internal class PullPointMiniToolbar : BasePullMiniToolbar
  {
    public PullPointMiniToolbar()
    {
      AddCommonButtonRow();
    }

  }
}
