/*
 * Serializable moniker that identifies a center lines table only through the moniker of its
 * parent. Resolving resolves the parent and returns its first ICenterLinesTable child, while
 * ResolvesTo checks a table's parent against the parent moniker instead. Equality, hashing,
 * resolvability and the inter-document relationship properties all follow the parent moniker, and
 * each member answers false, null or empty when that moniker is missing.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    [Serializable()]
    internal class CenterLinesTableMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Left null by the protected constructor; every member checks for that.
        /// </summary>
        private IMoniker<IEvaluation> parentMoniker;

        public CenterLinesTableMoniker(IMoniker<IEvaluation> partMoniker)
        {
            parentMoniker = partMoniker;
        }

        protected CenterLinesTableMoniker()
        {
        }

        public override string ToString()
        {
            return string.Format("{0}, partMoniker={1}", base.ToString(), parentMoniker);
        }

        /// <summary>
        /// Equal only for the exact same runtime type with equal parent monikers; object.Equals
        /// makes two null parents match.
        /// </summary>
        public bool Equals(CenterLinesTableMoniker<TEvaluation> other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            if (GetType() != other.GetType())
            {
                return false;
            }
            return object.Equals(parentMoniker, other.parentMoniker);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CenterLinesTableMoniker<TEvaluation>);
        }

        public override int GetHashCode()
        {
            // Equal monikers share a parent moniker and so get the same hash; all parentless
            // monikers share a single constant.
            if (parentMoniker != null)
            {
                return parentMoniker.GetHashCode();
            }
            else
            {
                return 5261966;
            }
        }

        public override IEvaluation Resolve(IEvalContext context)
        {
            if (parentMoniker == null)
            {
                return null;
            }

            IEvaluation parentEval = parentMoniker.Resolve(context);
            if (parentEval == null)
            {
                return null;
            }

            // No table child gives null; when there are several, the first member is taken.
            ICollection<ICenterLinesTable> children = parentEval.GetChildren<ICenterLinesTable>();
            if ((children == null) || (children.Count == 0))
            {
                return null;
            }

            return CollectionHelper.GetFirstMember<ICenterLinesTable>(children);
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            // Fails for anything that is not a table, or when there is no parent moniker to
            // compare with.
            if (!(eval is ICenterLinesTable dim) || parentMoniker == null)
            {
                return false;
            }

            return parentMoniker.ResolvesTo(dim.Parent);
        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            // Produces zero or one survivor, matching Resolve.
            IEvaluation eval = Resolve(context);
            if (eval == null)
            {
                return EmptyCollection<IEvaluation>.Default;
            }
            else
            {
                return new IEvaluation[] { eval };
            }
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            //There is no way to qualify this moniker with SyncID
            //so it can only be resolved w.r.t. the owning delegate

            if (parentMoniker == null)
            {
                return false;
            }
            else
            {
                // The answer depends entirely on whether the parent can be resolved in that
                // document and definition.
                return parentMoniker.IsResolvable(doc, def);
            }
        }

        protected override bool HasInterDocRelationshipCore
        {
            get
            {
                return parentMoniker != null && parentMoniker.HasInterDocRelationship;
            }
        }

        public override InterDocRelationship InterDocRelationship
        {
            get
            {
                if (parentMoniker == null)
                {
                    return null;
                }
                else
                {
                    return parentMoniker.InterDocRelationship;
                }
            }
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Keeps the same parent moniker and changes only the evaluation type the new moniker
            // is typed for.
            return new CenterLinesTableMoniker<TOtherEvaluation>(parentMoniker);
        }
    }
}
