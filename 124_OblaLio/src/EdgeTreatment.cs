using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    // An EdgeTreatment is a piece of data you attach to a NominalEdge to control how it appears
    public class EdgeTreatment : Wrapper, IEdgeTreatment
    {
        /// <summary>
        /// Create an EdgeTreatment.
        /// </summary>
        public static IEdgeTreatment Create(IPart parent, INominalEdge subject)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("subject", subject);

            // A part holds at most one treatment per edge, so a second Create for the same edge
            // throws.
            if (parent.EdgeTreatmentTable.ContainsKey(subject))
                throw new InvalidOperationException(Properties.Resources.NominalEdgeHasEdgeTreatmentException);

            return new EdgeTreatmentDef(parent.Definition, subject.Definition).GetEvaluation(parent.Context);
        }
        /// <summary>
        /// Copy an EdgeTreatment to another EdgeTreatment
        /// </summary>
        public static IEdgeTreatment Copy(IEdgeTreatment other, INominalEdge subject)
        {
            Argument.IsNotNull("other", other);
            Argument.IsNotNull("subject", subject);

            // The copy is created in the source treatment's part, so the target edge must not
            // already have a treatment there. Only BlendRadius is carried over.
            IEdgeTreatment newTreatment = Create(other.Parent, subject);
            newTreatment.BlendRadius = other.BlendRadius;
            return newTreatment;
        }

        /// <summary>
        /// Moniker to this object.
        /// </summary>
        public IMoniker<IEdgeTreatment> Moniker
        {
            get { return GetMoniker<IEdgeTreatment>(Context); }
        }

        /// <summary>
        /// Getting the moniker relative to a given context.
        /// </summary>
        public IMoniker<IEdgeTreatment> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IEdgeTreatment>(sourceContext);
        }

        protected internal EdgeTreatment(IEvalContext context, IEdgeTreatmentDef def) : base(context, (IWrapperDef)def) { }
 
        /// <summary>
        /// EdgeTreatment definition.
        /// </summary>
        public new IEdgeTreatmentDef Definition
        {
            get { return (IEdgeTreatmentDef)base.Definition; }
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
        /// Nominal that this EdgeTreatment treats.
        /// </summary>
        public INominalEdge Subject
        {
            get { return (INominalEdge)base.Subject; }
        }

        /// <summary>
        /// Surviving subjects.
        /// </summary>
        public new ICollection<INominalEdge> SurvivingSubjects
        {
            // Each surviving subject is cast to INominalEdge, and anything else throws
            // InvalidCastException.
            get { return CollectionHelper.ConvertAll(base.SurvivingSubjects, obj => (INominalEdge)obj); }
        }

        /// <summary>
        /// The blend radius of the covered edge.
        /// </summary>
        public double BlendRadius
        {
            get { return Definition.BlendRadius; }
            // The value goes straight to the definition. No range check is applied here.
            set { Definition.BlendRadius = value; }
        }
    }
}
