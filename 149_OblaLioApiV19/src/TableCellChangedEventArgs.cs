using System;

namespace OblaLio.Api.V19
{
	/// <summary>
	/// Event data for a change to a cell of a <see cref="Table"/>.
	/// </summary>
	[Serializable]
	public class TableCellChangedEventArgs : EventArgs
	{
		#region Implementation

		/// <summary>
		/// Internal, so only this library raises these events; row and column are stored unchanged
		/// with no range check.
		/// </summary>
		internal TableCellChangedEventArgs(int row, int column)
		{
			Row = row;
			Column = column;
		}
		#endregion

		/// <summary>
		/// The zero-based row number of the cell that changed.
		/// </summary>
		public int Row { get; private set; }

		/// <summary>
		/// The zero-based column number of the cell that changed.
		/// </summary>
		public int Column { get; private set; }
	}
}
