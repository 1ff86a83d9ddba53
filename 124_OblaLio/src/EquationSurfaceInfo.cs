using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// IEquationSurfaceInfo is an <see cref="T:OblaLio.IEvaluation`1" /> that represents information about a specific equation surface
    /// The information stored includes the Subject (the object the equation surface is referring to), bundle (the equation set), and a list of variables to be set
    /// </summary>
    public class EquationSurfaceInfo : Wrapper, IEquationSurfaceInfo, IWrapper, IEvaluation, IDeleteStateProvider,
        IHasMoniker<IEvaluation>, IHasMoniker<IWrapper>, IHasMoniker<IEquationSurfaceInfo>
    {
        /// <summary>
        /// The cast throws if the base subject is not an INominalFace.
        /// </summary>
        public INominalFace Subject => (INominalFace)base.Subject;

        public ICollection<INominalFace> SurvivingSubjects =>
            CollectionHelper.ConvertAll(base.SurvivingSubjects, (IEvaluation obj) => (INominalFace)obj);

        /// <summary>
        /// Reads and writes go straight to Definition; nothing is held on this wrapper.
        /// </summary>
        public IExpressionBundle Bundle { get => Definition.Bundle; set => Definition.Bundle = value; }
        public IList<Tuple<string, double>> Parameters { get => Definition.Parameters; set => Definition.Parameters = value; }

        /// <summary>
        /// Creates equation surface information for the given face of the parent part
        /// </summary>
        public static IEquationSurfaceInfo Create(IPart parent, INominalFace subject, IExpressionBundle bundle, IList<Tuple<string, double>> parameters)
        {
            // Checking for null arguments
            Argument.IsNotNull("parent", parent);
            // Bundle and parameters are not checked and may be null.
            Argument.IsNotNull("subject", subject);

            // If the parent already has this face in it's list of nominalface, throw an error
            if (parent.FaceAttributes.ContainsKey(subject))
            {
                // Any existing entry for this face in FaceAttributes blocks creation, so a face
                // carries at most one attribute.
                throw new InvalidOperationException(Properties.Resources.NominalEdgeHasEdgeTreatmentException);
            }
            // The definition links the parent and face definitions and is evaluated in the
            // parent's context.
            return new EquationSurfaceInfoDef(parent.Definition, subject.Definition, bundle, parameters).GetEvaluation(((IEvaluation)parent).Context);
        }

        /// <summary>
        /// Creates a copy of the other IEquationSurface, with the input face alterted as the subject
        /// </summary>
        public static IEquationSurfaceInfo Copy(IEquationSurfaceInfo other, INominalFace subject)
        {
            Argument.IsNotNull("other", other);
            Argument.IsNotNull("subject", subject);
            // The copy always belongs to the parent of other, so it throws if subject already has
            // a face attribute there.
            return Create(other.Parent, subject, other.Bundle, other.Parameters);
        }

        protected internal EquationSurfaceInfo(IEvalContext context, IEquationSurfaceInfoDef def) : base(context, def)
        {
        }

        /// <summary>
        /// Unlike Moniker, this resolves against the caller's context rather than this object's
        /// own.
        /// </summary>
        public IMoniker<IEquationSurfaceInfo> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IEquationSurfaceInfo>(sourceContext);
        }

        public IMoniker<IEquationSurfaceInfo> Moniker => GetMoniker<IEquationSurfaceInfo>(base.Context);

        public new IEquationSurfaceInfoDef Definition => (IEquationSurfaceInfoDef)base.Definition;
        public new IPart Parent { get => (IPart)base.Parent; set => base.Parent = value; }
    }
}
