using System;
using System.Collections.Generic;


namespace OblaLio.Scripting
{
    /// <summary>
    /// A block of script text; blocks form a chain through NextScriptBlock. As a block of the feature track it
    /// has its moniker and error (IBlockBase) and can be run in the debugger.
    /// </summary>
    public interface IScriptBlock : IBlockBase
    {
        /// <summary>
        /// Begin and end a debug run of the block; the run's exception (null when it ended well) sets __Error.
        /// </summary>
        void __StartDebug();
        void __EndDebug(Exception exception);
        /// <summary>
        /// Update and Combine return a block, which may be a new instance rather than this one.
        /// </summary>
        IScriptBlock Update();
        IScriptContext Context { get; }
        int BlockStart { get; }
        string ScriptBlockText { get; }
        ICollection<string> Lines { get; }
        IScriptBlock NextScriptBlock { get; }
        IScriptBlock Combine();
        /// <summary>
        /// The result of the block's last run; null before it has run.
        /// </summary>
        IBlockResult __Result { get; }
        /// <summary>
        /// The value of the block's named parameter as T; default(T) when the block has no such parameter or its
        /// value is not a T.
        /// </summary>
        T __GetParameter<T>(IFeatureTrackBlockContext context, string name);
        /// <summary>
        /// The blocks grouped under this one, by their script monikers, in their order; each
        /// becomes a child of this block (its __Parent).
        /// </summary>
        void SetChildren(IList<IFeatureTrackScriptMoniker> children);
    }
}
