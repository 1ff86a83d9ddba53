namespace OblaLio.Scripting
{
    /// <summary>
    /// Finds the script block an object of a feature track belongs to from its moniker.
    /// </summary>
    public static class ScriptBlockHelper
    {
        /// <summary>
        /// The block the moniker names, or the block that holds what it names: a parameter's moniker leads through
        /// its parents (IHasParentMoniker) up to its block. Null when there is no context or no block is found.
        /// </summary>
        public static IBlockBase GetBlock(this IFeatureTrackMoniker moniker, IFeatureTrackBlockContext context)
        {
            if (context == null)
                return null;
            for (IFeatureTrackMoniker current = moniker; current != null; current = (current as IHasParentMoniker)?.Parent)
            {
                if (context.BlockTracker.TryGetBlock(current, out IBlockBase block) && block != null)
                    return block;
                if (current.TryResolve(context, out IFeatureTrackObject resolved) && resolved is IBlockBase resolvedBlock)
                    return resolvedBlock;
            }
            return null;
        }

        /// <summary>
        /// The parameter of the block with the given name, from the block's parsed script.
        /// </summary>
        public static bool TryGetParameter(this IBlockBase block, string name, out IScriptBlockParameterBase parameter)
        {
            parameter = null;
            return block.__ScriptInfo != null && block.__ScriptInfo.TryGetParameter(name, out parameter);
        }

        /// <summary>
        /// The same, for callers that take the parameter as a feature track object.
        /// </summary>
        public static bool TryGetParameter(this IBlockBase block, string name, out IFeatureTrackObject parameter)
        {
            bool found = block.TryGetParameter(name, out IScriptBlockParameterBase blockParameter);
            parameter = blockParameter;
            return found;
        }
    }
}
