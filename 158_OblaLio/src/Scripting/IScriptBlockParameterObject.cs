/*
 * Declares a Try-style call that sets a block parameter's dependencies from a new expression value
 * within a block context.
 */
namespace OblaLio.Scripting
{
	public interface IScriptBlockParameterObject
	{
		bool TrySetDependencies(IBlockBase self, IExpressionValue newValue, IFeatureTrackBlockContext context);
	}
}
