/*
 * Carries two options: a nullable ExtrudeType that stays null until assigned, so an unset value
 * can be told apart from every enum value, and a SnapAssociated flag that defaults to false.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
	public class BlockingBlendOptions
	{
		[LocalizedParameter("MergeOptions", "ScriptMergeOptions")]
		public ExtrudeType? MergeOptions
		{
			get;
			set;
		}

		[LocalizedParameter("SnapAssociated", "ScriptSnapAssociated")]
		public bool SnapAssociated
		{
			get;
			set;
		}
	}
}
