using System;
using OblaLio.Collections;

namespace OblaLio.Annotations
{
    /// <summary>
    /// A serializable object that uniquely identifies a BlockInstanceNote of the specified type.
    /// </summary>
    [Serializable]
    public class BlockInstanceNoteMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        IMoniker<IBlockInstance> blockInstanceMoniker;
        IMoniker<INote> originalNoteMoniker;

        /// <summary>
        /// Create a moniker that identifies the specified block instance note.
        /// </summary>
        /// <param name="blockInstance">The block instance.</param>
        /// <param name="originalNoteMoniker">The moniker for the note in the block definition.</param>
        public BlockInstanceNoteMoniker(IBlockInstance blockInstance, IMoniker<INote> originalNoteMoniker) : this(blockInstance.Moniker, originalNoteMoniker) {}

        /// <summary>
        /// Create a moniker that identifies the specified block instance note.
        /// </summary>
        /// <param name="blockInstanceDef">The block instance definition.</param>
        /// <param name="originalNoteMoniker">The moniker for the note in the block definition.</param>
        public BlockInstanceNoteMoniker(IBlockInstanceDef blockInstanceDef, IMoniker<INote> originalNoteMoniker) : this(new BasicMoniker<IBlockInstance>(blockInstanceDef), originalNoteMoniker) { }

        /// <summary>
        /// Create a moniker that identifies the specified block instance note.
        /// </summary>
        /// <param name="blockInstanceMoniker">A moniker for a block instance.</param>
        /// <param name="originalNoteMoniker">The moniker for the note in the block definition.</param>
        public BlockInstanceNoteMoniker(IMoniker<IBlockInstance> blockInstanceMoniker, IMoniker<INote> originalNoteMoniker)
        {
            this.blockInstanceMoniker = blockInstanceMoniker;
            this.originalNoteMoniker = originalNoteMoniker;
        }

        /// <summary>
        /// Empty constructor for Serialization.
        /// </summary>
        protected BlockInstanceNoteMoniker() { }

        /// <summary>
        /// Determines whether the specified object is equivalent to this moniker.
        /// </summary>
        /// <param name="obj">The object to be compared against.</param>
        /// <returns>True if the specified object is equivalent to this moniker; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            BlockInstanceNoteMoniker<TEvaluation> other = obj as BlockInstanceNoteMoniker<TEvaluation>;
            if (other == null)
                return false;
            // Two monikers are equal only when both the block instance moniker and the original
            // note moniker are equal; this must stay consistent with GetHashCode.
            return blockInstanceMoniker.Equals(other.blockInstanceMoniker) && originalNoteMoniker.Equals(other.originalNoteMoniker);
        }

        /// <summary>
        /// Gets a hash code for this moniker.
        /// </summary>
        /// <returns>A hash code for this moniker.</returns>
        public override int GetHashCode()
        {
            // XOR of the two part hashes keeps equal monikers hashing equal, as Equals requires.
            return blockInstanceMoniker.GetHashCode() ^ originalNoteMoniker.GetHashCode();
        }
        IEvaluation GetObjectFromParent(IBlockInstance parent, IMoniker<INote> index)
        {
            return parent.GetNote(index);
        }

        /// <summary>
        /// Resolves the moniker using the provided evaluation context.
        /// </summary>
        /// <param name="context">The evaluation context to be used to resolve the moniker</param>
        /// <returns>
        /// The evaluated object, or <see langword="null"/> if the object could not be found.
        /// </returns>
        public override IEvaluation Resolve(IEvalContext context)
        {
            // The instance is resolved first; if it cannot be found, null is returned without
            // touching the note moniker.
            IBlockInstance parent = blockInstanceMoniker.Resolve(context);
            if (parent != null)
                return GetObjectFromParent(parent, originalNoteMoniker);
            return null;
        }

        /// <summary>
        /// Unlike Resolve, this resolves the original note first and then builds a fresh
        /// BlockInstanceNote for every surviving block instance.
        /// </summary>
        public override System.Collections.Generic.ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            INote originalNote = originalNoteMoniker.Resolve(context);
            // If the original note no longer resolves, no instance can carry it, so the result is
            // empty rather than null.
            if (originalNote == null) return Collections.EmptyCollection<IEvaluation>.Default;
            return CollectionHelper.ConvertAll<IBlockInstance, IEvaluation>(blockInstanceMoniker.ResolveSurvivors(context),
                blockInstance => new BlockInstanceNote(blockInstance, originalNote));
        }

        /// <summary>
        /// Tests whether the moniker resolves to the specified evaluation.
        /// </summary>
        /// <param name="eval">The evaluation to use in the test.</param>
        /// <returns>
        /// True if the moniker resolves to the specified evaluation; otherwise, false.
        /// </returns>
        public override bool ResolvesTo(IEvaluation eval)
        {
            IBlockInstanceNote asBlockInstanceNote = eval as IBlockInstanceNote;
            if (asBlockInstanceNote == null) return false;
            // Compared with Equals, so this holds when the evaluation's monikers are equal to
            // this moniker's parts, even if they are separately created instances.
            return object.Equals(asBlockInstanceNote.Parent.Moniker, blockInstanceMoniker) && object.Equals(asBlockInstanceNote.ImplicitEvalIndex, originalNoteMoniker);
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
            // Only the block instance part decides direct resolvability; the original note moniker
            // is not checked here.
            return blockInstanceMoniker.IsResolvable(doc, def);
        }

        #region IHasInterDocRelationship Members

        /// <summary>
        /// Gets a Boolean value: true if the inter-document relationship could be something other than <see cref="InterDocRelationship.HostDocument"/>; otherwise false.
        /// (OK for this to be true while <see cref="InterDocRelationship"/> returns <see cref="InterDocRelationship.HostDocument"/>; we just don't know without
        /// doing the work.)  Has no meaning for other monikers.
        /// </summary>
        protected sealed override bool HasInterDocRelationshipCore
        {
            // The null check covers a moniker created by the empty serialization constructor whose
            // fields are not yet set.
            get { return blockInstanceMoniker?.HasInterDocRelationship == true; }
        }

        /// <summary>
        /// Gets an enum indicating the caller's relationship to the document in which the entity resides.
        /// </summary>
        public sealed override InterDocRelationship InterDocRelationship
        {
            // Unlike the property above, this reads blockInstanceMoniker without a null check.
            get { return blockInstanceMoniker.InterDocRelationship; }
        }

        #endregion

        /// <summary>
        /// Convert this moniker to one with a strongly typed type parameter.
        /// </summary>
        /// <typeparam name="TOtherEvaluation">The evaluation type of the resulting moniker.</typeparam>
        /// <returns>The converted moniker.</returns>
        /// <exception cref="System.InvalidCastException">if this moniker could not be converted to a <typeparamref name="TOtherEvaluation"/> moniker.</exception>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Reuses the same two part monikers, so the converted moniker compares equal in its
            // parts but is of the new type.
            return new BlockInstanceNoteMoniker<TOtherEvaluation>(blockInstanceMoniker, originalNoteMoniker);
        }
    }
}
