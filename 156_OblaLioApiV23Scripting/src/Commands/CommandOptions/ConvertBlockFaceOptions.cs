/*
 * Carries two nullable enum options, element shape and conversion type; each stays null until
 * assigned, so an unset option can be told apart from every enum value.
 */
using OblaLio.Api.V23.Geometry;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
	public class ConvertBlockFaceOptions
	{
		[LocalizedParameter("ElementShape", "ScriptElementShape")]
		public ElementShapeType? ElementShape
		{
			get;
			set;
		}

		[LocalizedParameter("ConvertType", "ScriptConvertType")]
		public ConvertBlockType? ConvertType
		{
			get;
			set;
		}
	}
}
