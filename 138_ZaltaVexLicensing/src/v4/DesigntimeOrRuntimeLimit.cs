using System;
using System.ComponentModel;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>The base of the limits that hold only in a designer (DesigntimeLimit) or only outside one (RuntimeLimit).</summary>
	[Serializable]
	internal abstract class DesigntimeOrRuntimeLimit : Limit
	{
		/// <summary>True while the licensed code is hosted in a designer (the licence manager's design-time mode).</summary>
		protected static bool IsHostedInDesigner(SecureLicenseContext context)
		{
			return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
		}
	}
}
