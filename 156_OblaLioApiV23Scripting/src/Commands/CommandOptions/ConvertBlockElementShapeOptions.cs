/*
 * Carries one ElementShapeType option, which holds the enum's zero value until assigned.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
	public class ConvertBlockElementShapeOptions
	{
		[LocalizedParameter("ElementShape", "ScriptElementShape")]
		public ElementShapeType ElementShape
		{
			get;
			set;
		}
	}
}
