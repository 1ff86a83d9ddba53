/*
 * Exposes the setbacks of a chamfer on one nominal face as an evaluation that reads and writes the
 * ChamferInfoDef held as its definition. Create builds that definition from the part's and the
 * face's definitions, then asks it for its evaluation in the part's context. Copy and
 * CopyForCopiedBody carry existing setbacks over to another face. The definition stores a right
 * setback of 0 for a symmetric chamfer, and RightSetback reports that as null. IsSetbackSymmetric
 * and EffectiveRightSetback both depend on that one stored value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Serialization;
using OblaLio.Properties;
namespace OblaLio
{
    public class ChamferInfo : Wrapper, IChamferInfo, IWrapper, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IWrapper>, IHasMoniker<IChamferInfo>, IHasIndirectParentBody
    {
        public static IChamferInfo Create(IPart parent, INominalFace subject)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("subject", subject);
            // A face that already has an entry in the part's FaceAttributes is refused with
            // InvalidOperationException, so Create never adds a second attribute for the same
            // face.
            if (parent.FaceAttributes.ContainsKey(subject))
            {
                throw new InvalidOperationException(Resources.NominalEdgeHasEdgeTreatmentException);
            }
            return new ChamferInfoDef(parent.Definition, subject.Definition).GetEvaluation(((IEvaluation)parent).Context);
        }

        public static IChamferInfo Copy(IChamferInfo other, INominalFace subject)
        {
            Argument.IsNotNull("other", other);
            Argument.IsNotNull("subject", subject);
            // This goes through Create, so it throws in the same way if subject already has a face
            // attribute, and the copy is attached to other's part.
            IChamferInfo result = Create(other.Parent, subject);
            result.LeftSetback = other.LeftSetback;
            // A null from other.RightSetback, which means symmetric, is stored as 0, so the copy
            // is symmetric too.
            result.RightSetback = other.RightSetback;
            return result;
        }
        protected internal ChamferInfo(IEvalContext context, IChamferInfoDef def)
            : base(context, def)
        {
        }
        public IMoniker<IChamferInfo> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IChamferInfo>(sourceContext);
        }
        public IMoniker<IChamferInfo> Moniker
        {
            get
            {
                return GetMoniker<IChamferInfo>(base.Context);
            }
        }
        public IChamferInfoDef Definition
        {
            get
            {
                return (IChamferInfoDef)base.Definition;
            }
        }
        public IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }
        public INominalFace Subject
        {
            get
            {
                return (INominalFace)base.Subject;
            }
        }
        public ICollection<INominalFace> SurvivingSubjects
        {
            get
            {
                return OblaLio.Collections.CollectionHelper.ConvertAll<IEvaluation, INominalFace>(base.SurvivingSubjects, (IEvaluation obj) => (INominalFace)obj);
            }
        }
        public double EffectiveLeftSetback
        {
            get
            {
                return this.Definition.LeftSetback;
            }
        }
        public double EffectiveRightSetback
        {
            get
            {
                // Example: left 2 with a stored right of 0 gives a RightSetback of null, so this
                // returns 2 rather than the stored 0.
                if (this.IsSetbackSymmetric)
                {
                    return this.EffectiveLeftSetback;
                }
                return this.Definition.RightSetback;
            }
        }
        public bool IsSetbackSymmetric
        {
            get
            {
                return this.RightSetback == null;
            }
        }
        public double LeftSetback
        {
            get
            {
                return this.Definition.LeftSetback;
            }
            set
            {
                this.Definition.LeftSetback = value;
            }
        }
        public double? RightSetback
        {
            get
            {
                double rightSetback = this.Definition.RightSetback;
                // A stored value that is zero or negative, or equal to left by
                // Chamfer3DHelper.EqualSetbacks, counts as no separate right setback. Example:
                // left 2 with a stored right of 0 or 2 gives null, and a stored right of 3 gives
                // 3.
                if (rightSetback <= 0.0 || Chamfer3DHelper.EqualSetbacks(rightSetback, this.LeftSetback))
                {
                    return null;
                }
                return new double?(rightSetback);
            }
            set
            {
                // Null is stored as 0, which the getter reads back as null. A value equal to
                // LeftSetback is stored as given but also reads back as null.
                if (value == null)
                {
                    this.Definition.RightSetback = 0.0;
                    return;
                }
                this.Definition.RightSetback = value.Value;
            }
        }
        public INominalBody ParentBody
        {
            get
            {
                // This is taken from the subject face each time, so it follows that face's parent
                // rather than anything stored here.
                return this.Subject.Parent;
            }
        }
        public bool IsParentBody(INominalBody body)
        {
            return ((IEvaluation)body).IsImmediateParentOf((IEvaluation)this.Subject);
        }
        public IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, OblaLio.Modeler.CopyTracker copyTracker)
        {
            INominalFace nominalFace = this.Subject;
            ICollection<INominalFace> collection;
            // Maps the single subject face from originalBody to its counterpart in copyBody
            // through copyTracker. When no mapping is found, no chamfer is made and null is
            // returned.
            if (NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, OblaLio.Collections.Walk.Over<INominalFace>(nominalFace), out collection))
            {
                // Single throws unless the mapping yields exactly one face.
                INominalFace face = collection.Single<INominalFace>();
                // Effective values are written to the new face, and a symmetric chamfer keeps its
                // symmetric right setback so it follows later changes to left.
                Chamfer3DHelper.SetLeftSetback(face, this.EffectiveLeftSetback);
                Chamfer3DHelper.SetRightSetback(face, this.EffectiveRightSetback);
                // The returned object is fetched from the new face through Chamfer3DHelper, not
                // constructed here.
                IChamferInfo copied = Chamfer3DHelper.GetChamferInfo(face);
                copied.RightSetback = this.RightSetback;
                return copied;
            }
            return null;
        }
    }
}
