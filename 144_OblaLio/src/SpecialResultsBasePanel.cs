/*
 * Base panel that applies the minimal control colours once it has loaded.
 */
using System;
using OblaLio.UIFoundation;

namespace OblaLio
{
	public class SpecialResultsBasePanel : BasePanel
	{
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			MinimalHelper.Instance.SetMinimalControlColors(this, true, false);
		}
	}
}
