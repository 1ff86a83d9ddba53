/*
 * Command that creates a table with a given number of columns and rows in an annotation frame,
 * formats the text of every cell, and then moves the table for the requested anchor corner. Apply
 * builds the table and sets its anchor position and per-cell margins with layout updates disabled.
 * It then refreshes the layout once and applies the layer. Complete runs after Apply and shifts
 * the frame by the grid size for the SW, NE and SE corners.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    [Command(AutoComplete=true, IsDynamic=true, SkipGlobalDefinitionUpdatesOnApply=true)]
    public sealed class CreateTableCommand : ICommand, ICompressibleCommand
    {
        private readonly IEvaluation parent;
        private readonly IEvaluatedAnnotationFrame frame;
        private readonly ILayer layer;
        private int columns;
        private int rows;
        private double columnsWidth;
        private double rowsHeight;
        private ITable table;
        private CreateTableCommandAnchorPosition anchorPos;
        private AnchorPosition anchorPosition;
        private bool isCompressible;
        
        public CreateTableCommand(IEvaluation parent, IEvaluatedAnnotationFrame frame, ILayer layer, int columns, int rows, double columnsWidth, double rowsHeight, bool isCompressible)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("frame", frame);
            this.parent = parent;
            this.frame = frame;
            this.layer = layer;
            this.columns = columns;
            this.rows = rows;
            this.columnsWidth = columnsWidth;
            this.rowsHeight = rowsHeight;
            this.isCompressible = isCompressible;
        }

        /// <summary>
        /// The form the table tools call: sizes left out are 0, and the new table is its own undo
        /// step (not compressed with the previous command).
        /// </summary>
        public CreateTableCommand(IEvaluation parent, IEvaluatedAnnotationFrame frame, ILayer layer, int columns, int rows, double columnsWidth = 0, double rowsHeight = 0)
            : this(parent, frame, layer, columns, rows, columnsWidth, rowsHeight, false)
        {
        }

		public int Columns
		{
			get { return columns; }
			set { columns = value; }
		}
		
		public int Rows
		{
			get { return rows; }
			set { rows = value; }
		}
		
		public double ColumnsWidth
		{
			get { return columnsWidth; }
			set { columnsWidth = value; }
		}
		
		public double RowsHeight
		{
			get { return rowsHeight; }
			set { rowsHeight = value; }
		}
		
		public ITable NewTable
		{
			get { return table; }
		}
		
		public CreateTableCommandAnchorPosition AnchorPos
		{
			get { return anchorPos; }
			set { anchorPos = value; }
		}
		
		public AnchorPosition AnchorPosition
		{
			get { return anchorPosition; }
			set { anchorPosition = value; }
		}
		
		public string Name
		{
			get { return Resources.CreateTableCommandName; }
		}
		
		public void Prepare()
		{
		}

		public void Apply()
		{
			table = Table.Create(parent, frame, columns, rows, columnsWidth, rowsHeight);
			// Cell changes are made inside a DisabledLayoutUpdate scope, and the layout is
			// refreshed once by UpdateAnnotationLayout after the scope ends.
			using(new Table.DisabledLayoutUpdate(table))
			{
				// Only a value other than NW is written to the table.
				if (anchorPosition != AnchorPosition.NW)
					table.AnchorPosition = anchorPosition;
				
				ITableGrid grid = table.Grid;
				TableGrid gridImpl = grid as TableGrid;
				for (int colIndex = 0; colIndex < grid.Columns.Count; colIndex++)
				{
					for (int rowIndex = 0; rowIndex < grid.Rows.Count; rowIndex++)
					{
						TableCell cell;
						gridImpl.TryGetTableCell(colIndex, rowIndex, out cell);
						var text = cell.Text;
						// The layout is updated first so that NominalBaseLineOffset is current for
						// this cell's text. Margins and spacing scale with that offset: an offset
						// of 2 gives left and right margins of 2, 3 before and 1 after.
						text.UpdateLayout();
						var baseLine = text.NominalBaseLineOffset;
						text.Properties.LeftMargin = text.Properties.RightMargin = baseLine;
						text.Properties.SpaceBefore = 1.5 * baseLine;
						text.Properties.SpaceAfter = 0.5 * baseLine;
						// With a positive column width each cell's text is fitted to that width;
						// with 0, the default, the width is left to the text.
						if (columnsWidth > 0)
						{
							text.TextToFit = BBoxLimits.Width;
							text.Width = columnsWidth;
						}
					}
				}
			}
            table.UpdateAnnotationLayout();
            if (layer != null)
                AppearanceHelper.SetLayer(table, layer);
		}
		
		public void Complete()
		{
			// Shifts are built in the table's own axes and mapped to model space by
			// TransformToModel. NW, the default, leaves the frame as it is. For SW the frame moves
			// along y by the grid height less one row height, so 3 rows of height 10 give a shift
			// of 20; with rowsHeight 0 the shift is the full grid height.
			if (anchorPos == CreateTableCommandAnchorPosition.SW)
			{				
				ITableGrid grid = table.Grid;
				Matrix mtrx = Matrix.CreateTranslation( table.TransformToModel * ( new Vector(0, grid.Height - rowsHeight, 0) ) );
				table.Frame = new Frame( table.Frame, mtrx );
			}
			else if (anchorPos == CreateTableCommandAnchorPosition.NE)
			{
				// NE shifts along x by the column width minus the grid width, so a grid 60 wide
				// with columns of 20 moves by -40; SE applies both the x and the y shift.
				ITableGrid grid = table.Grid;
				Matrix mtrx = Matrix.CreateTranslation( table.TransformToModel * ( new Vector(-grid.Width + columnsWidth, 0, 0) ) );
				table.Frame = new Frame( table.Frame, mtrx );
			}
			else if (anchorPos == CreateTableCommandAnchorPosition.SE)
			{				
				ITableGrid grid = table.Grid;
				Matrix mtrx = Matrix.CreateTranslation( table.TransformToModel * ( new Vector(-grid.Width + columnsWidth, grid.Height - rowsHeight, 0) ) );
				table.Frame = new Frame( table.Frame, mtrx );
			}
		}
		
		public void Finally(bool succeeded)
		{
		}
		
		public bool IsAborted {
			get {return false;}
		}
		
		/// <summary>
		/// Returns the constructor's flag whatever the previous command is.
		/// </summary>
		public bool IsCompressibleWith( ICommand previousCommand )
		{
		    return isCompressible;
		}
		
		public enum CreateTableCommandAnchorPosition
		{
			NW,
			NE,
			SE,
			SW,
			// The table edit tool's names of the same corners.
			TopLeft = NW,
			TopRight = NE,
			BottomRight = SE,
			BottomLeft = SW
		}
    }
}
