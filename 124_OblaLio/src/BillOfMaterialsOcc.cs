/*
 * Presents a bill-of-materials table through an occurrence, which is a transform instance paired
 * with an original. The class has no fields of its own. Original, Definition and Parent cast the
 * base members to their bill-of-materials types, and Moniker and GetTargetMoniker build typed
 * monikers through the base class. Every table setting, column, row, value and rebuild call is
 * passed unchanged to Master, so reads and writes through this occurrence act on Master's state
 * and are seen by anything else that reads the same Master. CreateOccurrence wraps a further
 * instance with this object as its original, so occurrences can stack.
 */
namespace OblaLio
{
    using OblaLio.Numeric;
    using OblaLio.Geometry;
    using System.Collections.Generic;
    using System;

    /// <inheritdoc cref="IBillOfMaterialsOcc" />
    public class BillOfMaterialsOcc : Occurrence, IBillOfMaterialsOcc
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BillOfMaterialsOcc"/> class.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <param name="original">The original.</param>
        public BillOfMaterialsOcc(ITransformInstance instance, IBillOfMaterials original) : base(instance, original)
        {

        }

        /// <inheritdoc />
        public new IBillOfMaterials Original
        {
            get
            {
                // A direct cast, not "as": if the base original is not an IBillOfMaterials, this
                // throws InvalidCastException instead of returning null.
                return (IBillOfMaterials)base.Original;
            }
        }

        /// <inheritdoc />
        public IBillOfMaterials Master => (IBillOfMaterials)base.Master;

        /// <inheritdoc />
        public IMoniker<IBillOfMaterials> GetTargetMoniker(IEvalContext sourceContext)
        {
            // The moniker is resolved against the caller's context, whereas Moniker below uses
            // this occurrence's own Context.
            return base.GetMoniker<IBillOfMaterials>(sourceContext);
        }

        /// <inheritdoc />
        public new IMoniker<IBillOfMaterials> Moniker
        {
            get
            {
                // Uses the same base helper as GetTargetMoniker, so the two results match when
                // sourceContext equals base.Context.
                return base.GetMoniker<IBillOfMaterials>(base.Context);
            }
        }

        /// <inheritdoc />
        public new IBillOfMaterialsDef Definition
        {
            get
            {
                // A direct cast like Original, so a definition of another type fails here with
                // InvalidCastException.
                return (IBillOfMaterialsDef)base.Definition;
            }
        }

        /// <inheritdoc />
        public new IPart Parent 
        { 
            get => (IPart)base.Parent;
            // The parent can be read through the occurrence but never reassigned through it; every
            // set throws the base ErrorNotSupported exception.
            set =>  throw ErrorNotSupported;
        }

        /// <inheritdoc />
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The incoming instance must be an ITransformInstance or the cast throws. Passing this
            // as the original makes the new occurrence's Original return this object.
            return new BillOfMaterialsOcc((ITransformInstance)instance, this);
        }

        /// <inheritdoc />
        public bool IsFrozen => this.Master.IsFrozen;

        /// <inheritdoc />
        public ExtensibleEnum<BillOfMaterialsType> Type
        {
            get => Master.Type;
            // The setter writes to Master, not to the occurrence, so the new type also applies to
            // the master table.
            set => Master.Type = value;
        }

        /// <inheritdoc />
        public HeaderPosition HeaderPosition
        {
            get => Master.HeaderPosition;
            // Like Type, this setting is read from and written to Master.
            set => Master.HeaderPosition = value;
        }

        /// <inheritdoc />
        public ExtensibleEnum<HiddenComponents> HiddenComponents
        {
            get => Master.HiddenComponents;
            set => Master.HiddenComponents = value;
        }

        /// <inheritdoc />
        public string GroupingProperty
        {
            get => Master.GroupingProperty;
            // The grouping property name is stored on Master as given, with no check made here.
            set => Master.GroupingProperty = value;
        }

        /// <inheritdoc />
        public int GroupsStartingStep
        {
            get => Master.GroupsStartingStep;
            // The value is passed on without a range check, so any limit on the starting step is
            // enforced only by Master.
            set=> Master.GroupsStartingStep = value;
        }

        #region Columns

        /// <inheritdoc />
        public int ColumnsCount => Master.ColumnsCount;

        /// <inheritdoc />
        public ulong AddColumn(BomColumnType type, string title)
        {
            // Returns the ulong id that Master gives the new column; the other column methods are
            // keyed by this id and not by position.
            return Master.AddColumn(type, title);
        }

        /// <inheritdoc />
        public ulong InsertColumn(int index, BomColumnType type, string title)
        {
            // The index is a position among columns, not an id, and it is not checked here.
            return Master.InsertColumn(index, type, title);
        }

        /// <inheritdoc />
        public void MoveColumn(int oldIndex, int newIndex)
        {
            Master.MoveColumn(oldIndex, newIndex);
        }


        /// <inheritdoc />
        public ulong ColumnId(int index)
        {
            // ColumnId turns a position into an id and ColumnIndex turns an id back into a
            // position; for example, ColumnIndex(ColumnId(2)) refers to the column at position 2.
            return Master.ColumnId(index);
        }

        /// <inheritdoc />
        public int ColumnIndex(ulong id)
        {
            return Master.ColumnIndex(id);
        }

        /// <inheritdoc />
        public string ColumnTitle(ulong id)
        {
            return Master.ColumnTitle(id);
        }

        /// <inheritdoc />
        public void RemoveColumn(ulong id)
        {
            Master.RemoveColumn(id);
        }

        /// <inheritdoc />
        public IList<ulong> Columns => Master.Columns;

        /// <inheritdoc />
        public bool TryGetColumnCategoryProxy(ulong id, out BomColumnCategoryProxy bomColumnPropertyCategoryTitle)
        {
            // The out parameter name refers to a title, but the value returned is whatever
            // category proxy Master provides for the column id.
            return Master.TryGetColumnCategoryProxy(id, out bomColumnPropertyCategoryTitle);
        }

        /// <inheritdoc />
        public bool TryGetColumnPropertyProxy(ulong id, out BomColumnPropertyProxy bomColumnPropertyTitle)
        {
            return Master.TryGetColumnPropertyProxy(id, out bomColumnPropertyTitle);
        }

        /// <inheritdoc />
        public bool TryGetColumnType(ulong id, out ExtensibleEnum<BomColumnType> type)
        {
            // The out type is an ExtensibleEnum, while SetColumnType takes a plain BomColumnType.
            return Master.TryGetColumnType(id, out type);
        }

        /// <inheritdoc />
        public void SetColumnType(ulong id, BomColumnType type)
        {
            Master.SetColumnType(id, type);
        }

        /// <inheritdoc />
        public bool ColumnExists(ulong id)
        {
            return Master.ColumnExists(id);
        }

        /// <inheritdoc />
        public bool TryGetColumnTitle(ulong id, out string title)
        {
            return Master.TryGetColumnTitle(id, out title);
        }

        /// <inheritdoc />
        public void SetColumnTitle(ulong id, string title)
        {
            Master.SetColumnTitle(id, title);
        }

        /// <inheritdoc />
        public ICollection<string> GetColumnDefaultTitles(ulong id)
        {
            // Returns a collection of default titles for the column, in the form Master supplies.
            return Master.GetColumnDefaultTitles(id);
        }

        /// <inheritdoc />
        public bool TryGetColumnProperty(ulong id, out IBomColumnProperty property)
        {
            return Master.TryGetColumnProperty(id, out property);
        }

        /// <inheritdoc />
        public bool ColumnHasUnknownProperty(ulong id)
        {
            return Master.ColumnHasUnknownProperty(id);
        }

        /// <inheritdoc />
        public bool ColumnHasDoubleValues(ulong id)
        {
            return Master.ColumnHasDoubleValues(id);
        }

        /// <inheritdoc />
        public void SetColumnProperty(ulong id, IBomColumnProperty property)
        {
            Master.SetColumnProperty(id, property);
        }

        /// <inheritdoc />
        public bool TryGetValue(ulong columnId, ulong rowId, IUnits units, out string value)
        {
            // This overload formats the cell as a string using the given units; the double
            // overload below takes no units.
            return Master.TryGetValue(columnId, rowId, units, out value);
        }

        /// <inheritdoc />
        public bool TryGetValue(ulong columnId, ulong rowId, out double value)
        {
            return Master.TryGetValue(columnId, rowId, out value);
        }

        /// <inheritdoc />
        public void SetValue(ulong columnId, ulong rowId, IUnits units, string value)
        {
            // Writes are made only in string form with units; there is no overload here that
            // writes a double.
            Master.SetValue(columnId, rowId, units, value);
        }
        #endregion


        #region Rows

        /// <inheritdoc />
        public int RowsCount(ulong tableId)
        {
            // Rows are counted per table id, while RemoveRow and the row-to-table lookups take
            // only a row id.
            return Master.RowsCount(tableId);
        }

        /// <inheritdoc />
        public ulong AddRowOrIncrementQty(ulong tableId, IComponent component, out bool createdNewRow)
        {
            // Returns a row id, and Master sets the out flag to report whether a new row was made
            // for the component.
            return Master.AddRowOrIncrementQty(tableId, component, out createdNewRow);
        }

        /// <inheritdoc />
        public ulong InsertRowOrIncrementQty(ulong tableId, int index, IComponent component, out bool createdNewRow)
        {
            // Same as AddRowOrIncrementQty, but with a position inside the table given by index.
            return Master.InsertRowOrIncrementQty(tableId, index, component, out createdNewRow);
        }

        /// <inheritdoc />
        public void MoveRow(ulong tableId, int oldIndex, int newIndex)
        {
            Master.MoveRow(tableId, oldIndex, newIndex);
        }

        /// <inheritdoc />
        public ulong RowId(ulong tableId, int index)
        {
            return Master.RowId(tableId, index);
        }

        /// <inheritdoc />
        public int RowIndex(ulong tableId, ulong id)
        {
            return Master.RowIndex(tableId, id);
        }

        /// <inheritdoc />
        public bool IsCustomRow(ulong tableId, ulong id)
        {
            return Master.IsCustomRow(tableId, id);
        }

        /// <inheritdoc />
        public ulong GetRowsTable(ulong id)
        {
            // Maps a row id to the id of the table that holds it; GetRowsSubTable does the same
            // for the sub-table.
            return Master.GetRowsTable(id);
        }

        /// <inheritdoc />
        public ulong GetRowsSubTable(ulong id)
        {
            return Master.GetRowsSubTable(id);
        }

        /// <inheritdoc />
        public void RemoveRow(ulong id)
        {
            Master.RemoveRow(id);
        }

        /// <inheritdoc />
        public bool TryGetRowByComponent(IComponent component, out ulong rowId)
        {
            // The single-id overload reports one row. The List overload below returns every row id
            // that Master links to the component.
            return Master.TryGetRowByComponent(component, out rowId);
        }

        /// <inheritdoc />
        public bool TryGetRowByComponent(IComponent component, out List<ulong> rowIds)
        {
            return Master.TryGetRowByComponent(component, out rowIds);
        }

        /// <inheritdoc />
        public IList<ulong> Rows(ulong tableId)
        {
            return Master.Rows(tableId);
        }
        #endregion

        #region Miscellaneous

        /// <inheritdoc />
        public void CheckAndRebuild()
        {
            // The rebuild is done on Master; RebuildId and PartsByRow then read the results from
            // Master.
            Master.CheckAndRebuild();
        }

        /// <inheritdoc />
        public void ForceRebuild()
        {
            Master.ForceRebuild();
        }

        /// <inheritdoc />
        public ulong RebuildId => Master.RebuildId;

        /// <inheritdoc />
        public IList<IPart> PartsByRow => Master.PartsByRow;

        /// <inheritdoc />
        public bool SortByColumn(ulong id)
        {
            // Sorting acts on Master's rows by the column with this id; the bool result comes from
            // Master.
            return Master.SortByColumn(id);
        }
        #endregion

    }
}
