/*
 * Identifies a part's beam-profiles folder by holding only that part's moniker, and rebuilds the
 * folder on demand by resolving the part in a given context. Equality, hashing, inter-document
 * links and resolvability all defer to the part moniker, so two monikers match when their exact
 * types and part monikers match. The protected parameterless constructor leaves the part moniker
 * null, and each member handles that case: resolution then yields null or an empty survivor set.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    [Serializable]
    internal class BeamProfilesFolderMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        #region Constructors

        public BeamProfilesFolderMoniker(IMoniker<IPart> partMoniker)
        {
            this.partMoniker = partMoniker;
        }

        protected BeamProfilesFolderMoniker()
        {
        }

        #endregion

        #region Debugging

        public override string ToString()
        {
            return string.Format(
                "{0}, {1} = {2}",
                base.ToString(),
                GetType().Name,
                partMoniker);
        }

        #endregion

        #region Equality

        public bool Equals(BeamProfilesFolderMoniker<TEvaluation> other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // The exact type check stops an instance of a derived moniker type from comparing
            // equal to this type when both hold the same part moniker.
            if (GetType() != other.GetType()) return false;
            return Equals(partMoniker, other.partMoniker);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as BeamProfilesFolderMoniker<TEvaluation>);
        }

        public override int GetHashCode()
        {
            return partMoniker != null ? partMoniker.GetHashCode() : 0;
        }

        #endregion

        #region Core

        /// <summary>
        /// A new folder object is created on every successful resolve, so two results are matched
        /// by moniker equality rather than by object identity.
        /// </summary>
        public override IEvaluation Resolve(IEvalContext context)
        {
            if (partMoniker == null) return null;
            IPart part = partMoniker.Resolve(context);
            if (part == null) return null;
            return new BeamProfilesFolder(part, false);
        }

        /// <summary>
        /// Matches any folder whose parent part the part moniker resolves to; a null part moniker
        /// or a non-folder evaluation gives false.
        /// </summary>
        public override bool ResolvesTo(IEvaluation eval)
        {
            IBeamProfilesFolder folder = eval as IBeamProfilesFolder;
            if (folder == null || partMoniker == null) return false;

            return partMoniker.ResolvesTo(folder.Parent);
        }

        /// <summary>
        /// Yields either no evaluations or exactly the one resolved folder.
        /// </summary>
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            IEvaluation eval = Resolve(context);
            if (eval == null) return EmptyCollection<IEvaluation>.Default;
            return new IEvaluation[] { eval };
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            if (partMoniker == null) return false;
            return partMoniker.IsResolvable(doc, def);
        }

        protected override sealed bool HasInterDocRelationshipCore
        {
            get { return partMoniker != null && partMoniker.HasInterDocRelationship; }
        }

        public override sealed InterDocRelationship InterDocRelationship
        {
            get
            {
                if (partMoniker == null) return null;
                return partMoniker.InterDocRelationship;
            }
        }

        /// <summary>
        /// Retypes the moniker but keeps the same part moniker, so the converted moniker still
        /// resolves to the same part's folder.
        /// </summary>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new BeamProfilesFolderMoniker<TOtherEvaluation>(partMoniker);
        }

        #endregion

        #region Private

        IMoniker<IPart> partMoniker;

        #endregion
    }
}
