/*
 * Declares a factory that builds feature-track blocks in pairs: each TryCreate method returns a
 * bool for success and hands back, through out parameters, a view object and its matching block.
 * The tool, script, variable, method and parameter creators take script text plus a name, title or
 * description. The start, parameter-start and sketch creators take no input. OnOpen is a separate
 * call with no arguments and no result.
 */
namespace OblaLio.Scripting
{
    public interface IFeatureTrackViewFactory
    {
        bool TryCreateToolBlock(string script, string name, bool viewOnly, bool forceDouble, out IFeatureTrackBlockViewBase model, out IBlockBase block);
        /// <summary>
        /// Callers that leave out the last two arguments get recorded set to true and the block
        /// name "B".
        /// </summary>
        bool TryCreateScriptBlock(string script, string description, out IFeatureTrackBlockViewBase model, out IBlockBase block, bool recorded=true, string blockName="B");
        bool TryCreateVariableBlock(string script, string name, out IFeatureTrackBlockViewBase model, out IBlockBase block);
        bool TryCreateMethodBlock(string script, string name, bool viewOnly, bool forceDouble, out IFeatureTrackBlockViewBase model, out IBlockBase block);
        bool TryCreateParameterBlock(string script, string title, out IFeatureTrackBlockViewBase model, out IBlockBase block);
        bool TryCreateStartBlock(out IFeatureTrackBlockViewBase model, out IBlockBase block);
        bool TryCreateParameterStartBlock(out IFeatureTrackBlockViewBase model, out IBlockBase block);
        bool TryCreateToolboxGroupBlock(string description, out IFeatureTrackBlockViewBase model, out IBlockBase block);
        bool TryCreateGroupBlock(string description, out IFeatureTrackBlockViewBase model, out IBlockBase block);
        bool TryCreateSketchBlock(out IFeatureTrackBlockViewBase model, out IBlockBase block);
        void OnOpen();
    }
}
