using System.Collections.Generic;

namespace OblaLio.SheetMetal
{
    using Commands;
    using Geometry;
    using Modeler;
    using Nominal;

    /// <summary>
    /// This is the evaluation class that represents a bend relief definition.
    /// </summary>
    public interface ISheetMetalBendReliefDef : ISheetMetalReliefDef<SheetMetalBendReliefParameterType>
    {
        /// <summary>
        /// Method to create an evaluation from this definition
        /// </summary>
        /// <param name="context">any valid context to perform the evaluation</param>
        /// <returns>a valid fully functioning evaluation of this type based on this definition</returns>
        new ISheetMetalBendRelief GetEvaluation(IEvalContext context);

        /// <summary>Type of bend relief.</summary>
        SheetMetalBendReliefType Type { get; set;}

        /// <summary>
        /// Removes the face if it currently exsists on this alteration first, then adds it.
        /// This gives the correct results in both replace and add alteration scenarios.
        /// </summary>
        /// <param name="oldFace">The face to remove (if present).</param>
        /// <param name="newFace">The new face to add.</param>
        /// <returns>Whether anything changed.</returns>
        bool ReplaceFace(INominalFace oldFace, INominalFace newFace);

        /// <summary>Gets the collection of faces of specified type that make up the evaluation</summary>
        /// <param name="faceType">Face type specification</param>
        /// <returns>Collection of nominal faces for the specified face type</returns>
        ICollection<IMoniker<INominalFace>> GetFaces(SheetMetalBendReliefFaceType faceType);
    }
}
