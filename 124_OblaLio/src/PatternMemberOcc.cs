/*
 * Stands for a pattern member seen through an instance: it keeps the member as its original and
 * answers most queries by going to the original or the master and mapping the results into this
 * occurrence. Faces and ParentBody map the original's faces and body with GetOccurrences and
 * GetOccurrence, IsParentBody maps the given body back to its master before asking the master, and
 * the bounding box and transform come from the master. Changing the parent or the transform
 * through an occurrence is refused.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public partial class PatternMemberOcc : TransformOcc,
        IPatternMemberOcc,
        IHasIndirectParentBody
    {
        #region Constructor
        public PatternMemberOcc(ITransformInstance instance, IPatternMember original) : base(instance, original)
        {
        }
        #endregion

        #region IPatternMemberOcc Members
        /// <summary>
        /// These four explicit interface members return the same typed Original or Master, only
        /// widened to the base member interface.
        /// </summary>
        IPatternMemberBase IOccurrence<IPatternMemberBase>.Original
        {
            get
            {
                return (IPatternMemberBase) this.Original;
            }
        }

        IPatternMemberBase IOccurrence<IPatternMemberBase>.Master
        {
            get
            {
                return (IPatternMemberBase) this.Master;
            }
        }

        IPatternMemberBase IPatternMemberBaseOcc.Original
        {
            get
            {
                return (IPatternMemberBase) this.Original;
            }
        }

        IPatternMemberBase IPatternMemberBaseOcc.Master
        {
            get
            {
                return (IPatternMemberBase) this.Master;
            }
        }

        public new IPatternMember Original
        {
            get
            {
                return (IPatternMember) base.Original;
            }
        }

        public new IPatternMember Master
        {
            get
            {
                return (IPatternMember) base.Master;
            }
        }

        public new IMoniker<IPatternMember> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPatternMember>(sourceContext);
        }


        public new IMoniker<IPatternMember> Moniker
        {
            get
            {
                return this.GetMoniker<IPatternMember>(this.Context);
            }
        }

        public new IPatternMemberDef Definition
        {
            get
            {
                return (IPatternMemberDef) base.Definition;
            }
        }

        IPatternBase IPatternMemberBase.Pattern
        {
            get
            {
                return this.Parent;
            }
        }

        public IPattern Parent
        {
            get
            {
                return (IPattern)base.Parent;
            }
            set
            {
                // Occurrences do not allow reparenting; any assignment throws the shared
                // not-supported error.
                throw Occurrence.ErrorNotSupported;
            }
        }
        #endregion

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // This occurrence becomes the original of the new one, so occurrences can nest one
            // instance deeper each time.
            return new PatternMemberOcc((ITransformInstance) instance, (IPatternMember) this);
        }

        Box IBounded.GetBoundingBox(Matrix transform)
        {
            // The master's box is computed through this occurrence's transform from the master,
            // then the given transform.
            return ((IBounded) this.Master).GetBoundingBox(transform * this.TransformFromMaster);
        }

        public Matrix Transform
        {
            get
            {
                // Returns the master's transform as stored; with no master the getter throws, and
                // setting always throws.
                if (this.Master != null)
                    return ((IPatternMemberBase) this.Master).Transform;
                throw Error.NotImplementedException((object) this);
            }
            set
            {
                throw Error.NotImplementedException((object) this);
            }
        }

        public IList<INominalFace> Faces
        {
            get
            {
                // The original's resolved faces are mapped into this occurrence, so callers see
                // face occurrences rather than the original faces.
                return this.GetOccurrences<INominalFace>(this.Original.Faces);
            }
        }

        /// <summary>
        /// The mapped faces are checked against the body directly, so nomBody is expected to be in
        /// this occurrence's space; the result is true at the first face whose immediate parent it
        /// is.
        /// </summary>
        public bool IsPatternOfBody(INominalBody nomBody)
        {
            IList<INominalFace> faces = this.Faces;
            if (faces == null)
                return false;
            foreach (INominalFace imnom in (IEnumerable<INominalFace>) faces)
            {
                if (nomBody.IsImmediateParentOf((IEvaluation) imnom))
                    return true;
            }
            return false;
        }

        public INominalBody ParentBody
        {
            get
            {
                // The original works out its parent body, and that body is then mapped into this
                // occurrence.
                return this.GetOccurrence<INominalBody>(((IHasIndirectParentBody) this.Original).ParentBody);
            }
        }

        public bool IsParentBody(INominalBody body)
        {
            // Unlike IsPatternOfBody, this compares in the master's space: the body is mapped to
            // its master and the master member decides.
            return ((IHasIndirectParentBody) this.Master).IsParentBody(Occurrence.GetMaster<INominalBody>(body));
        }

        /// <summary>
        /// Nothing is copied here, as for the master member: a copied body gets its patterns'
        /// members from the body copy itself.
        /// </summary>
        public IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
        {
            return null;
        }
    }
}
