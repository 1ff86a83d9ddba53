using System;
using System.Collections.Generic;

using OblaLio.Geometry;

namespace OblaLio.Annotations
{
	/// <summary>
	/// The instance of a table definition as evaluated from an <see cref="T:OblaLio.IEvalContext" />.
	/// </summary>
	public interface ITable : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ITable>, IAnnotation, IHasMoniker<IAnnotation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings<IObjectDetailSettings>, IAnnotationBase, IBounded
	{
		/// <summary>
		/// Gets the project reference moniker.
		/// </summary>
		/// <value>The moniker.</value>
		IMoniker<ITable> Moniker { get; }

		/// <summary>
		/// Gets the moniker corresponding to the input context.
		/// </summary>
		/// <param name="sourceContext">The context.</param>
		/// <returns>Moniker&lt;Table&gt;.</returns>
		IMoniker<ITable> GetTargetMoniker(IEvalContext sourceContext);

		/// <summary>
		/// Gets the definition used to evaluate this instance.
		/// </summary>
		/// <value>The definition.</value>
		new ITableDef Definition { get; }

		/// <summary>
		/// Gets or sets the parent evaluation.
		/// </summary>
		/// <value>The parent.</value>
		new IEvaluation Parent { get; set; }

		/// <summary>
		/// Gets the grid.
		/// </summary>
		/// <value>The grid.</value>
		ITableGrid Grid { get; }

		/// <summary>
		/// Gets the table note.
		/// </summary>
		/// <value>The table note/title.</value>
		ITableNote Note { get; }

		/// <summary>
		/// Column index of the table's active cell. It pairs with ActiveRow and changes through
		/// SetActiveCell.
		/// </summary>
		int ActiveColumn { get; }

		/// <summary>
		/// Row index of the table's active cell. It pairs with ActiveColumn.
		/// </summary>
		int ActiveRow { get; }

		/// <summary>
		/// Takes the column first and then the row, the same order used by the grid's cell lookups.
		/// </summary>
		void SetActiveCell(int column, int row);

		/// <summary>
		/// Tells whether a data source is attached. Check it before relying on DataSource or the
		/// data source row range.
		/// </summary>
		bool HasDataSource { get; }

		/// <summary>
		/// The evaluation that supplies table content. The definition stores it as a moniker
		/// (ITableDef.DataSourceMoniker) rather than as an evaluation.
		/// </summary>
		IEvaluation DataSource { get; set; }

		void UpdateFromDataSource();

		bool UpdateEnabled { get; }

		/// <summary>
		/// Kept apart from SyncDataSource and UpdateFromDataSource, so each name marks its own
		/// direction or step. Callers should not treat the three as interchangeable.
		/// </summary>
		void SyncWithDataSource();

		/// <summary>
		/// A settable flag paired with SyncDataSource.
		/// </summary>
		bool NeedsSyncDataSource { get; set; }

		void SyncDataSource();

		/// <summary>
		/// First table row that takes data source content. The definition keeps a matching value.
		/// </summary>
		int FirstDataSourceRow { get; set; }

		/// <summary>
		/// Last table row that takes data source content. It bounds the range together with
		/// FirstDataSourceRow.
		/// </summary>
		int LastDataSourceRow { get; set; }

		string DataSourceType { get; set; }

		IEnumerable<SelectionInTable> HighlightedRects { get; }

		IEnumerable<SelectionInTable> HighlightedTiles { get; }

		/// <summary>
		/// Takes the first corner as column then row, and the last corner as column then row. The
		/// parameter name "firts" is kept as it stands.
		/// </summary>
		void AddHighlightedRect(int firtsColumn, int firstRow, int lastColumn, int lastRow);

		void ClearHighlightedRects();

		/// <summary>
		/// Raised with TableCellValueChangedEventArgs when a cell value is modified.
		/// </summary>
		event EventHandler<TableCellValueChangedEventArgs> CellValueModified;
	}
}
