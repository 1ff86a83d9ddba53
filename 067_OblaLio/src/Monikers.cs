using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Xml;

namespace OblaLio
{
    /// <summary>
    /// Defines a typed Moniker that can be resolved to a specific Evaluation type in the context of a Document or Occurrence 
    /// </summary>
    /// <typeparam name="TEvaluation">Constrained to the same types as IMoniker</typeparam>
    [Serializable()]
    public abstract class Moniker<TEvaluation> : Moniker, IMoniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        #region IMoniker<TEvaluation> Members

        /// <summary>
        /// Gives null when the untyped result is not a TEvaluation, rather than throwing.
        /// </summary>
        TEvaluation IMoniker<TEvaluation>.Resolve(IEvalContext context)
        {
            return Resolve(context) as TEvaluation;
        }

        ICollection<TEvaluation> IMoniker<TEvaluation>.ResolveSurvivors(IEvalContext context)
        {
            return CollectionHelper.Filter<IEvaluation, TEvaluation>(ResolveSurvivors(context));
        }

        #endregion

        protected Moniker() { }
    }

    /// <summary>
    /// A descriptive moniker that can resolve to a source of an IInstance.
    /// The instance must resolve to a single IEvaluation which must be an IInstance.
    /// </summary>
    /// <typeparam name="TEvaluation">Constrained to the same types as IMoniker</typeparam>
    [Serializable()]
    public sealed class IndirectSourceMoniker<TEvaluation> : DescriptiveMoniker<TEvaluation>, IHasInstanceMoniker, IExplicitMoniker where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// The only state. Resolution, equality and hashing all derive from it.
        /// </summary>
        private readonly IMoniker<IInstance> instanceMoniker;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="instanceMoniker">A moniker which resolves to an instance</param>
        public IndirectSourceMoniker(IMoniker<IInstance> instanceMoniker)
        {
            this.instanceMoniker = instanceMoniker;
        }

        private IndirectSourceMoniker()
        {
        }

        /// <summary>
        /// Returns true if the specified IEvaluation is resolved by this IMoniker
        /// </summary>
        /// <param name="eval"></param>
        public override bool ResolvesTo(IEvaluation eval)
        {
            // Always false: this moniker never matches an evaluation directly.
            return false;
        }



        /// <summary>
        /// Returns true if this SGuidMoniker only resolves when evaluated in the context of the specified document and the specified definition.
        /// An IMoniker that resolves into a definition such as a PersistentPartDef will only be resolvable in the context of the document the definition
        /// is contained within, so it is not directly resolvable in the context of other documents.
        /// </summary>
        /// <param name="doc">The document to check</param>
        /// <param name="def">The definition to check</param>
        /// <returns>True if the moniker resolves to something in the specified definition, false otherwise.</returns>
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            IMoniker<IInstance> instanceMoniker = this.instanceMoniker;
            // The source is reached through the instance, so resolvability is decided by the
            // instance moniker.
            return OccurrenceMonikerHelper.IsInstanceSourceDirectlyResolvable(doc, def, instanceMoniker);
        }

        /// <summary>
        /// To be implemented by derived classes.  Implementation should return whether this moniker contains any inter-document moniker(s).
        /// </summary>
        protected override bool HasInterDocRelationshipCore
        {
            get { return this.instanceMoniker != null && this.instanceMoniker.HasInterDocRelationship; }
        }

        /// <summary>
        /// If the moniker contains an inter-document relationship, then gets information about what that relationship is.
        /// </summary>
        public override InterDocRelationship InterDocRelationship
        {
            get
            {
                return this.instanceMoniker == null ? null : this.instanceMoniker.InterDocRelationship;
            }
        }

        /// <summary>
        /// Checks using the passed in context to see if it can resolve to a specific object.
        /// </summary>
        /// <param name="context">If null, it will use the ambient context.</param>
        /// <returns>The object that the Moniker is resolved to, or null if it fails</returns>
        public override IEvaluation Resolve(IEvalContext context)
        {
            // Two steps: resolve the instance, then take its Source. If the instance does not
            // resolve, the result is null.
            IInstance instance = this.instanceMoniker.Resolve(context);
            return instance == null ? null : instance.Source;
        }

        /// <summary>
        /// Checks using the passed in context to see what IEvaluation it can resolve the moniker to. 
        /// This method checks for target, so it assumes that the intended object actually no longer exists.
        /// </summary>
        /// <param name="context">If null, it will used the ambient context.</param>
        /// <returns>The object that the Moniker was resolved to, or null if it failed.</returns>
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            IEvaluation source = Resolve(context);
            // Gives at most one survivor, which is the resolved source. Otherwise it gives the
            // shared empty collection.
            return source == null ? EmptyCollection<IEvaluation>.Default : new IEvaluation[] { source };
        }

        /// <summary>
        /// Converts this moniker to the equivalent typed moniker. This can be used to convert to a 
        /// specific typed moniker as long as an equivalent typed moniker exisits. For example
        /// SGuidMoniker and IEvaluationComposite can be freely converted since a SGuidMoniker that points to a definition
        /// might resolve to a part and a moniker that points to a part derives from IEvaluationComposite
        /// </summary>
        /// <typeparam name="TOtherEvaluation">The type to convert to</typeparam>
        /// <returns>If the type to convert to is compatible with the current moniker, it  will return an instance of the convert moniker, otherwise it will return null</returns>
        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Keeps the same instance moniker and changes only the evaluation type, so this never
            // returns null.
            return new IndirectSourceMoniker<TOtherEvaluation>(this.instanceMoniker);
        }

        // explicit moniker stuff below here - only defined because an instance moniker can be explicit on an occurrence
        // instance def source monikers also implement IExplicitMoniker

        /// <summary>
        /// Returns the string representation of this object
        /// </summary>
        /// <returns>A string representing this object</returns>
        public override string ToString()
        {
            // BriefStringOutput is set to true for the duration of the using block while the text
            // is formatted.
            using (new SetFlag(BriefStringOutput, true, true))
            {
                // The doubled braces print literal braces around the instance moniker's text.
                return String.Format("OccurrenceMoniker: instance {{{0}}}", instanceMoniker);
            }
        }

        /// <summary>
        /// Returns true if the object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to check for equality</param>
        /// <returns>True if the object is equal to this one, false otherwise</returns>
        public override bool Equals(object obj)
        {
            IndirectSourceMoniker<TEvaluation> moniker = obj as IndirectSourceMoniker<TEvaluation>;
            if (moniker == null)
            {
                return false;
            }
            // Equal only to a moniker of this exact closed generic type whose instance moniker is
            // equal.
            return this.instanceMoniker.Equals(moniker.instanceMoniker);
        }

        /// <summary>
        /// Serves as a hashing function
        /// </summary>
        /// <returns>Integer hash code</returns>
        public override int GetHashCode()
        {
            // A null instance moniker hashes to 0. Otherwise the hash is the instance moniker's
            // hash, so it agrees with Equals.
            int result = 0;
            if (this.instanceMoniker != null)
                result ^= instanceMoniker.GetHashCode();
            return result;
        }

        /// <summary>
        /// The instance moniker used during resolution.
        /// </summary>
        public IMoniker<IInstance> InstanceMoniker
        {
            get { return instanceMoniker; }
        }

        /// <summary>
        /// Chain: instance moniker, then instance definition, then that definition's Source
        /// moniker, then source definition. Every link must be explicit. A missing link gives
        /// NotFoundError, and a non-explicit link gives NonExplicitMonikerError.
        /// </summary>
        protected override ExplicitMonikerResolveStatus TryResolveDefinitionDirectly(IDocument doc, out IDefinition def)
        {
            if (this.instanceMoniker == null)
            {
                def = null;
                return ExplicitMonikerResolveStatus.NotFoundError;
            }
            if (!(this.instanceMoniker is IExplicitMoniker explicitInstanceMoniker))
            {
                def = null;
                return ExplicitMonikerResolveStatus.NonExplicitMonikerError;
            }
            ExplicitMonikerResolveStatus explicitInstanceDefMonikerResolveStatus = explicitInstanceMoniker.TryResolveDefinition(doc, out IDefinition instanceDef);
            // Any failure from the instance step is passed up unchanged.
            if (explicitInstanceDefMonikerResolveStatus != ExplicitMonikerResolveStatus.NoError)
            {
                def = null;
                return explicitInstanceDefMonikerResolveStatus;
            }
            // A definition that is not an IInstanceDef has no source to follow.
            if (!(instanceDef is IInstanceDef instanceDefObj))
            {
                def = null;
                return ExplicitMonikerResolveStatus.NotFoundError;
            }
            var sourceMoniker = instanceDefObj.Source;
            if (sourceMoniker == null)
            {
                def = null;
                return ExplicitMonikerResolveStatus.NotFoundError;
            }
            if (!(sourceMoniker is IExplicitMoniker explicitSourceMoniker))
            {
                def = null;
                return ExplicitMonikerResolveStatus.NonExplicitMonikerError;
            }
            // The final status and definition come straight from the source moniker.
            ExplicitMonikerResolveStatus explicitSourceDefMonikerResolveStatus =
                explicitSourceMoniker.TryResolveDefinition(doc, out def);
            return explicitSourceDefMonikerResolveStatus;
        }
    }

    /// <summary>
    /// A Moniker that doesn't have an explicit type given by a guid.
    /// </summary>
    /// <typeparam name="TEvaluation">Constrained to the same types as IMoniker</typeparam>
    [Serializable()]
    [XmlType(IncludeInSchema = false)]
    public abstract class DescriptiveMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// A single attempt with no survivor handling. TryResolveDefinition adds the survivor
        /// fallback.
        /// </summary>
        protected abstract ExplicitMonikerResolveStatus TryResolveDefinitionDirectly(IDocument doc, out IDefinition def);

        /// <summary>
        /// Returns true if it is intrinsically resolvable, false otherwise
        /// </summary>
        public sealed override bool IsCanonical
        {
            get { return false; }
        }

        /// <summary>
        /// Only NotFoundError leads to a survivor lookup. Every other status is returned as it is.
        /// </summary>
        public ExplicitMonikerResolveStatus TryResolveDefinition(IDocument doc, out IDefinition def)
        {
            while (true)
            {
                ExplicitMonikerResolveStatus status = this.TryResolveDefinitionDirectly(doc, out def);
                switch (status)
                {
                    case ExplicitMonikerResolveStatus.NoError:
                    case ExplicitMonikerResolveStatus.NonExplicitMonikerError:
                    case ExplicitMonikerResolveStatus.NotLoadedError:
                        return status;
                    case ExplicitMonikerResolveStatus.NotFoundError:
                        // When the target is not found, its survivor is sought out next.
                        IMoniker survivor = this.GetSurvivorMoniker(doc);
                        // With no survivor, NotFoundError is returned together with the def from
                        // the direct attempt.
                        if (survivor != null)
                        {
                            if (survivor is IExplicitMoniker explicitSurvivor)
                            {
                                status = explicitSurvivor.TryResolveDefinition(doc, out def);
                            }
                            else
                            {
                                // A survivor that is not explicit cannot resolve to a definition.
                                status = ExplicitMonikerResolveStatus.NonExplicitMonikerError;
                                def = null;
                            }
                        }
                        return status;
                    default:
                        return status;
                }
            }
        }
    }
}
