namespace OblaLio
{
    /// <summary>
    /// A strongly typed moniker for a <see cref="IBrokenOutBoundaryInnerHandle"/>
    /// </summary>
    /// <typeparam name="TEvaluation">the target type of this moniker (must be derived from <see cref="IBrokenOutBoundaryInnerHandle"/>)</typeparam>
    [System.Serializable]
    public class BrokenOutBoundaryInnerHandleMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        IMoniker<IBrokenOutBoundaryHandle> parentMoniker;
        OblaLio.DetailViewGraphicsHandleIndex index;

        /// <summary>
        /// Creates new Moniker
        /// </summary>
        /// <param name="parentMoniker">The parent</param>
        /// <param name="index">The index</param>
        public BrokenOutBoundaryInnerHandleMoniker(IMoniker<IBrokenOutBoundaryHandle> parentMoniker, OblaLio.DetailViewGraphicsHandleIndex index)
        {
            // Only the parent moniker and the index are stored, so the moniker stays resolvable
            // after the handle instances are replaced.
            this.parentMoniker = parentMoniker;
            this.index = index;
        }

        /// <summary>
        /// Protected constructor for serialization
        /// </summary>
        protected BrokenOutBoundaryInnerHandleMoniker()
        {
        }

        /// <summary>
        /// Compares this moniker with another object using the parent moniker and the index
        /// </summary>
        /// <param name="obj">compare against this object</param>
        /// <returns>bool</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is BrokenOutBoundaryInnerHandleMoniker<TEvaluation> otherHandle))
            {
                return false;
            }
            // Equal when the parent monikers are equal and the indexes compare as zero; this
            // matches how the inner handle's Equals treats the index.
            return parentMoniker.Equals(otherHandle.parentMoniker) && index.CompareTo(otherHandle.index) == 0;
        }

        /// <summary>
        /// Gets the hash code for hashing this Moniker
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The XOR hash is consistent with Equals only if an index's hash matches among indexes
            // that compare as equal.
            return parentMoniker.GetHashCode() ^ index.GetHashCode();
        }

        /// <summary>
        /// Resolves a strongly typed Moniker to an actual <see cref="BrokenOutBoundaryInnerHandle"/>
        /// </summary>
        /// <param name="context">The context in which to resolve the implicit</param>
        /// <returns>The resolved implicit or null</returns>
        public override IEvaluation Resolve(IEvalContext context)
        {
            // A parent that cannot be resolved gives null; otherwise a new handle is built, and it
            // equals any earlier handle with the same parent and index.
            IBrokenOutBoundaryHandle parent = parentMoniker.Resolve(context);
            if (parent == null)
            {
                return null;
            }
            return new BrokenOutBoundaryInnerHandle(parent, index);
        }

        /// <summary>
        /// Resolves a strongly typed Moniker to actual <see cref="IEvaluation"/>s
        /// </summary>
        /// <param name="context">The context in which to resolve the monikers</param>
        /// <returns>Zero or more IEvaluation objects that are results of resolving this Moniker</returns>
        public override System.Collections.Generic.ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            // Each surviving parent produces one inner handle with the same index, so zero
            // surviving parents give an empty result.
            return OblaLio.Collections.CollectionHelper.ConvertAll<IBrokenOutBoundaryHandle, IEvaluation>(parentMoniker.ResolveSurvivors(context),
                                                         delegate (IBrokenOutBoundaryHandle parent)
                                                         {
                                                             return new BrokenOutBoundaryInnerHandle(parent, index);
                                                         });
        }

        /// <summary>
        /// Evaluates to true if this Moniker resolves to a specific Evaluation
        /// </summary>
        /// <param name="eval">The evaluation to compare</param>
        /// <returns>Whether this Moniker resolves to eval</returns>
        public override bool ResolvesTo(IEvaluation eval)
        {
            if (!(eval is IBrokenOutBoundaryInnerHandle otherHandle))
            {
                return false;
            }
            // The parent moniker decides whether the parent is the one it names, and the index is
            // compared the same way Equals does.
            return parentMoniker.ResolvesTo(otherHandle.Parent) && index.CompareTo(otherHandle.Index) == 0;
        }
        /// <summary>
        /// Determines whether the Moniker can be resolved for a given IDocument. This method returns true only when
        /// the actual dependencies are available.
        /// </summary>
        /// <param name="doc">IDocument to test</param>
        /// <returns>whether this moniker is resolvable for this document</returns>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            // Resolvability depends only on the parent, because the handle itself is rebuilt from
            // the stored index.
            return parentMoniker.IsResolvable(doc, def);
        }

        /// <summary>
        /// Property indicating whether this moniker points to another document.
        /// </summary>
        protected sealed override bool HasInterDocRelationshipCore => !(parentMoniker is null) && parentMoniker.HasInterDocRelationship;

        /// <summary>
        /// Property indicates whether this moniker points to another document.
        /// </summary>
        public sealed override InterDocRelationship InterDocRelationship => parentMoniker.InterDocRelationship;

        /// <summary>
        /// Converts this typed moniker to a typed moniker pointing to another object.
        /// Note that the original object type is still captured in a SemanticMoniker.
        /// </summary>
        /// <typeparam name="TOtherEvaluation">
        /// The object type to convert to. This must be a subclass of the original object type, otherwise the
        /// conversion wont succeed.
        /// </typeparam>
        /// <returns>the converted typed moniker</returns>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // The new typed moniker reuses the same parent moniker and index, so it points to the
            // same handle.
            return new BrokenOutBoundaryInnerHandleMoniker<TOtherEvaluation>(parentMoniker, index);
        }
    }
}
