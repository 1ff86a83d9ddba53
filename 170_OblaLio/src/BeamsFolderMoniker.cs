/*
 * Identifies a beams folder by its part's moniker alone: resolving it resolves the part and then
 * asks BeamsFolder.Create for that part's folder, so the same cached folder comes back. Equality
 * and hashing use only the part moniker and the exact runtime type. Every member tolerates a null
 * part moniker, which the protected parameterless constructor leaves behind, by returning null,
 * false or an empty result.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    [Serializable]
    class BeamsFolderMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        private IMoniker<IPart> partMoniker;
        public BeamsFolderMoniker(IMoniker<IPart> partMoniker)
        {
            this.partMoniker = partMoniker;
        }
        protected BeamsFolderMoniker()
        {
        }

        public override string ToString()
        {
            return $"{base.ToString()}, {GetType().Name} = {(partMoniker)}";
        }

        public bool Equals(BeamsFolderMoniker<TEvaluation> other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The exact type check makes monikers on the same part but with different type
            // arguments compare unequal.
            if (GetType() != other.GetType())
            {
                return false;
            }

            return Equals(partMoniker, other.partMoniker);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as BeamsFolderMoniker<TEvaluation>);
        }

        public override int GetHashCode()
        {
            // A null part moniker hashes to 0, which matches Equals treating two null part
            // monikers as equal.
            return (partMoniker != null ? partMoniker.GetHashCode() : 0);
        }

        public override IEvaluation Resolve(IEvalContext context)
        {
            if (partMoniker == null)
                return null;
            IPart part = partMoniker.Resolve(context);
            if (part == null)
                return null;
            return BeamsFolder.Create(part);
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            var beamF = eval as IBeamsFolder;
            // Matches any beams folder whose parent part the stored part moniker resolves to.
            if (beamF == null || partMoniker == null)
                return false;
            return partMoniker.ResolvesTo(beamF.Parent);
        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            IEvaluation eval = Resolve(context);
            // The survivors are either the single resolved folder or none.
            if (eval == null)
                return EmptyCollection<IEvaluation>.Default;
            return new IEvaluation[] { eval };
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            if (partMoniker == null)
                return false;
            return partMoniker.IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            get
            {
                return partMoniker != null && partMoniker.HasInterDocRelationship;
            }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get
            {
                if (partMoniker == null)
                    return null;
                return partMoniker.InterDocRelationship;
            }
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Retyping keeps the same part moniker, so the new moniker resolves to the same
            // folder.
            return new BeamsFolderMoniker<TOtherEvaluation>(partMoniker);
        }
    };
}
