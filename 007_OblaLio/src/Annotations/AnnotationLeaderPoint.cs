/*
 * Abstract base for one point of an annotation leader: subclasses supply its location, direction,
 * validity and the evaluations it depends on, and this class uses those determinants for
 * dependency checks and update-state recording. It also gives the point's position in its parent
 * leader's point list, and removes itself from that list on deletion. Definition and Parent recast
 * the base members as the leader-point definition and leader types.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Annotations
{
    public abstract class AnnotationLeaderPoint : Evaluation, IAnnotationLeaderPoint
    {
        CachedDataState cachedDataState;

        protected internal AnnotationLeaderPoint(IEvalContext context, IAnnotationLeaderPointDef def)
            : base(context, def)
        {
        }

        public abstract AttachmentDirectionType NaturalDirectionType { get; }
        public abstract ICollection<IEvaluation> Determinants { get; }
        public abstract bool IsValid { get; }
        public abstract OblaLio.Geometry.Point3D Location { get; }
        public abstract OblaLio.Geometry.Direction Direction { get; }

        //We need the rightmost one in the type hierarchy - that is for example, the IAnnotationLine Moniker *not* the IAnnotation Moniker
        public IMoniker<IAnnotationLeaderPoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IAnnotationLeaderPoint>(sourceContext);
        }

        //This is 'devoid' of typing information and will return a moniker reference to this object, typed appropriately, for the current Context (that of this object).
        public IMoniker<IAnnotationLeaderPoint> Moniker
        {
            get { return GetMoniker<IAnnotationLeaderPoint>(Context); }
        }

        public new IAnnotationLeaderPointDef Definition
        {
            get { return (IAnnotationLeaderPointDef)base.Definition; }
        }

        public new ILeader Parent
        {
            get { return (ILeader)base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// Sealed so that no subclass can change it; a leader point returns null for every
        /// instance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// A match is either an evaluation that is itself a determinant or, when eval is an
        /// instance, one found on the PathToMaster of any determinant that is an occurrence. A null
        /// eval gives false.
        /// </summary>
        public virtual bool IsDependentOn(IEvaluation eval)
        {
            if (eval == null)
                return false;

            // Checked once, outside the loop, so the path walk below only happens for instances.
            bool isInstance = eval is IInstance;
            foreach (var item in Determinants)
            {
                if (item == eval)
                    return true;
                if (isInstance)
                {
                    if (item is IOccurrence occ)
                    {
                        foreach (var ins in occ.PathToMaster)
                        {
                            if (ins == eval)
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Hides the base method, so a call through a base-typed reference records only the base
        /// state and skips the determinants' states added here.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            foreach (IEvaluation child in Determinants)
                state.AddState(child.UpdateState);
        }

        public new void Update()
        {
            base.Update();
        }

        public int Index
        {
            get
            {
                // A deleted point reports -1 instead of looking itself up in the parent's list.
                if (IsDeleted)
                    return -1;
                return ((ILeader)base.Parent).Points.IndexOf(this);
            }
        }

        /// <summary>
        /// Checks only the geometrical information in the definitions of the attachments
        /// </summary>
        public bool EqualAttachments(IAnnotationLeaderPoint other)
        {
            if (other == null)
                return false;
            return this.Definition.EqualAttachments(other.Definition);
        }
        public override void Delete()
        {
            // The guard keeps a repeated Delete from touching the parent's point list again, while
            // base.Delete still runs on every call.
            if (!this.IsDeleted)
            {
                this.Parent.Points.Remove(this);
            }
            base.Delete();
        }
    }
}
