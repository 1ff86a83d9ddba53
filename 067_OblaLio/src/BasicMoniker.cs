/*
 * Identifies a definition by its persistent id and resolves it against a document or evaluation
 * context. Every lookup first maps the persistent id to an object id through the document. An
 * empty object id means the moniker cannot resolve. A hit in the context or document is returned
 * directly, and otherwise control falls to the base class's survivor-based resolution. Equality
 * and hashing use only the id, so the id, which remapping can rewrite in place, is the moniker's
 * whole identity.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using OblaLio.Collections;
using OblaLio.Xml;
using System.Xml.Serialization;

namespace OblaLio
{
    [Serializable, XmlType("Moniker")]
    public class BasicMoniker : Moniker, IHasDefinitionId, IExplicitMoniker, IMoniker
    {
        /// <summary>
        /// The only state, serialized as the refId attribute and rewritten by remapping.
        /// </summary>
        [XmlAttribute("refId")]
        private PersistentId id;

        public BasicMoniker()
        {
        }

        public BasicMoniker(IDefinition def)
        {
            this.id = def.PersistentId;
        }

        public BasicMoniker(PersistentId id)
        {
            this.id = id;
        }

        public PersistentId Id
        {
            get { return id; }
        }

        /// <summary>
        /// Rewrites the id in place through the mapping and returns no follow-up action. Hashing
        /// uses the id, so a moniker held in a hashed collection while remapped would sit under a
        /// stale hash.
        /// </summary>
        Action IHasDefinitionId.RemapContents(DefinitionIdMapping mapping)
        {
            mapping.RemapId(ref id);
            return null;
        }

        void IHasDefinitionId.OnRemapped()
        {
        }

        /// <summary>
        /// Returns null when the id has no object in the document. An evaluation already in the
        /// context wins over the base fallback.
        /// </summary>
        public override IEvaluation Resolve(IEvalContext context)
        {
            ObjectId objectId = context.Document.GetObjectId(this.Id);
            if (objectId.IsEmpty)
            {
                return null;
            }
            IEvaluation evaluation = context.GetEvaluation(objectId);
            if (evaluation != null)
            {
                return evaluation;
            }
            return base.BaseResolve(context);
        }

        /// <summary>
        /// Mirrors Resolve but yields a collection: empty for an unknown id, one item for a context
        /// hit, and otherwise the base survivors.
        /// </summary>
        public override System.Collections.Generic.ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            ObjectId objectId = context.Document.GetObjectId(this.Id);
            if (objectId.IsEmpty)
            {
                return Collections.EmptyCollection<IEvaluation>.Default;
            }
            IEvaluation evaluation = context.GetEvaluation(objectId);
            if (evaluation != null)
            {
                return Collections.CollectionHelper.Create(evaluation);
            }
            return BaseResolveSurvivors(context);
        }

        /// <summary>
        /// True when the given definition is the mapped object, or when the document holds a
        /// definition for it; no evaluation context is consulted.
        /// </summary>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            ObjectId objectId = doc.GetObjectId(this.Id);
            if (def != null && def.Id == objectId)
            {
                return true;
            }
            if (objectId.IsEmpty)
            {
                return false;
            }
            if (doc.GetDefinition(objectId) != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Requires an explicit evaluation whose definition id value equals this id value. It then
        /// checks that the definition's own document maps this id to that same object id; if the
        /// values match but the mapping differs, the base check decides.
        /// </summary>
        public override bool ResolvesTo(IEvaluation eval)
        {
            if (eval.IsImplicit)
            {
                return false;
            }
            IDefinition definition = eval.Definition;
            if (definition == null)
            {
                return false;
            }
            ObjectId objId = definition.Id;
            if (objId.Value != this.Id.Value)
            {
                return false;
            }
            if (definition.Document.GetObjectId(this.Id) == objId)
            {
                return true;
            }
            return base.BaseResolvesTo(eval);
        }

        protected override bool HasInterDocRelationshipCore
        {
            get
            {
                return false;
            }
        }

        public override InterDocRelationship InterDocRelationship
        {
            get { return null; }
        }

        public override bool SupportsMonikerSurvivors
        {
            get
            {
                return true;
            }
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new BasicMoniker<TOtherEvaluation>(this.id);
        }

        public override string ToString()
        {
            return string.Format("Id {0}", id);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (object.ReferenceEquals(obj, this))
            {
                return true;
            }
            // Types must match exactly, so an instance of a derived type never equals a plain
            // BasicMoniker with the same id.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }
            BasicMoniker other = (BasicMoniker)obj;
            return this.id == other.id;
        }

        /// <summary>
        /// Agrees with Equals, since both use only the id.
        /// </summary>
        public override int GetHashCode()
        {
            return id.GetHashCode();
        }
        
        /// <summary>
        /// Resolution order: a missing object id gives NotFoundError, and a definition in the
        /// document gives NoError. Otherwise the survivor moniker is tried: an explicit survivor
        /// resolves recursively and returns its own status, a non-explicit one gives
        /// NonExplicitMonikerError with def null, and no survivor gives NotFoundError.
        /// </summary>
        public virtual ExplicitMonikerResolveStatus TryResolveDefinition(IDocument doc, out IDefinition def)
        {
            ObjectId defId = doc.GetObjectId(this.Id);
            if (defId.IsEmpty)
            {
                def = null;
                return ExplicitMonikerResolveStatus.NotFoundError;
            }
            def = doc.GetDefinition(defId);
            if (def != null)
            {
                return ExplicitMonikerResolveStatus.NoError;
            }
            IMoniker mk = this.GetSurvivorMoniker(doc);
            if (mk != null)
            {
                IExplicitMoniker explicitMk = mk as IExplicitMoniker;
                ExplicitMonikerResolveStatus result;
                if (explicitMk != null)
                {
                    result = explicitMk.TryResolveDefinition(doc, out def);
                }
                else
                {
                    result = ExplicitMonikerResolveStatus.NonExplicitMonikerError;
                    def = null;
                }
                return result;
            }
            return ExplicitMonikerResolveStatus.NotFoundError;
        }
    }

}
