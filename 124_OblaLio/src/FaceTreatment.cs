using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Serialization;

namespace OblaLio
{
    // A FaceTreatment is a piece of data you attach to a NominalFace to control how it appears
    public class FaceTreatment : Wrapper, IFaceTreatment 
    {
        /// <summary>
        /// Create a FaceTreatment.
        /// </summary>
        public static IFaceTreatment Create(IPart parent, INominalFace subject)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("subject", subject);

            // A part holds at most one treatment per face, so a second Create for the same face
            // throws.
            if (parent.FaceTreatmentTable.ContainsKey(subject))
                throw new InvalidOperationException(Properties.Resources.NominalEdgeHasEdgeTreatmentException);

            return new FaceTreatmentDef(parent.Definition, subject.Definition).GetEvaluation(parent.Context);
        }
        /// <summary>
        /// Copy a FaceTreatment to another FaceTreatment
        /// </summary>
        public static IFaceTreatment Copy(IFaceTreatment other, INominalFace subject)
        {
            Argument.IsNotNull("other", other);
            Argument.IsNotNull("subject", subject);

            // The copy is created in the source treatment's part, so the target face must not
            // already have a treatment there. Only IsMachined is carried over.
            IFaceTreatment newFaceTreatment = Create(other.Parent, subject);
            newFaceTreatment.IsMachined = other.IsMachined;
            return newFaceTreatment;
        }
        /// <summary>
        /// Moniker to this object.
        /// </summary>
        public IMoniker<IFaceTreatment> Moniker
        {
            get { return GetMoniker<IFaceTreatment>(Context); }
        }

        /// <summary>
        /// Getting the moniker relative to a given context.
        /// </summary>
        public IMoniker<IFaceTreatment> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFaceTreatment>(sourceContext);
        }

        protected internal FaceTreatment(IEvalContext context, IFaceTreatmentDef def) : base(context, (IWrapperDef)def) { }
        /// <summary>
        /// FaceTreatment definition.
        /// </summary>
        public new IFaceTreatmentDef Definition
        {
            get { return (IFaceTreatmentDef)base.Definition; }
        }
        /// <summary>
        /// Parent part.
        /// </summary>
        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
            set { base.Parent = value; }
        }
        /// <summary>
        /// Nominal that this FaceTreatment treats.
        /// </summary>
        public INominalFace Subject
        {
            get { return (INominalFace)base.Subject; }
        }

        /// <summary>
        /// Surviving subjects.
        /// </summary>
        public new ICollection<INominalFace> SurvivingSubjects
        {
            get { return CollectionHelper.ConvertAll(base.SurvivingSubjects, obj => (INominalFace)obj); }
        }

        /// <summary>
        /// Specifies whether the face is machined or not.
        /// </summary>
        public bool IsMachined
        {
            get { return Definition.IsMachined; }
            set { Definition.IsMachined = value; }
        }
    }

    [Serializable]
    public class FaceTreatmentDef : WrapperDef, IFaceTreatmentDef
    {
        /// <summary>
        /// A new definition starts unmachined, because the field defaults to false.
        /// </summary>
        bool machined;

        public FaceTreatmentDef(IPartDef parent, INominalFaceDef subject) : base(parent, subject)
        {
        }
        /// <summary>
        /// Clone uses this constructor, so any field added to the class must be copied here too.
        /// </summary>
        protected FaceTreatmentDef(FaceTreatmentDef other) : base(other)
        {
            machined = other.machined;
        }

        /// <summary>
        /// Evaluates the definition against the context.
        /// </summary>
        /// <param name="context">Context to evaluate.</param>
        public new IFaceTreatment GetEvaluation(IEvalContext context)
        {
            return (IFaceTreatment)base.GetEvaluation(context);
        }

        /// <summary>
        /// Creates the evaluation for this definition and context.
        /// </summary>
        /// <param name="context">Context to evaluate.</param>
        /// <returns>An evaluated object.</returns>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new FaceTreatment(context, this);
        }

        /// <summary>
        /// Clones this definition.
        /// </summary>
        /// <returns>A new identical definition.</returns>
        public sealed override IDefinition Clone()
        {
            return new FaceTreatmentDef(this);
        }

        // Serialization functions.
        protected internal FaceTreatmentDef(IDeserializationProxy proxy) : base(proxy)
        {
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("machined", machined);
            // The data is tagged as FaceTreatmentDef_v1, and SetObjectData reads it back from that
            // type. The "machined" key must stay in step with it.
            DeserializationProxy.SetType(info, typeof(FaceTreatmentDef_v1));
        }

        internal void SetObjectData(FaceTreatmentDef_v1 data)
        {
            machined = data.machined;
        }

        /// <summary>
        /// Whether the face has been machined or not.
        /// </summary>
        public bool IsMachined
        {
            get { return machined; }
            set
            {
                // Setting the current value again does nothing, so no backup is taken. Backup()
                // runs before the field changes.
                if (value != machined)
                {
                    Backup();
                    machined = value;
                }
            }
        }
    }
}
