/*
 * Sorts feature-track block view models into a BlockType: GetBlockType returns Parameter for
 * parameter and parameter-start blocks and ExecutableBlock for every other block, null included,
 * because the discard arm matches anything.
 */
using RalvoLio.ViewModels.Script;
using OblaLio.Scripting;

namespace Melmedex.HistoryTracking.Managers
{
    public static class FeatureTrackBlockHelper
    {
        public enum BlockType
        {
            Variable = 0,
            Parameter = 1,
            ExecutableBlock = 2,
            NonExecutableBlock = 3
        }
        public static BlockType GetBlockType(IFeatureTrackBlockViewModel block) => block switch
        {
            IFeatureTrackParameterStartBlockViewModel _ => BlockType.Parameter,
            IFeatureTrackParameterBlockViewModel _=> BlockType.Parameter,
            _ => BlockType.ExecutableBlock,
        };

    }
}
