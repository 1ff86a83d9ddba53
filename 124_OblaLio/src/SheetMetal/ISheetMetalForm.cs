using System;
using System.Collections.Generic;

namespace OblaLio.SheetMetal
{
    using Geometry;
    using Nominal;

    /// <summary>Evaluation of a form in a sheet metal body</summary>
    public partial interface ISheetMetalForm : ISheetMetalObjectWithParameters<SheetMetalFormParameterType>, IHasIndirectParentBody, ICompositeFaceObject, IHasMoniker<ISheetMetalForm>, ISheetMetalHasFrame
    {
        /// <summary>
        /// This method gets the moniker to this evaluation. A moniker is a pointer to the evaluation and can resolved to the 
        /// evaluation for any given context (queried or geometric, input/output/modified). This method can be used to get the 
        /// specific moniker that points to this instance of the evaluation. Overridden in base type. Do not hide.
        /// </summary>
        new IMoniker<ISheetMetalForm> Moniker { get; }

        /// <summary>
        /// This method gets a the analogous moniker to this evaluation as viewed from a given source context. A moniker is a pointer to the 
        /// evaluation and can resolved to the evaluation for any given context (queried or geometric, input/output/modified). This method can be used to get the 
        /// specific moniker that points to the analogous instance of the evaluation given a starting context. Overridden in base type. Do not hide.
        /// </summary>
        /// <param name="sourceContext">The source context (geometric or queried) of the desired moniker.</param>
        /// <returns>A moniker from the source context to this evaluation.</returns>
        new IMoniker<ISheetMetalForm> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>The definition of this evaluation</summary>
        new ISheetMetalFormDef Definition { get; }

        /// <summary>Gets the faces that make up this instance of the Form</summary> 
        new ICollection<INominalFace> Faces { get; }

        /// <summary>
        /// Gets or sets the parent of the entity as a design move.
        /// </summary>
        /// <remarks>
        /// For an entity to move parents the new parent must be from the same design (through a history, deep copy, or
        /// hybrid operation). Additionally, the entity must not have any outside references and neither the component
        /// the entity is being moved from nor the component the entity is being moved to can be a shared component.
        /// The parent can not be null.
        /// </remarks>
        /// <seealso cref="IPart.Move"/>
        /// <seealso cref="OblaLio.Api.V19.NamedSelection.Copy"/>
        /// <seealso cref="OblaLio.Api.V19.NamedSelection.Move"/>
        /// <seealso cref="OblaLio.Api.V19.DesignBody.CopySelectionTo"/>
        /// <seealso cref="OblaLio.Api.V19.DesignBody.MoveSelectionTo"/>
        new IPart Parent { get;set;  }

        /// <summary>Gets the type of this sheet metal form.</summary>
        SheetMetalFormType Type { get; }

        /// <summary>Gets the shape of this sheet metal form.</summary>
        SheetMetalFormShape Shape { get; }
    }
}
