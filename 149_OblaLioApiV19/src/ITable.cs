using System.Collections.Generic;
using ScriptFoundation.Source;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Represents an OblaLio object that contains a grid of text.
    /// </summary>
    public interface ITable : IDocObject, IBlockAnnotation
    {
        /// <summary>
        /// Table rows and columns are indexed from the values passed to GetCell, InsertRow and
        /// InsertColumn. InsertRow and InsertColumn insert before the given index, and their sizes
        /// are in inches.
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        Moniker<ITable> Moniker { get; }

        /// <summary>
        /// The members below follow the same occurrence pattern as other document objects.
        /// </summary>
        Table Master { get; }
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ITable Original { get; }
        /// <summary>
        /// Resolves this table in another occurrence context.
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ITable GetOccurrence(IList<Instance> pathToMaster);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ITable GetOccurrence(Instance instance);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ITable GetOccurrence(IDocObject companionOcc);

        /// <summary>
        /// Returns the parent of this Table.
        /// </summary>
        IAnnotationParent Parent { get; }

        /// <summary>
        /// Gets the <see cref="TableCell"/> at the specified row and column.
        /// </summary>
        /// <param name="row">The index of the row</param>
        /// <param name="column">The index of the column</param>
        TableCell GetCell(int row, int column);

        /// <summary>
        /// Gets list of <see cref="TableRow"/>s within this table.
        /// </summary>
        IList<TableRow> Rows { get; }

        /// <summary>
        /// Gets a list of the <see cref="TableColumn"/>s within this table.
        /// </summary>
        IList<TableColumn> Columns { get; }

        /// <summary>
        /// Inserts a row into the table with the specified height (UECS length).
        /// </summary>
        /// <param name="index">The index of the row to insert before</param>
        /// <param name="height">The height of the row in UECS (inch) units</param>
        TableRow InsertRow(int index, double height);

        /// <summary>
        /// Inserts a column into the table with the specified width (UECS length).
        /// </summary>
        /// <param name="index">The index of the column to insert before</param>
        /// <param name="width">The width of the column in UECS (inch) units</param>
        TableColumn InsertColumn(int index, double width);

        /// <summary>
        /// Merges a cell and its neighbors together.
        /// </summary>
        /// <param name="row">The index of the row of the first cell</param>
        /// <param name="column">The index of the column of the first cell</param>
        /// <param name="spanAcross">The number of cells to span across (right)</param>
        /// <param name="spanDown">The number of cells to span down</param>
        /// <returns><c>true</c> if a merge was successful, <c>false</c> otherwise</returns>
        bool MergeCells(int row, int column, int spanAcross, int spanDown);
    }
}
