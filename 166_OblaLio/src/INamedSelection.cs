using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A user-named stored selection that can carry a tool proxy, a check flag and stored objects.
    /// </summary>
    public interface INamedSelection : IStoredSelection, IHasMoniker<INamedSelection>, IHasName, IHasMeshReplaceableReference
    {
        new IMoniker<INamedSelection> Moniker { get; }
        new IMoniker<INamedSelection> GetTargetMoniker(IEvalContext sourceContext);
        new INamedSelectionDef Definition { get; }

        IToolProxy ToolProxy { get; }
        INamedSelectionFlag NamedSelectionFlag { get; }

        /// <summary>
        /// HasStoredObjects lets callers test for content without building this collection.
        /// </summary>
        ICollection<IStoredSelectionObject> StoredObjects { get; set; }
        bool HasStoredObjects { get; }

        /// <summary>
        /// Gets or stores the plane that is used to compute path positions for
        /// instances when stored objects are being used.
        /// </summary>
        /// <remarks>
        /// Can be null, which indicates a simple translation should be used to
        /// determine the instance selected.
        /// </remarks>
        IPlane SectionPlane { get; set; }
    }

    public interface INamedSelectionDef : IStoredSelectionDef, IHasName
    {
        new INamedSelection GetEvaluation(IEvalContext context);

        /// <summary>
        /// Stored as an array here, while the evaluation exposes it as a collection.
        /// </summary>
        IStoredSelectionObject[] StoredObjects { get; set; }
        IPlane SectionPlane { get; set; }
    }
}
