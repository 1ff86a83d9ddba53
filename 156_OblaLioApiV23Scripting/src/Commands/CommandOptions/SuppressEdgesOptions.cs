/*
 * Carries one IsUnSuppress flag, which defaults to false until set.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
	public class SuppressEdgesOptions
	{
		[LocalizedParameter("IsUnSuppress", "ScriptIsUnSuppress")]
		public bool IsUnSuppress
		{
			get;
			set;
		}
	}
}
