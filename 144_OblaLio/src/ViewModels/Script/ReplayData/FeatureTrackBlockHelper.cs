/*
 * Sorts feature-track blocks into kinds so that drops can be limited to blocks of the same kind.
 */
using OblaLio.Geometry;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;

namespace OblaLio.ViewModels.Script.ReplayData
{
    public static class FeatureTrackBlockHelper
    {
        public enum BlockType
        {
            Variable,
            Parameter,
            ExecutableBlock,
            NonExecutableBlock
        }
        /// <summary>
        /// Parameter start and parameter blocks map to Parameter and every other block maps to
        /// ExecutableBlock, so Variable and NonExecutableBlock are never returned.
        /// </summary>
        public static BlockType GetBlockType(IFeatureTrackBlockViewModel block)
        {
            if (block is FeatureTrackParameterStartBlockViewModel || block is FeatureTrackParameterBlockViewModel)
                return BlockType.Parameter;
            return BlockType.ExecutableBlock;
        }

    }
}
