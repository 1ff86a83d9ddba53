namespace OblaLio.Modeler
{
    using System.Collections.Generic;

    //! [ExpertApi]
    //! A single face on an ISheetBody
    public interface ISheetFace : IFace, IHasAttributes
    {
        /// <summary>Get the body which contains this face.</summary>
        new ISheetBody Body { get; }

        /// <summary>
        /// Get a complete and unordered set of the edges on this face.
        /// </summary>
        new System.Collections.Generic.ICollection<ISheetEdge> Edges { get; }
    }
}
