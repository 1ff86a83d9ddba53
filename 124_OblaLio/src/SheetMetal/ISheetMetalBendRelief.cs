using System.Collections.Generic;

namespace OblaLio.SheetMetal
{
    using Commands;
    using Geometry;
    using Modeler;
    using Nominal;

    /// <summary>
    /// This is the evaluation class that represents an instance of a bend relief feature.
    /// </summary>
    public interface ISheetMetalBendRelief : ISheetMetalRelief<SheetMetalBendReliefParameterType>, IHasIndirectParentBody, IHasMoniker<ISheetMetalBendRelief>
    {
        /// <summary>
        /// This method gets the moniker to this evaluation. A moniker is a pointer to the evaluation and can resolved to the 
        /// evaluation for any given context (queried or geometric, input/output/modified). This method can be used to get the 
        /// specific moniker that points to this instance of the evaluation.
        /// Overridden in base type. Do not hide.
        /// </summary>
        new IMoniker<ISheetMetalBendRelief> Moniker { get; }

        /// <summary>
        /// This method gets a the analogous moniker to this evaluation as viewed from a given source context. 
        /// A moniker is a pointer to the evaluation and can resolved to the evaluation for any given context (queried or geometric, input/output/modified). 
        /// This method can be used to get the specific moniker that points to the analogous instance of the evaluation given a starting context. 
        /// Overridden in base type. Do not hide.
        /// </summary>
        /// <param name="sourceContext">The source context (geometric or queried) of the desired moniker.</param>
        /// <returns>A moniker from the source context to this evaluation.</returns>
        new IMoniker<ISheetMetalBendRelief> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// The definition of this evaluation
        /// </summary> 
        new ISheetMetalBendReliefDef Definition { get; }

        /// <summary>
        /// The parent of this sheetmetal evaluation
        /// </summary>
        new IPart Parent { get; }

        /// <summary>Type of bend relief.</summary>
        SheetMetalBendReliefType Type { get; set;  }

        /// <summary>Width of the Bend Relief</summary>
        double Width { get; set; }

        /// <summary>The depth of the bend relief bend</summary>
        double ReliefDepth { get; set; }

		/// <summary>Radius of the relief's bend</summary>
		double Radius { get; set; }

        /// <summary>Gets the collection of faces of specified type that make up the evaluation</summary>
        /// <param name="faceType">Face type specification</param>
        /// <returns>Collection of nominal faces for the specified face type</returns>
        ICollection<INominalFace> GetFaces(SheetMetalBendReliefFaceType faceType);

        /// <summary>
        /// Replace the face of this ISheetMetalBendRelief's definition with the passed face.
        /// </summary>
        /// <param name="oldNomFace">Face to remove, if present.</param>
        /// <param name="newNomFace">Face to add.</param>
        /// <returns>Whether anything changed.</returns>
        bool ReplaceFace(INominalFace oldNomFace, INominalFace newNomFace);
    }
}
