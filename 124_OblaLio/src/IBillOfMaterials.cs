using OblaLio.Numeric;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Represents a BOM evaluation.
    /// </summary>
    public interface IBillOfMaterials : IEvaluation, IHasMoniker<IBillOfMaterials>
    {
        /// <summary>
        /// Gets the moniker for this evaluation.
        /// </summary>
        IMoniker<IBillOfMaterials> Moniker { get; }
        /// <inheritdoc />
        IMoniker<IBillOfMaterials> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// Gets the definition for this evaluation.
        /// </summary>
        IBillOfMaterialsDef Definition { get; }

        /// <summary>
        /// Gets the BOM parent part (could be null).
        /// </summary>
        IPart Parent { get; set; }

        /// <summary>
        /// Indicates if this BOM table is frozen.
        /// </summary>
        bool IsFrozen { get; }
        /// <summary>
        /// A type the defines how the table is displayed on the sheet.
        /// </summary>
        ExtensibleEnum<BillOfMaterialsType> Type { get; set; }

        /// <summary>
        /// A position where the headers of the BOM table are displayed.
        /// </summary>
        HeaderPosition HeaderPosition { get; set; }

        /// <summary>
        /// Hidden components category
        /// </summary>
        ExtensibleEnum<HiddenComponents> HiddenComponents { get; set; }

        /// <summary>
        /// Property used for grouping start.
        /// </summary>
        string GroupingProperty { get; set; }

        /// <summary>
        /// Step on which to start grouping.
        /// </summary>
        int GroupsStartingStep { get; set; }

        /// <summary>
        /// Returns number of columns.
        /// </summary>
		int ColumnsCount { get; }

        /// <summary>
        /// Appends the id of the column added at the end of the table.
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="title">Title</param>
        ulong AddColumn(BomColumnType type, string title);

        /// <summary>
        /// Inserts the id of the column at the given index and returns it.
        /// </summary>
        /// <param name="index">Index to insert into</param>
        /// <param name="type">Type</param>
        /// <param name="title">Title</param>
        ulong InsertColumn(int index, BomColumnType type, string title);
        
        /// <summary>
        /// Moves column with a given ID to a new position.
        /// </summary>
        /// <param name="oldIndex">Old index</param>
        /// <param name="newIndex">New index</param>
        void MoveColumn(int oldIndex, int newIndex);

        /// <summary>
        /// Returns the ID of the requested column.
        /// </summary>
        /// <param name="index">Index of the column</param>
        ulong ColumnId(int index);

        /// <summary>
        /// Returns index of the given column 
        /// </summary>
        /// <param name="id">ID of the column</param>
        int ColumnIndex(ulong id);

        /// <summary>
        /// Returns true if requested column exists.
        /// </summary>
        /// <param name="id">ID of the column</param>
        bool ColumnExists(ulong id);

        /// <summary>
        /// Returns the title of the column.
        /// </summary>
        /// <param name="id">ID of the column</param>
        string ColumnTitle(ulong id);

        /// <summary>
        /// Removes a column of the given ID from the table.
        /// </summary>
        /// <param name="id">ID of the column to remove</param>
        void RemoveColumn(ulong id);

        /// <summary>
        /// Table columns
        /// </summary>
        IList<ulong> Columns { get; }

        /// <summary>
        /// Returns true if column has an unknown property.
        /// </summary>
        bool ColumnHasUnknownProperty(ulong id);

        /// <summary>
        /// Returns true if column has Double values.
        /// </summary>
        bool ColumnHasDoubleValues(ulong id);

        /// <summary>
        /// Tries to get type of the specified column
        /// </summary>
        /// <param name="id">ID of the column</param>
        /// <param name="type">Type</param>
        /// <returns>true if column is found.</returns>
        bool TryGetColumnType(ulong id, out ExtensibleEnum<BomColumnType> type);

        /// <summary>
        /// Tries to get a category proxy of the specified column.
        /// </summary>
        /// <param name="id">ID of the column.</param>
        /// <param name="bomColumnCategoryProxy">Column category proxy.</param>
        /// <returns>True if column is found.</returns>
        bool TryGetColumnCategoryProxy(ulong id, out BomColumnCategoryProxy bomColumnCategoryProxy);

        /// <summary>
        /// Tries to get a property proxy of the specified column.
        /// </summary>
        /// <param name="id">ID of the column.</param>
        /// <param name="bomColumnPropertyProxy">Column property proxy.</param>
        /// <returns>True if column is found.</returns>
        bool TryGetColumnPropertyProxy(ulong id, out BomColumnPropertyProxy bomColumnPropertyProxy);

        /// <summary>
        /// Sets type of the given column
        /// </summary>
        /// <param name="id">ID of the column</param>
        /// <param name="type">Type</param>
        void SetColumnType(ulong id, BomColumnType type);

        /// <summary>
        /// Tries to get type of the specified column
        /// </summary>
        /// <param name="id">ID of the column</param>
        /// <param name="title">Title</param>
        /// <returns>true if column is found.</returns>
        bool TryGetColumnTitle(ulong id, out string title);

        /// <summary>
        /// Sets title of the given column 
        /// </summary>
        /// <param name="id">ID of the column</param>
        /// <param name="title">Title</param>
        void SetColumnTitle(ulong id, string title);

        /// <summary>
        /// All default titles for the column.
        /// </summary>
        /// <param name="id">Id of the column.</param>
        ICollection<string> GetColumnDefaultTitles(ulong id);

        /// <summary>
        /// Tries to get property of the specified column.
        /// </summary>
        /// <param name="id">ID of the column</param>
        /// <param name="property">Property</param>
        /// <returns>true if column is found.</returns>
        bool TryGetColumnProperty(ulong id, out IBomColumnProperty property);

        /// <summary>
        /// Sets property of the given column.
        /// </summary>
        /// <param name="id">ID of the column</param>
        /// <param name="property">Property</param>
        void SetColumnProperty(ulong id, IBomColumnProperty property);

        /// <summary>
        /// Try get the value of a cell at the given coordinate.
        /// </summary>
        /// <param name="columnId">ID of the column</param>
        /// <param name="rowId">ID of the row</param>
        bool TryGetValue(ulong columnId, ulong rowId, IUnits units, out string value);

        /// <summary>
        /// Try get the value of a cell at the given coordinate.
        /// </summary>
        /// <param name="columnId">ID of the column</param>
        /// <param name="rowId">ID of the row</param>
        bool TryGetValue(ulong columnId, ulong rowId, out double value);

        /// <summary>
        /// Sets the value of a cell at the given coordinate.
        /// </summary>
        /// <param name="columnId">ID of the column</param>
        /// <param name="rowId">ID of the row</param>
        /// <param name="units">Units of the value</param>
        /// <param name="value">Value</param>
        void SetValue(ulong columnId, ulong rowId, IUnits units, string value);

        /// <summary>
        /// Returns number of rows.
        /// </summary>
        int RowsCount(ulong tableId);

        /// <summary>
        /// Appends a row of the given ID to a new row.
        /// </summary>
        /// <param name="tableId">ID of the parent table (see <see cref="GetRowsTable(ulong)"/> and <see cref="GetRowsSubTable(ulong)"/> to get table ID)</param>
        /// <param name="component">Component</param>
        /// <param name="createdNewRow">Indicates if a new row has been added or existing one has been updated.</param>
        /// <returns>ID of row</returns>
        ulong AddRowOrIncrementQty(ulong tableId, IComponent component, out bool createdNewRow);

        /// <summary>
        /// Inserts a row at the given index.
        /// </summary>
        /// <param name="tableId">ID of the parent table (see <see cref="GetRowsTable(ulong)"/> and <see cref="GetRowsSubTable(ulong)"/> to get table ID)</param>
        /// <param name="index">Index to insert at.</param>
        /// <param name="component">Component</param>
        /// <param name="createdNewRow">Indicates if a new row has been added or existing one has been updated.</param>
        /// <returns>ID of row</returns>
        ulong InsertRowOrIncrementQty(ulong tableId, int index, IComponent component, out bool createdNewRow);

        /// <summary>
        /// Moves a row with a given ID to a new position.
        /// </summary>
        /// <param name="tableId">ID of the parent table (see <see cref="GetRowsTable(ulong)"/> and <see cref="GetRowsSubTable(ulong)"/> to get table ID)</param>
        /// <param name="oldIndex">Old index</param>
        /// <param name="newIndex">New index</param>
        void MoveRow(ulong tableId, int oldIndex, int newIndex);

        /// <summary>
        /// Returns the ID of a selected row.
        /// </summary>
        /// <param name="index">Index of the row</param>
        /// <param name="tableId">ID of the parent table (see <see cref="GetRowsTable(ulong)"/> and <see cref="GetRowsSubTable(ulong)"/> to get table ID)</param>
        ulong RowId(ulong tableId, int index);

        /// <summary>
        /// Returns an index of the given row.
        /// </summary>
        /// <param name="tableId">ID of the parent table (see <see cref="GetRowsTable(ulong)"/> and <see cref="GetRowsSubTable(ulong)"/> to get table ID)</param>
        /// <param name="id">ID of the row</param>
        int RowIndex(ulong tableId, ulong id);

        /// <summary>
        /// Returns true if row is added by a user (custom), not as a result of a template.
        /// </summary>
        /// <param name="tableId">ID of the parent table (see <see cref="GetRowsTable(ulong)"/> and <see cref="GetRowsSubTable(ulong)"/> to get table ID)</param>
        /// <param name="id">ID of the row</param>
        bool IsCustomRow(ulong tableId, ulong id);

        /// <summary>
        /// Returns ID of the table (common or its subtable), which owns the row.
        /// </summary>
        /// <remarks>To know if the row below to common or subtable use <see cref="RowsCount"/>: <br/>
        ///  * If the row belongs to a common table (<c>tableId</c> == <c>id</c>) then the row from a subtable will return the common table<br/>
        ///  * If the row belongs to a subtable (<c>tableId</c> != <c>id</c>) then the row from a subtable will return the subtable<br/><br/>
        ///  </remarks>
        /// <param name="id">ID of the row to check</param>
        ulong GetRowsTable(ulong id);
        
        /// <summary>
        /// Returns ID of a subtable which owns the row or zero if the row belongs to a common table.
        /// </summary>
        /// <remarks>If the row is common it will return 0</remarks>
        /// <param name="id">ID of the row to check</param>
        ulong GetRowsSubTable(ulong id);
        
        /// <summary>
        /// Removes a row from a table
        /// </summary>
        /// <param name="id">ID of the row to remove</param>
        void RemoveRow(ulong id);

        /// <summary>
        /// Returns true if a row with a given component has been found.
        /// </summary>
        /// <param name="component">Component to search for</param>
        /// <param name="rowId">ID of the row (indexed as they are in GUI)</param>
        bool TryGetRowByComponent(IComponent component, out ulong rowId);

        /// <summary>
        /// Returns true if an array of rows with a given component has been found.
        /// </summary>
        /// <param name="component">Component to search for</param>
        /// <param name="rowIds">Array of row IDs (indexed as they are in GUI)</param>
        bool TryGetRowByComponent(IComponent component, out List<ulong> rowIds);

        /// <summary>
        /// Returns array of rows belonging to a given table.
        /// </summary>
        /// <param name="tableId">ID of the parent table (see <see cref="GetRowsTable(ulong)"/> and <see cref="GetRowsSubTable(ulong)"/> to get table ID)</param>
        IList<ulong> Rows(ulong tableId);

        /// <summary>
        /// Rebuilds data model of the BOM if the revision number has changed.
        /// </summary>
        void CheckAndRebuild();

        /// <summary>
        /// Rebuilds data model of the BOM.
        /// </summary>
        void ForceRebuild();
        
        /// <summary>
        /// Returns evaluation revision number.
        /// </summary>
        ulong RebuildId { get; }

        /// <summary>
        /// Parts being represented by the rows.
        /// </summary>
        IList<IPart> PartsByRow { get; }

        /// <summary>
        /// Sorts by given column. Starts rebuild.
        /// </summary>
        /// <param name="id">Column id.</param>
        bool SortByColumn(ulong id);
    }
}
