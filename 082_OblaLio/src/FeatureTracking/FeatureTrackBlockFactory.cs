using OblaLio.Scripting;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// Creates the blocks of a feature track, each under the script moniker of its view and a name.
    /// </summary>
    public class FeatureTrackBlockFactory
    {
        public static FeatureTrackBlockFactory Instance { get; } = new FeatureTrackBlockFactory();

        FeatureTrackBlockFactory()
        {
        }

        public StartBlock CreateStartBlock(IFeatureTrackScriptMoniker moniker, string name)
        {
            return new StartBlock(moniker, name);
        }

        /// <summary>
        /// A script block holds recorded commands, so it is created read-only with tracking on.
        /// </summary>
        public ReadonlyScriptBlock CreateScriptBlock(IFeatureTrackScriptMoniker moniker, string name, IFeatureTrackBlockContext context = null)
        {
            return new ReadonlyScriptBlock(moniker, name, context);
        }

        public ExpressionBlock CreateVariableBlock(IFeatureTrackScriptMoniker moniker, string name)
        {
            return new ExpressionBlock(moniker, name);
        }

        public MethodBlock CreateMethodBlock(IFeatureTrackScriptMoniker moniker, string name, IFeatureTrackBlockContext context = null)
        {
            return new MethodBlock(moniker, name, context);
        }

        public ParameterBlock CreateParameterBlock(IFeatureTrackScriptMoniker moniker, string name)
        {
            return new ParameterBlock(moniker, name);
        }
    }
}
