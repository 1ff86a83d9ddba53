/*
 * Holds the 2D transform type of a reference image and acts as that image's evaluation, taking its
 * parent and deleted state from the image and creating occurrences only for transform instances.
 * Its moniker class carries no data at all. Every moniker it hands out is a new, empty object that
 * reports itself canonical and never resolvable, and converting it to another evaluation type
 * simply builds another empty one.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
    public class RefImage2DTransformHelper : ImplicitEvaluation<IRefImage2DTransformHelper>, IRefImage2DTransformHelper, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        /// <summary>
        /// Set only by the constructor and exposed without a setter, so a helper keeps one
        /// transform type for its whole lifetime.
        /// </summary>
        private RefImage2DTransformType type;

        /// <summary>
        /// The base parent is the IRefImage passed to the constructor, so this cast holds for
        /// helpers built through that constructor.
        /// </summary>
        public IRefImage Parent
        {
            get
            {
                return (IRefImage)base.Parent;
            }
        }

        public RefImage2DTransformType Type
        {
            get
            {
                return type;
            }
        }

        public RefImage2DTransformHelper(RefImage2DTransformType type, IRefImage parent)
            : base(parent)
        {
            this.type = type;
        }

        public override void Delete()
        {
        }

        /// <summary>
        /// The helper keeps no deleted flag of its own and reports deleted exactly when its parent
        /// image does.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return Parent.IsDeleted;
            }
        }

        /// <summary>
        /// Neither sourceContext nor any state of this helper goes into the moniker, so every call
        /// returns an equivalent empty object.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new RefImage2DTransformHelperMoniker<TEvaluation>();
        }

        /// <summary>
        /// The instance must be an ITransformInstance; any other kind fails at the cast with an
        /// InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new RefImage2DTransformHelperOcc((ITransformInstance)instance, this);
        }

        public IMoniker<IRefImage2DTransformHelper> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IRefImage2DTransformHelper>(sourceContext);
        }
    }

    [Serializable]
    public class RefImage2DTransformHelperMoniker<TEvaluation> : IMoniker<TEvaluation>, IMoniker where TEvaluation : class, IEvaluation
    {
        public RefImage2DTransformHelperMoniker()
        {
        }

        public TEvaluation Resolve(IEvalContext context)
        {
            throw new Exception("Not implemented.");
        }

        public ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
        {
            throw new Exception("Not implemented.");
        }

        IEvaluation IMoniker.Resolve(IEvalContext context)
        {
            throw new Exception("Not implemented.");
        }

        ICollection<IEvaluation> IMoniker.ResolveSurvivors(IEvalContext context)
        {
            throw new Exception("Not implemented.");
        }

        public bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            throw new Exception("Not implemented.");
        }

        public bool ResolvesTo(IEvaluation eval)
        {
            throw new Exception("Not implemented.");
        }

        public bool HasInterDocRelationship
        {
            get
            {
                throw new Exception("Not implemented.");
            }
        }

        public InterDocRelationship InterDocRelationship
        {
            get
            {
                throw new Exception("Not implemented.");
            }
        }

        public bool SupportsMonikerSurvivors
        {
            get
            {
                throw new Exception("Not implemented.");
            }
        }

        /// <summary>
        /// Answers false for every document and definition, so callers that check this first will
        /// not try to resolve this moniker.
        /// </summary>
        public bool IsResolvable(IDocument doc, IDefinition def)
        {
            return false;
        }

        /// <summary>
        /// The cast always succeeds because the class implements IMoniker of any evaluation type it
        /// is built for, and since it holds no fields nothing is lost in the conversion.
        /// </summary>
        public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() where TOtherEvaluation : class, IEvaluation
        {
            return (IMoniker<TOtherEvaluation>)new RefImage2DTransformHelperMoniker<TOtherEvaluation>();
        }

        public bool IsCanonical
        {
            get
            {
                return true;
            }
        }
    }
}
