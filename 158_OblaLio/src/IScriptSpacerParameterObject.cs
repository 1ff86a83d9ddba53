/*
 * A spacer script parameter with a settable integer height.
 */
namespace OblaLio
{
	public interface IScriptSpacerParameterObject : IScriptParameterObject
	{
		int Height {get; set;}
	}
}
