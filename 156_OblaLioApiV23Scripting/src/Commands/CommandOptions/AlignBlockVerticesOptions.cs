/*
 * Carries one AlignVerticesType option, left at the enum's zero value until assigned.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
	public class AlignBlockVerticesOptions
	{
		[LocalizedParameter("AlignType", "ScriptAlignType")]
		public AlignVerticesType AlignType
		{
			get;
			set;
		}
	}
}
