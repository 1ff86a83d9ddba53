/*
 * Declares a parameterless callback that returns an object, unlike ReplayBlockRun, which returns
 * nothing.
 */
namespace OblaLio.Scripting
{
	public delegate object ParameterBlockRun();
}
