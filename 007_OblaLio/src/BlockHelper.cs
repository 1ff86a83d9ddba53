namespace OblaLio
{
    public static class BlockHelper
    {
        public static IBlock GetOriginalBlock(IBlock block, IEvalContext context)
        {
            if (block == null || context == null)
            {
                return null;
            }

            // Already in the requested context, so the block is its own original and no search is
            // needed.
            if (block.Context == context)
            {
                return block;
            }

            var pres = Presentation.GetPresentation(context);
            // A child matches when its definition's OriginalId equals the given block's
            // PersistentId. The first match wins, and null means no child in this presentation
            // came from the block.
            foreach (var child in pres.GetChildren<IBlock>())
            {
                if (child.Definition.OriginalId == block.Definition.PersistentId)
                {
                    return child;
                }
            }

            return null;
        }

        public static IBlockInstance TryGetBlockInstanceOfOccurrence(IEvaluation eval)
        {
            var blockInstance = eval as IBlockInstance;
            // Occurrences are excluded here so they take the occurrence path below and yield their
            // immediate instance instead of themselves.
            if (blockInstance != null && !(blockInstance is IBlockInstanceOcc))
                return blockInstance;

            var occurance = eval as IOccurrence;
            if (occurance != null)
            {
                blockInstance = occurance.ImmediateInstance as IBlockInstance;
                if (blockInstance != null)
                {
                    return blockInstance;
                }
            }

            // If we get here, this evaluation isn't valid as a block selection, we shouldn't allow it.
            return null;
        }


        public static IBlockInstance GetBlockInstance(IEvaluation eval)
        {
            if (eval == null)
            {
                return null;
            }

            var block = eval.GetParentOrSelf<IBlockInstance>();
            if (block != null)
            {
                // When the enclosing instance is an occurrence, its immediate instance is
                // returned. If that lookup fails, the enclosing instance is returned as found.
                return TryGetBlockInstanceOfOccurrence(block) ?? block;
            }

            // No instance encloses the selection, so the selection itself may still be an
            // occurrence.
            block = TryGetBlockInstanceOfOccurrence(eval);
            if (block != null)
            {
                return block;
            }

            // If we get here there's not a block under this selection, we shouldn't allow it.
            // or it is a block selection we shouldn't care about
            return null;
        }
    }
}
