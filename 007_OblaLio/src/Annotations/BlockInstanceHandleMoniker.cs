using System;
using OblaLio.Collections;

namespace OblaLio.Annotations
{
    /// <summary>
    /// A serializable object that uniquely identifies an evaluation of the specified type.
    /// </summary>
    [Serializable]
    class BlockInstanceHandleMoniker<TEvaluation> : ImplicitEvalMonikerBase<IBlockInstance, Pair<bool, Pair<int, int>>, TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Empty constructor for serialization.
        /// </summary>
        public BlockInstanceHandleMoniker() {}

        /// <summary>
        /// Create a moniker from an evaluation.
        /// </summary>
        /// <param name="note">The evaluation to create a moniker for.</param>
        public BlockInstanceHandleMoniker(IBlockInstanceHandle note)
            : base(note)
        {
        }

        /// <summary>
        /// Create a moniker from an evaluation.
        /// </summary>
        /// <param name="parentMoniker">The parent moniker.</param>
        /// <param name="index">The evaluation.</param>
        public BlockInstanceHandleMoniker(IMoniker<IBlockInstance> parentMoniker, Pair<bool, Pair<int, int>> index)
            : base(parentMoniker, index)
        {
        }

        /// <summary>
        /// Re-create an evaluation from a parent evaluation.
        /// </summary>
        /// <param name="parent">The parent evaluation.</param>
        /// <param name="index">The evaluation to re-create.</param>
        protected override IEvaluation GetObjectFromParent(IBlockInstance parent, Pair<bool, Pair<int, int>> index)
        {
            // The handle is looked up again on the parent by its index.
            return parent.GetHandle(index);
        }

        /// <summary>
        /// Resolves directly in a document or definition, ignoring all external co-dependencies.
        /// </summary>
        /// <param name="doc">The document or definition in which to resolve.</param>
        /// <returns>
        /// True if resolution is possible in the document; or false if other external 
        /// dependencies also need to be met (e.g. the moniker is documentwide and the passed-in document is an occurrence).
        /// </returns>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            // Only the parent moniker decides direct resolvability, since the index needs no
            // document lookup.
            return ParentMoniker.IsDirectlyResolvable(doc, def);
        }

        /// <summary>
        /// Convert this moniker to one with a strongly typed type parameter.
        /// </summary>
        /// <typeparam name="TOtherEvaluation">The evaluation type of the resulting moniker.</typeparam>
        /// <returns>The converted moniker.</returns>
        /// <exception cref="System.InvalidCastException">if this moniker could not be converted to a <typeparamref name="TOtherEvaluation"/> moniker.</exception>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Keeps the same parent moniker and index, changing only the evaluation type.
            return new BlockInstanceHandleMoniker<TOtherEvaluation>(ParentMoniker, Index);
        }
    }
}
