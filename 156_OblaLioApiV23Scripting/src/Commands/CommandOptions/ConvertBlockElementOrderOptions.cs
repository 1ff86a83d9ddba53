/*
 * Carries one UseMidsideNodes flag, which stays false unless a caller sets it.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
	public class ConvertBlockElementOrderOptions
	{
		[LocalizedParameter("UseMidsideNodes", "ScriptUseMidsideNodes")]
		public bool UseMidsideNodes
		{
			get;
			set;
		}
	}
}
