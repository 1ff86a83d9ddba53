/*
 * Turns selected LegacyBehavior version constants into boolean switches: each property calls
 * LegacyBehavior.IsCurrent on every read, so it follows later changes to the active version,
 * IgnoreLegacy and ForceCurrentBehavior.
 */
using System.Diagnostics;

namespace OblaLio
{
	public static class LegacyHelper
	{
		public static bool NewSectionModes
		{
			get { return LegacyBehavior.IsCurrent(LegacyBehavior.NewSectionModes); }
		}

		public static bool NewLaminarEdgePullHandles
		{
			get { return LegacyBehavior.IsCurrent(LegacyBehavior.NewLaminarEdgePullHandles); }
		}

		public static bool NewSheetMetal
		{
			get { return LegacyBehavior.IsCurrent(LegacyBehavior.NewSheetMetal); }
		}

		public static bool SheetMetalTabRework
		{
			get { return LegacyBehavior.IsCurrent(LegacyBehavior.SheetMetalTabRework); }
		}

		public static bool UpselectPatternMembers
		{
			get { return LegacyBehavior.IsCurrent(LegacyBehavior.UpselectPatternMembers); }
		}

		public static bool ReverseEngineeringFeatures
		{
			get { return LegacyBehavior.IsCurrent(LegacyBehavior.ReverseEngineeringFeatures); }
		}

		/// <summary>
		/// Calls to this method are dropped from builds without the DEBUG symbol, and its body is
		/// empty.
		/// </summary>
		[Conditional("DEBUG")]
		public static void EnsureLegacyBehavior(double version)
		{
		}
	}
}
