/*
 * Describes a table's grid in 3D space: an origin, overall width and height, ordered column and
 * row lists, and the cell collection, with lookups that turn an index pair, an id, a point or a
 * data source key into a cell. Editing calls merge, unmerge, insert, delete, move and reverse
 * columns or rows, and the Can and Try methods report through a bool whether the request applies.
 */
using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Annotations
{
	/// <summary>
	/// An object that defines the underlying grid for a table in 3D space.
	/// </summary>
	public interface ITableGrid
	{
		Point3D Origin { get; set; }

		double Width { get; }

		double Height { get; }

		void UpdateLayout();

		bool UpdateInProgress { get; }

		bool DrawInProgress { get; set; }

		List<TableColumn> Columns { get; }

		List<TableRow> Rows { get; }

		ICollection<TableCell> Cells { get; }

		bool TryGetColumnByDataSourceId(ulong columnId, out TableColumn column);

		/// <summary>
		/// A row is found through a list of id pairs, whereas a column needs a single id; the cell
		/// lookup below takes both keys.
		/// </summary>
		bool TryGetRowByDataSourceId(List<Pair<ulong, ulong>> rowPath, out TableRow row);

		bool TryGetCellByDataSourceId(ulong columnId, List<Pair<ulong, ulong>> rowPath, out TableCell cell);

		double CellWidth(int colIndex, int rowIndex);

		double CellHeight(int colIndex, int rowIndex);

		Point3D CellOrigin(int colIndex, int rowIndex);

		bool TryGetTableCell(int colIndex, int rowIndex, out TableCell cell);

		bool TryGetTableCellById(ulong id, out TableCell cell);

		/// <summary>
		/// Maps a point in space back to the column and row indices of a cell.
		/// </summary>
		bool TryGetTableCellByPoint(Point3D point, out int colIndex, out int rowIndex);

		bool TryGetAnchor(int col, int row, out int anchorCol, out int anchorRow);

		bool TryGetColumnAndRowByCell(TableCell cell, out int col, out int row);

		bool TryGetColumnAndRowById(ulong id, out int col, out int row);

		bool TryGetNextVisibleCell(int colIn, int rowIn, out int colOut, out int rowOut);

		bool TryGetPreviousVisibleCell(int colIn, int rowIn, out int colOut, out int rowOut);

		bool CanBeMerged(int colIndex, int rowIndex, int colSpan, int rowSpan);

		bool CanBeUnmerged(int colIndex, int rowIndex, int nColumns, int nRows);

		bool MergeCells(int colIndex, int rowIndex, int colSpan, int rowSpan);

		bool UnmergeCells(int colIndex, int rowIndex, int nColumns, int nRows);

		/// <summary>
		/// The before flag chooses whether the new columns go ahead of or after colIndex.
		/// </summary>
		bool InsertColumns(int colIndex, int nColumns, bool before);

		bool InsertRows(int rowIndex, int nRows, bool before);

		bool DeleteColumns(int colIndex, int nColumns);

		bool DeleteRows(int rowIndex, int nRows);

		void MoveColumn(int oldIndex, int newIndex);

		void MoveRow(int oldIndex, int newIndex);

		double MinColumnWidth(int colIndex);

		double MaxColumnWidth(int colIndex);

		double MinRowHeight(int rowIndex);

		/// <summary>
		/// A selection is a rectangle given by its first and last column and row; TryGetSelection
		/// reads it back and ClearSelection drops it.
		/// </summary>
		void SetSelection(int firtsSelectedColumn, int firstSelectedRow, int lastSelectedColumn, int lastSelectedRow);

		bool TryGetSelection(out int firtsSelectedColumn, out int firstSelectedRow, out int lastSelectedColumn, out int lastSelectedRow);

		void ClearSelection();

		void ReverseRows();
	}
}
