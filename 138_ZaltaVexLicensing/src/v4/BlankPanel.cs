using System;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>An empty page the licensing form shows while it has no panel; it is never stacked.</summary>
	internal class BlankPanel : SuperFormPanel
	{
		public BlankPanel()
		{
		}
	}
}
