/*
 * Carries one DoProjection flag, which is false unless a caller sets it.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
	public class RevolveBlockFaceOptions
	{
		[LocalizedParameter("DoProjection", "ScriptDoProjection")]
		public bool DoProjection
		{
			get;
			set;
		}
	}
}
