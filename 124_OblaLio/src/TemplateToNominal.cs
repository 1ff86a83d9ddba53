using System.Collections.Generic;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Provides mechanism to transmute faces and edges from template to form
    /// </summary>
    /// <remarks>Used while transmuting. From those manually created 
    /// nominal faces and edges are being created that are correlated with their modelers counterpart.
    /// Methods in this class provide the bridge from those modeler faces and edges to tehir nominal counterparts 
    /// in analogy with a nomimal form and 
    /// Allows methods of <see cref="FormCreationData"/> to be executed without a nominal form built yet. 
    /// Such a mapping is used while composing the bodies, so that composite relationships can find the correct 
    /// representation of faces while searching for existing ones.
    /// </remarks>
    public class TemplateToNominal : INominalForm, IEvaluatedForm, IBodyForm
    {
        /// <summary>
        /// Lookups resolve ids through this context, so results reflect what has been evaluated in
        /// it so far.
        /// </summary>
        private readonly IEvalContext context;
        private readonly IRawFormTemplate template;

        /// <summary>
        /// Initializes a new instance of <see cref="TemplateToNominal"/>
        /// </summary>
        /// <param name="context">The evaluation context</param>
        /// <param name="template">The template being transmuted</param> 
        public TemplateToNominal(IEvalContext context, IRawFormTemplate template)
        {
            this.context = context;
            this.template = template;
        }

        /// <summary>
        /// Returns the nominal face corresponding to the specified modeler face.
        /// </summary>
        /// <param name="modelerFace">Modeler face being transmuted</param>
        /// <returns>Equivalent nominal face</returns>
        public INominalFace GetDesignFace(IFace modelerFace)
        {
            // The template maps the modeler face to a design id and the context evaluates it; the
            // cast throws if the evaluation is not a nominal face.
            return (INominalFace) context.GetEvaluation(template.GetDesignFaceId(modelerFace));
        }

        /// <summary>
        /// Returns the nominal edge corresponding to the specified modeler edge.
        /// </summary>
        /// <param name="modelerEdge">Modeler edge being transmuted</param>
        /// <returns>Equivalent nominal edge</returns>
        public INominalEdge GetDesignEdge(IEdge modelerEdge)
        {
            // Same route as faces; the cast throws if the evaluation is not a nominal edge.
            return (INominalEdge) context.GetEvaluation(template.GetDesignEdgeId(modelerEdge));
        }

        /// <summary>
        /// Returns transmuted modeler body.
        /// </summary>
        public ISolidBody Body
        {
            get { return template.Body; }
        }

        /// <summary>
        /// Returns the modeler face corresponding to the specified nominal face.
        /// </summary>
        /// <param name="designFace">Nominal face being transmuted</param>
        /// <returns>Equivalent modeler face</returns>
        public IFace GetModelerFace(IDesignFace designFace)
        {
            // Only the id is used, so any design face whose id the template knows resolves, not
            // just nominal ones.
            return template.GetModelerFace(designFace.Id);
        }

        /// <summary>
        /// Returns the modeler edge corresponding to the specified nominal edge.
        /// </summary>
        /// <param name="designEdge">Nominal edge being transmuted</param>
        /// <returns>Equivalent modeler edge</returns>
        public IEdge GetModelerEdge(IDesignEdge designEdge)
        {
            return template.GetModelerEdge(designEdge.Id);
        }

        /// <summary>
        /// Explicit implementation forwards to the public method so both the interface and the
        /// class return the same face.
        /// </summary>
        IDesignFace IBodyForm.GetDesignFace(IFace modelerFace)
        {
            return GetDesignFace(modelerFace);
        }

        /// <summary>
        /// Forwards to the public method, keeping interface and class results identical.
        /// </summary>
        IDesignEdge IBodyForm.GetDesignEdge(IEdge modelerEdge)
        {
            return GetDesignEdge(modelerEdge);
        }

        /// <summary>
        /// Modeler faces which got placed not in given nom face but outside
        /// </summary>
        public ICollection<IFace> LeftOverModelerFaces
        {
            get
            {
                // Returned straight from the template, not copied, so changes made through it
                // reach the template.
                return template.LeftOverModelerFaces;
            }
        }

        /// <summary>
        /// Modeler edges which got placed not in given nom edge but outside
        /// </summary>
        public ICollection<IEdge> LeftOverModelerEdges
        {
            get
            {
                return template.LeftOverModelerEdges;
            }
        }
    }
}
