/*
 * Keeps a table as a grid of column widths and rows of cells, and stores each merged region as one
 * anchor cell that carries ColSpan and RowSpan. The other cells of the region are flagged
 * VertMerge when they sit in the anchor's column below it, and HorzMerge when they sit in a column
 * to its right. TryGetAnchor gets back a covered cell's anchor by walking left past HorzMerge
 * cells and then up past VertMerge cells. Lookup, navigation, merge, insert, delete and move all
 * rely on that layout, and IsValid checks it. UpdateLayout sizes cell texts and grows rows to fit
 * them, and the Origin setter then places the texts, with Y growing upward and row 0 at the top.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Annotations
{   
	/// <summary>
	/// Only nextCellId, origin, columns and rows are serialized. The parent, the update and draw
	/// flags and the selection are marked NonSerialized, so a deserialized grid needs Parent
	/// assigned before UpdateLayout can check its evaluation.
	/// </summary>
	[Serializable]
    public class TableGrid : ITableGrid
    {
   	    
		#region Constructors

        /// <summary>
        /// Leaves an empty grid with nextCellId at 0, which IsValid reports as invalid.
        /// </summary>
        public TableGrid()
        {
        }

        /// <summary>
        /// Builds nColumns columns of columnsWidth each, and nRows rows that each get nColumns
        /// cells and rowsHeight. Both parent and this grid are passed to every row. For example,
        /// (p, 3, 2, 20, 10) gives a Width of 60 from the column sums.
        /// </summary>
        public TableGrid(IEvaluationProvider<ITable> parent, int nColumns, int nRows, double columnsWidth, double rowsHeight)
        {
            this.parent = parent;
        	
            for(int i = 0; i < nColumns; i++)
                columns.Add(new TableColumn(columnsWidth));
        	
            for(int i = 0; i < nRows; i++)
                rows.Add(new TableRow(parent, this, nColumns, rowsHeight));
        }
        
        /// <summary>
        /// Copying nextCellId lets the copy keep issuing ids above those already used in the
        /// source. Columns and rows go through their own copy constructors, and the rows are bound
        /// to the new parent and to this grid. The selection and the in-progress flags start at
        /// their field defaults.
        /// </summary>
        public TableGrid(TableGrid other, IEvaluationProvider<ITable> parent)
        {
        	this.origin = other.origin;
        	this.nextCellId = other.nextCellId;
        	this.parent = parent;
        	
        	foreach(TableColumn col in other.columns)
        	   columns.Add(new TableColumn(col));
        	
        	foreach(TableRow row in other.rows)
        	   rows.Add(new TableRow(parent, this, row));
        }
        
        #endregion
        
        
        #region Private Methods
        	
        /// <summary>
        /// Pre-increments the counter, so the first id handed out is 1 and 0 is never issued.
        /// TryGetColumnAndRowById rejects 0, and IsValid treats an id of 0, or one above the
        /// counter, as invalid.
        /// </summary>
        internal ulong GetNextCellId()
        {
        	return (++this.nextCellId);   
        }
        
        #endregion
        
        
        #region Public Properties
        	
       /// <summary>
       /// UpdateLayout does nothing while this provider's Evaluation has updates disabled. A null
       /// parent skips that check.
       /// </summary>
       public IEvaluationProvider<ITable> Parent
       {
            get {return this.parent;}
            set {this.parent = value;}
       }
 	
			public Point3D Origin
			{
	       		get
	       		{
	       			return this.origin;
	       		}
	       		// Within this class, cell texts are positioned only here; UpdateLayout and the
	       		// structure edits change sizes without moving any text. Assigning Origin, even to
	       		// its current value, re-places every visible text.
	       		set
	       		{	       		    	
		       		this.origin = value;
		       		
		       		for(int i = 0; i < columns.Count; i++)
        	            for(int j = 0; j < rows.Count; j++)
                            {
                                TableCell cell;
                                // Covered cells are skipped because their content lives in the
                                // anchor, which is placed over its whole span.
                                if (this.TryGetTableCell(i, j, out cell) && !cell.HorzMerge && !cell.VertMerge)
                                {
                                    Point3D o = this.CellOrigin(i, j);
                                    double h = this.CellHeight(i, j);
                                    // A cell's origin is its bottom-left corner, so text sits at
                                    // the bottom unless the alignment moves it up. For example,
                                    // with cell height 30 and text height 12, Top raises it by 18
                                    // and Center by 9.
                                    if (cell.VerticalAlignment == VerticalAlignment.Top)
                                        o.Y += h - cell.Text.Height;
                                    if (cell.VerticalAlignment == VerticalAlignment.Center)
                                        o.Y += (h - cell.Text.Height)/2;
                                    using (TextHelper.DisabledLayoutUpdate(cell.Text))
                                       cell.Text.Origin = o;
                                }
                            }
                }
			}
		
			
			/// <summary>
			/// Sum of all column widths; merged cells do not change it.
			/// </summary>
			public double Width
			{
				get
				{
					double width = 0;
					for(int i = 0; i < columns.Count; i++)
						width += columns[i].Width;
					return width;
				}
			}
			
			public double Height
			{
				get
				{
					double height = 0;
					for(int i = 0; i < rows.Count; i++)
						height += rows[i].Height;
					return height;
				}
			}
			
			
        
            /// <summary>
            /// Works in two passes. The first pass gives every anchor's text the width of its
            /// spanned columns and lays it out, and collects the height each row needs. The second
            /// pass writes those heights into the rows, raising any below the row's AssignedHeight.
            /// InsertColumns and InsertRows call this; the other structure edits here do not.
            /// </summary>
            public void UpdateLayout()
            {
                // The in-progress flags stop re-entry, for example when laying out a text leads
                // back into this method. An update is also skipped while a draw is running.
                if ((parent != null && !parent.Evaluation.UpdateEnabled) || updateInProgress || drawInProgress)
                    return;
            	
                updateInProgress = true;
            	
                double[] rowsHeight = new double[rows.Count];
                for (int i = 0; i < rows.Count; i++)
                    rowsHeight[i] = 0;
                for (int i = 0; i < columns.Count; i++)
                {
                    for (int j = 0; j < rows.Count; j++)
                    {
                        int anchorCol, anchorRow;
                        // Covered cells resolve to their anchor, so every grid position reads the
                        // cell that owns its area.
                        this.TryGetAnchor(i, j, out anchorCol, out anchorRow);
                        TableCell cell;
                        this.TryGetTableCell(anchorCol, anchorRow, out cell);
                        // Only the anchor's own position sets the text width, so a spanned text is
                        // laid out once per pass.
                        if (i == anchorCol && j == anchorRow)
                        {
                            double w = CellWidth(i, j);
                            if (cell.Text.Width != w)
                            {
                                using (TextHelper.DisabledLayoutUpdate(cell.Text))
                                    cell.Text.Width = w;
                            }

                            cell.Text.UpdateLayout();
                        }
                        // A spanned text's height is charged to the last row of its span. The
                        // heights of the span's earlier rows are subtracted, and those are the
                        // heights from before this pass, because rows are only written in the
                        // final loop. For example, rows of height 10 and 12 above a final row,
                        // with text height 40, need 18 in the final row.
                        if (j == anchorRow + cell.RowSpan - 1)
                        {
                            double h = cell.Text.Height;
                            for (int k = 0; k < cell.RowSpan - 1; k++)
                                h -= this.rows[anchorRow + k].Height;
                            if (rowsHeight[j] < h)
                                rowsHeight[j] = h;
                        }
                    }
                }

                for (int i = 0; i < rows.Count; i++)
                {
                    // AssignedHeight is a floor, not a fixed size: content taller than it still
                    // grows the row.
                    if (rows[i].AssignedHeight != null)
                    {
                        if (rowsHeight[i] < (double)rows[i].AssignedHeight)
                           rowsHeight[i] = (double)rows[i].AssignedHeight;
                    }
                    this.rows[i].Height = rowsHeight[i];
                }
            	
                updateInProgress = false;
            }
            
            public bool UpdateInProgress
            {
            	get {return updateInProgress;}
            }
            
            /// <summary>
            /// Set from outside; while true, UpdateLayout returns at once.
            /// </summary>
            public bool DrawInProgress
            {
            	get {return this.drawInProgress;}
            	set {this.drawInProgress = value;}
            }
            
            
            public int ColumnsCount
            {
				get {return this.columns.Count;}
            }
            
            public int RowsCount
            {
				get {return this.rows.Count;}
            }
            
            
            /// <summary>
            /// These are the live lists. Adding or removing items through them skips the span
            /// bookkeeping that InsertColumns, DeleteRows and the other edits perform.
            /// </summary>
            public List<TableColumn> Columns
            {
				get {return this.columns;}
			}

			public List<TableRow> Rows
			{
				get {return this.rows;}
			}
                      
            
            /// <summary>
            /// Builds a new array on every call, in row-major order: all of row 0, then row 1, and
            /// so on. Covered cells are included.
            /// </summary>
            public ICollection<TableCell> Cells
            {
                get
                {
                    TableCell[] cells = new TableCell[columns.Count * rows.Count]; 
                    int k = 0;
                    for (int i = 0; i < rows.Count; i++)
                        for (int j = 0; j < columns.Count; j++)
                            cells[k++] = rows[i].Cells[j];
                    return cells;
                }
            }
            
            
            /// <summary>
            /// Returns the first column, in grid order, whose DataSource has the given column id;
            /// columns without a DataSource are passed over.
            /// </summary>
            public bool TryGetColumnByDataSourceId(ulong columnId, out TableColumn column)
            {
        		foreach(TableColumn col in this.Columns)
        	    {
        	        if (col.DataSource != null && col.DataSource.ColumnId == columnId)
        	        {
        	            column = col;
        	            return true;
        	        }
        	    }   
        	    column = null;
        	    
        	    return false;
            }


            /// <summary>
            /// Matches rows by comparing the whole row path through IsPathEqualTo; the first match
            /// in grid order wins.
            /// </summary>
            public bool TryGetRowByDataSourceId(List<Pair<ulong, ulong>> rowPath, out TableRow row)
            {
        		foreach(TableRow r in this.Rows)
        	    {
        	        if (r.DataSource != null && r.DataSource.IsPathEqualTo(rowPath))
        	        {
        	            row = r;
        	            return true;
        	        }
        	    }   
        	    row = null;
        	    
        	    return false;
            }
            
                       
           /// <summary>
           /// Scans the Cells snapshot in row-major order and needs both the column id and the row
           /// path to match.
           /// </summary>
           public bool TryGetCellByDataSourceId(ulong columnId, List<Pair<ulong, ulong>> rowPath, out TableCell cell)
           {
        		foreach(TableCell c in this.Cells)
        	    {
        	        if (c.DataSource != null && c.DataSource.ColumnId == columnId && c.DataSource.IsPathEqualTo(rowPath))
        	        {
        	            cell = c;
        	            return true;
        	        }
        	    }   
        	    cell = null;
        	    
        	    return false;
            }                      
        	
        	
            /// <summary>
            /// Plain index lookup with both indices checked against the grid. It returns covered
            /// cells as stored, without resolving them to an anchor.
            /// </summary>
            public bool TryGetTableCell(int colIndex, int rowIndex, out TableCell cell)
            {
                if (colIndex < 0 || colIndex >= this.columns.Count ||
                   rowIndex < 0 || rowIndex >= this.rows.Count)
                {
                    cell = null;
                    return false;
                }

                cell = this.rows[rowIndex].Cells[colIndex];
                return true;
            }
            
            
            /// <summary>
            /// Resolves the id to a position first, so id 0 and unknown ids give false and a null
            /// cell.
            /// </summary>
            public bool TryGetTableCellById(ulong id, out TableCell cell)
            {
            	int i, j;
            	
            	if (!this.TryGetColumnAndRowById(id, out i, out j))
            	{
                    cell = null;
                    return false;
            	}
            	
            	cell = this.rows[j].Cells[i];
            	return true;
            }
            
            
			/// <summary>
			/// Returns the position of the visible cell under the point, where the point is in the
			/// same Y-up coordinates as Origin. Points outside the grid's bounding box give false
			/// and -1 for both indices.
			/// </summary>
			public bool TryGetTableCellByPoint(Point3D point, out int colIndex, out int rowIndex)
			{
				colIndex = rowIndex = -1;
				if (point.X < this.Origin.X || point.Y < this.Origin.Y ||
					point.X > this.Origin.X + this.Width || point.Y > this.Origin.Y + this.Height)
					return false;

				TableCell cell;
				for(int i = 0; i < columns.Count; i++)
                {
					for (int j = 0; j < rows.Count; j++)
					{
						// Edges count as inside, so a point on a shared border goes to the first
						// cell tested. Columns are outer, so on a vertical border the left cell
						// wins, and on a horizontal border the upper one, which has the lower row
						// index.
						if (TryGetTableCell(i, j, out cell) && !cell.HorzMerge && !cell.VertMerge)
						{
							Point3D o = CellOrigin(i, j);
							double w = CellWidth(i, j);
							double h = CellHeight(i, j);
							if (point.X >= o.X && point.X <= o.X + w && point.Y >= o.Y && point.Y <= o.Y + h)
							{
								colIndex = i;
								rowIndex = j;
								return  true;
							}
						}
					}   
				}
					
			
				return false;
			}
			
			
			/// <summary>
			/// The largest minimum needed by any plain, single-column cell in the column. That
			/// minimum is the left margin plus the height of the first line of the first paragraph
			/// plus the right margin. Merged and spanning cells are ignored, so a column with none
			/// of the other kind gives 0.
			/// </summary>
			public double MinColumnWidth(int colIndex)
			{
                if (colIndex < 0 || colIndex >= columns.Count)
                    return 0;
				
                double w = 0;
				TableCell cell;

				for (int i = 0; i < rows.Count; i++)
				{
				    TryGetTableCell(colIndex, i, out cell);
				    if (!cell.HorzMerge && !cell.VertMerge && cell.ColSpan <= 1)
				    {
				        double wr = cell.Text.Properties.LeftMargin +
                            cell.Text.Paragraphs[0].Lines[0].Height +
                            cell.Text.Properties.RightMargin;
                        if (w < wr)
                            w = wr;
				    }
				}   
				
				return w;				
			}
			
			
			/// <summary>
			/// The most this column can widen by taking width from its right neighbour while
			/// leaving that neighbour its own minimum. The minimum is computed the same way as in
			/// MinColumnWidth.
			/// </summary>
			public double MaxColumnWidth(int colIndex)
			{
                // The last column, or an index out of range, has no neighbour to shrink, so the
                // limit is double.MaxValue.
                if (colIndex < 0 || colIndex >= columns.Count - 1)
					return double.MaxValue;
				
				int nextCol = colIndex + 1;
					
                double w = 0;
				TableCell cell;
				
				for (int i = 0; i < rows.Count; i++)
				{
				    TryGetTableCell(nextCol, i, out cell);
				    if (!cell.HorzMerge && !cell.VertMerge && cell.ColSpan <= 1)
				    {
				        double wr = cell.Text.Properties.LeftMargin +
                            cell.Text.Paragraphs[0].Lines[0].Height +
                            cell.Text.Properties.RightMargin;
                        if (w < wr)
                            w = wr;
				    }
				}   				
                
				// For example, widths 50 and 40 with a neighbour minimum of 15 give 75.
				return columns[colIndex].Width + columns[nextCol].Width - w;
			}

			
			/// <summary>
			/// The largest SpaceBefore plus SpaceAfter among plain cells of the row that span one
			/// row, or 0 when there are none.
			/// </summary>
			public double MinRowHeight(int rowIndex)
			{
                if (rowIndex < 0 || rowIndex >= rows.Count)
                    return 0;
				
                double h = 0;
				TableCell cell;

				for (int i = 0; i < columns.Count; i++)
				{
				    TryGetTableCell(i, rowIndex, out cell);
				    if (!cell.HorzMerge && !cell.VertMerge && cell.RowSpan <= 1)
				    {
				        double hc = cell.Text.Properties.SpaceBefore + cell.Text.Properties.SpaceAfter;
                        if (h < hc)
                            h = hc;
				    }
				}   
				
				return h;				
			}
						
			
     		/// <summary>
     		/// Gives back the anchor of any position; for an anchor or plain cell that is the
     		/// position itself. It fails, leaving both outputs at -1, when the index is out of
     		/// range or a walk runs off the grid.
     		/// </summary>
     		public bool TryGetAnchor(int col, int row, out int anchorCol, out int anchorRow)
			{
             	anchorCol = anchorRow = -1;   
             	
             	if (col < 0 || col >= columns.Count ||
             	   row < 0 || row >= rows.Count)
             	    return false;
				List<TableCell> rowCells = rows[row].Cells;

				// Horizontal cover is resolved first, because a span's VertMerge cells are only in
				// the anchor's column. The upward walk must therefore run in that column.
				for (int j = col; j > -1; j--)
				{
					if (!rowCells[j].HorzMerge)
					{
						anchorCol = j;
						break;
					}
				}

				if (anchorCol < 0)
					return false;

				for (int j = row; j > -1; j--)
				{
					if (!rows[j].Cells[anchorCol].VertMerge)
					{
						anchorRow = j;
						break;
					}
				}

				if (anchorRow < 0)
				{
					anchorCol = -1;
					return false;
				}
				
				return true;                                
			}
			
			
			/// <summary>
			/// Finds the cell by the row lists' IndexOf, so it matches whatever Equals that finds.
			/// The loop writes directly into the row output, which is reset to -1 when nothing
			/// matches.
			/// </summary>
			public bool TryGetColumnAndRowByCell(TableCell cell, out int col, out int row)
			{
				col = row = -1;
				
				if (cell == null)
					return false;

				for(row = 0; row < rows.Count; row++)
				{
				    col = rows[row].Cells.IndexOf(cell);
					if (col > -1)
						return true;
				}   
				
				col = row = -1;
				return false;
			}
			
			
			public bool TryGetColumnAndRowById(ulong id, out int col, out int row)
			{
				col = row = -1;
				
                // Id 0 is never issued by GetNextCellId, so it is rejected without scanning.
                if (id == 0)
                    return false;
	                
				for(row = 0; row < rows.Count; row++)
				{
				    List<TableCell> rowCells = rows[row].Cells;
				    for(col = 0; col < columns.Count; col++)
				       if (rowCells[col].Id == id)    
						   return true;
				}   
				
				col = row = -1;
				return false;
			}
			
			
			/// <summary>
			/// Moves right from the given position and wraps to column 0 of the next row. It stops
			/// at the first position that is its own anchor, so covered cells are stepped over. For
			/// example, if (0,0) spans two columns of three, starting from (0,0) skips (1,0) and
			/// returns (2,0), and starting from (2,0) returns (0,1).
			/// </summary>
			public bool TryGetNextVisibleCell(int colIn, int rowIn, out int colOut, out int rowOut)
			{
				colOut = rowOut = -1;
				
				TableCell cell;
				
				if (!TryGetTableCell(colIn, rowIn, out cell))
				    return false;

				int col = colIn + 1;
				int row = rowIn;
				
				int anchorCol = -1;
				int anchorRow = -1;
				
                bool foundCell = false;
                
				while (!foundCell)
				{
					// Running past the last row ends the search with false.
					if (col > columns.Count - 1)
					{
					    col = 0;
                        row++;
                        if (row > rows.Count - 1)
				           return false;
					}   
					
					// Any position whose anchor cannot be resolved stops the search with false
					// rather than being skipped.
					if (!TryGetAnchor(col, row, out anchorCol, out anchorRow))
	                    return false;

					if (anchorCol == col && anchorRow == row)
                        foundCell = true;
					else	
					    col++;
                }
				
				colOut = anchorCol;
				rowOut = anchorRow;
				
				return true;
			}
			
			
			
			/// <summary>
			/// Mirror of TryGetNextVisibleCell: it moves left and wraps to the last column of the
			/// previous row, and returns false before row 0.
			/// </summary>
			public bool TryGetPreviousVisibleCell(int colIn, int rowIn, out int colOut, out int rowOut)
			{
				colOut = rowOut = -1;
				
				TableCell cell;
				
				if (!TryGetTableCell(colIn, rowIn, out cell))
				    return false;

				int col = colIn - 1;
				int row = rowIn;
				
				int anchorCol = -1;
				int anchorRow = -1;
				
                bool foundCell = false;
                
				while (!foundCell)
				{
					if (col < 0)
					{
					    col = columns.Count - 1;
                        row--;
                        if (row < 0)
				           return false;
					}   
					
					if (!TryGetAnchor(col, row, out anchorCol, out anchorRow))
	                    return false;

					if (anchorCol == col && anchorRow == row)
                        foundCell = true;
					else	
					    col--;
                }
				
				colOut = anchorCol;
				rowOut = anchorRow;
				
				return true;
			}
			
			
			/// <summary>
			/// True when the rectangle lies inside the grid, covers more than one cell, and cuts
			/// through no existing merge. Every anchor inside it must have its whole span inside
			/// it, and every covered cell inside it must have its anchor inside it. For example, a
			/// 2 by 2 rectangle at (0,0) fails if cell (1,1) spans two columns, since 1 + 2 - 1 = 2
			/// is beyond column 1.
			/// </summary>
			public bool CanBeMerged(int colIndex, int rowIndex, int colSpan, int rowSpan)
			{
				if (colSpan < 1 || rowSpan < 1)
				    return false;
				
				// A 1 by 1 rectangle is not a merge.
				if (colSpan < 2 && rowSpan < 2)
				    return false;
				
				int lastCol = colIndex + colSpan - 1;
				int lastRow = rowIndex + rowSpan - 1;
				
				for (int j = rowIndex; j <= lastRow; j++)
				{
					for (int i = colIndex; i <= lastCol; i++)
					{
					    TableCell cell;
                        if (!TryGetTableCell(i, j, out cell))
                            return false;
					
						if (!cell.HorzMerge && !cell.VertMerge)
						{
							if (i + cell.ColSpan - 1 > lastCol)
							    return false;
							
							if (j + cell.RowSpan - 1 > lastRow)
							    return false;							
						}
						else
						{
							// A covered cell's anchor is never right of or below the cell, so only
							// the left and top edges need checking here.
							int anchorCol, anchorRow;
							
							if (!this.TryGetAnchor(i, j, out anchorCol, out anchorRow))
							    return false;
							
							if (anchorCol < colIndex || anchorRow < rowIndex)
								return false;
						}
					}
				}
				
				return true;				
			}
			
			
			/// <summary>
			/// True as soon as any cell in the range has a span, which means the range holds at
			/// least one anchor. A range running off the grid gives false.
			/// </summary>
			public bool CanBeUnmerged(int colIndex, int rowIndex, int nColumns, int nRows)
			{
				if (nColumns < 1 || nRows < 1)
				    return false;
				
				int lastCol = colIndex + nColumns - 1;
				int lastRow = rowIndex + nRows - 1;
				
				for (int j = rowIndex; j <= lastRow; j++)
				{
					for (int i = colIndex; i <= lastCol; i++)
					{
					    TableCell cell;
                        if (!TryGetTableCell(i, j, out cell))
                            return false;

						if (cell.ColSpan > 1 || cell.RowSpan > 1)
						    return true;
					}
				}
				
				return false;				
			}


			/// <summary>
			/// Runs in three passes over the rectangle. The first resets every cell to a plain
			/// single cell, which dissolves any merge inside it. The second writes the new span
			/// layout. The third moves content into the anchor. It does not call UpdateLayout.
			/// </summary>
			public bool MergeCells(int colIndex, int rowIndex, int colSpan, int rowSpan)
			{
				if (!CanBeMerged(colIndex, rowIndex, colSpan, rowSpan))
				    return false;
				
				int lastCol = colIndex + colSpan - 1;
				int lastRow = rowIndex + rowSpan - 1;
				
				TableCell res;

				
				for (int j = rowIndex; j <= lastRow; j++)
				{
					for (int i = colIndex; i <= lastCol; i++)
					{
					    TableCell cell;
                        this.TryGetTableCell(i, j, out cell);
					    cell.ColSpan = cell.RowSpan = 1;
					    cell.HorzMerge = cell.VertMerge = false;
					}
				}
				
				// The anchor gets the spans. The rest of the anchor's column is VertMerge, and
				// every cell in later columns is HorzMerge, which is the layout TryGetAnchor and
				// IsValid expect.
				for (int j = rowIndex; j <= lastRow; j++)
				{
					for (int i = colIndex; i <= lastCol; i++)
					{
					    TableCell cell;
                        TryGetTableCell(i, j, out cell);
						if (i == colIndex)
						{
							if (j == rowIndex)
							{
								cell.ColSpan = colSpan;
								cell.RowSpan = rowSpan;
							}
							else
								cell.VertMerge = true;
						}
						else
								cell.HorzMerge = true;
					}
				}
				
				this.TryGetTableCell(colIndex, rowIndex, out res);

				IText resText = res.Text;
				
				// Non-empty texts are taken in row-major order. Each goes into the anchor's text
				// after a line break and is then emptied, so a later unmerge reveals empty cells.
				for (int j = rowIndex; j <= lastRow; j++)
				{
					for (int i = colIndex; i <= lastCol; i++)
					{
						if (i == colIndex && j == rowIndex)
						    continue;
                        TableCell cell;
                        TryGetTableCell(i, j, out cell);
                        IText cellText = cell.Text;
						if (cellText.TextLength != 0)
						{
							resText.InsertText(-1, "\n");
							resText.InsertText(-1, cellText);
							cellText.SelectAll();
							cellText.DeleteSelected();
						}
					}
				}

				return true;				
			}
			
			
			/// <summary>
			/// Every merge anchored inside the range is dissolved in full, even where its span
			/// reaches past the range. The cells are reset in place, and no text is moved back out
			/// of the former anchor.
			/// </summary>
			public bool UnmergeCells(int colIndex, int rowIndex, int nColumns, int nRows)
			{
				if (nColumns < 1 || nRows < 1)
				    return false;
				
				int lastCol = colIndex + nColumns - 1;
				int lastRow = rowIndex + nRows - 1;
				
				for (int j = rowIndex; j <= lastRow; j++)
				{
					for (int i = colIndex; i <= lastCol; i++)
					{
					    TableCell cell;
                        if (!TryGetTableCell(i, j, out cell))
                            return false;

						int colSpan = cell.ColSpan;
						int rowSpan = cell.RowSpan;
						
						// Covered cells have spans of 1, so only anchors start a reset.
						if (colSpan > 1 || rowSpan > 1)
						{
							for (int k = j; k < j + rowSpan; k++)
							{
								for (int m = i; m < i + colSpan; m++)
								{
									TableCell curCell;
                                    this.TryGetTableCell(m, k, out curCell);
									curCell.ColSpan = curCell.RowSpan = 1;
									curCell.HorzMerge = curCell.VertMerge = false;
								}
							}
						}
					}
				}
				
				return true;				
			}
			
			
			/// <summary>
			/// The summed width of the columns the cell spans. A covered cell has ColSpan 1, so it
			/// reports only its own column; out-of-range indices give 0.
			/// </summary>
			public double CellWidth(int colIndex, int rowIndex)
			{
                TableCell cell;
                if (!this.TryGetTableCell(colIndex, rowIndex, out cell))
                    return 0;
				
				double width = 0;
				for(int i = 0; i < cell.ColSpan; i++)
					width += this.columns[colIndex + i].Width;
				
				return width;
			}
			
			
			/// <summary>
			/// The summed height of the rows the cell spans, starting at rowIndex and going
			/// downward; out-of-range indices give 0.
			/// </summary>
			public double CellHeight(int colIndex, int rowIndex)
			{
                TableCell cell;
                if (!this.TryGetTableCell(colIndex, rowIndex, out cell))
                    return 0;
				
				double height = 0;
				for(int i = 0; i < cell.RowSpan; i++)
					height += this.rows[rowIndex + i].Height;
				
				return height;
			}
					
			
			/// <summary>
			/// The bottom-left corner of the cell in Y-up coordinates. X is the sum of the columns
			/// to its left. Y is the sum of the rows below the last row it spans. For example, with
			/// row heights 10, 20, 30, 40 and a cell at row 1 spanning two rows, Y is Origin.Y +
			/// 40.
			/// </summary>
			public Point3D CellOrigin(int colIndex, int rowIndex)
			{
                TableCell cell;
                if (!this.TryGetTableCell(colIndex, rowIndex, out cell))
                	return Point3D.Origin;
            
                double x = 0;			
				for (int i = 0; i < colIndex; i++)
						x += this.columns[i].Width;
				
				double y = 0;
				for(int j = this.rows.Count - 1; j > rowIndex + cell.RowSpan - 1; j--)
					y += this.rows[j].Height;
				

				return new Point3D(Origin.X + x, Origin.Y + y, Origin.Z);
			}
			
			
			/// <summary>
			/// Removes up to nColumns columns starting at colIndex, clamping the count to the grid,
			/// and repairs every merge that crosses the removed range before the cells go. It does
			/// not call UpdateLayout.
			/// </summary>
			public bool DeleteColumns(int colIndex, int nColumns)
			{
				if (colIndex < 0 || colIndex >= this.columns.Count)
					return false;
				
				if (nColumns < 1)
					return false;
				
				if (colIndex + nColumns > this.columns.Count)
				    nColumns = this.columns.Count - colIndex;
				
				int lastIndex = colIndex + nColumns - 1;
				
				int anchorCol, anchorRow;
				
				TableCell cell;
				
				for(int i = rows.Count - 1; i > -1; i--)
                {
					List<TableCell> rowCells = rows[i].Cells;
				    for (int j = colIndex; j <= lastIndex; j++)
				    {
						// An anchor whose span runs past the removed range hands its remaining
						// span to the cell just after the range. For example, an anchor at column
						// 1 with ColSpan 4, where columns 1 to 2 are removed, gives column 3 a
						// ColSpan of 2.
						if (rowCells[j].ColSpan > 1 && rowCells[j].ColSpan > lastIndex - j + 1)
						{
							rowCells[lastIndex + 1].ColSpan = rowCells[j].ColSpan - (lastIndex - j + 1);
							rowCells[lastIndex + 1].RowSpan = rowCells[j].RowSpan;
							rowCells[lastIndex + 1].HorzMerge = rowCells[lastIndex + 1].VertMerge = false;
							// The cells below the new anchor in its column become VertMerge, which
							// matches the flag layout for a span's first column.
							for (int k = i + 1; k < i + rowCells[j].RowSpan; k++)
						    {
								TableCell rowCell;
								TryGetTableCell(lastIndex + 1, k, out rowCell);
							    rowCell.HorzMerge = false;
							    rowCell.VertMerge = true;
							}
						}
						else
						{
						    // A removed covered cell shrinks its anchor by one column. Only the
						    // anchor's own row does this, because the HorzMerge cells in lower
						    // rows of the span share the same anchor and would otherwise shrink it
						    // again.
						    if (rowCells[j].HorzMerge &&
						       TryGetAnchor(j, i, out anchorCol, out anchorRow) &&
						       anchorRow == i)
						    {
						        TryGetTableCell(anchorCol, anchorRow, out cell);
						        cell.ColSpan--;
						    }
						}
                    }
                }
				
				for (int i = 0; i < rows.Count; i++)
				    rows[i].Cells.RemoveRange(colIndex, nColumns);    
     			columns.RemoveRange(colIndex, nColumns);

				return true;
			}
			
			
			/// <summary>
			/// Removes up to nRows rows starting at rowIndex, clamping the count, and shortens or
			/// moves the anchors of merges that cross the range. It does not call UpdateLayout.
			/// </summary>
			public bool DeleteRows(int rowIndex, int nRows)
			{
				if (rowIndex < 0 || rowIndex >= this.rows.Count)
					return false;
				
				if (nRows < 1)
					return false;
				
				if (rowIndex + nRows > this.rows.Count)
				    nRows = this.rows.Count - rowIndex;
				
				int lastIndex = rowIndex + nRows - 1;
				
				int anchorCol, anchorRow;
				
				TableCell cell;
				
				for(int i = 0; i < columns.Count; i++)
                {
				    for (int j = rowIndex; j <= lastIndex; j++)
				    {
				        TableCell curCell;
                        TryGetTableCell(i, j, out curCell);
						// An anchor spanning past the removed rows passes its remaining rows and
						// its ColSpan to the cell just below the range. That cell's HorzMerge
						// neighbours in its row then resolve to it.
						if (curCell.RowSpan > 1 && curCell.RowSpan > lastIndex - j + 1)
						{
						    TableCell nextCell;
                            TryGetTableCell(i, lastIndex + 1, out nextCell);
							nextCell.RowSpan = curCell.RowSpan - (lastIndex - j + 1);
							nextCell.ColSpan = curCell.ColSpan;
							nextCell.HorzMerge = nextCell.VertMerge = false;
						}
						else
						{
						    // VertMerge cells sit only in an anchor's column, so each removed
						    // covered row takes one off the anchor's RowSpan.
						    if (curCell.VertMerge &&
						       TryGetAnchor(i, j, out anchorCol, out anchorRow) &&
						       anchorCol == i)
						    {
						        TryGetTableCell(anchorCol, anchorRow, out cell);
						        cell.RowSpan--;
						    }
						}
                    }
                }
                
				rows.RemoveRange(rowIndex, nRows);

				return true;
			}
			
			/// <summary>
			/// Moves a column only when neither the source nor the target column holds any part of
			/// a merge, that is, every cell in both is its own anchor with spans of 1; otherwise it
			/// does nothing. Because of the remove-then-insert order, the columns in between shift
			/// by one. For example, moving 0 to 2 turns A B C D into B C A D.
			/// </summary>
			public void MoveColumn(int oldIndex, int newIndex)
			{
				if (this.columns.Count < 2)
					return;
				
				if (oldIndex < 0 || newIndex < 0 || oldIndex >= this.columns.Count ||
				   newIndex >= this.columns.Count || oldIndex == newIndex)
				    return;

				for (int j = 0; j < this.Rows.Count; j++)
				{
					TableCell cell;
					if (!this.TryGetTableCell(oldIndex, j, out cell))
						return;

					if (cell.ColSpan > 1 || cell.RowSpan > 1)
						return;

					if (!this.TryGetTableCell(newIndex, j, out cell))
						return;

					if (cell.ColSpan > 1 || cell.RowSpan > 1)
						return;

					int anchorCol, anchorRow;
					if (!this.TryGetAnchor(oldIndex, j, out anchorCol, out anchorRow))
						return;

					if (oldIndex != anchorCol || j != anchorRow)
						return;

					if (!this.TryGetAnchor(newIndex, j, out anchorCol, out anchorRow))
						return;

					if (newIndex != anchorCol || j != anchorRow)
						return;
				}

				TableColumn column = this.columns[oldIndex];
				this.columns.RemoveAt(oldIndex);
				this.columns.Insert(newIndex, column);

				foreach (TableRow row in this.rows)
				{
					TableCell cell = row.Cells[oldIndex];
					row.Cells.RemoveAt(oldIndex);
					row.Cells.Insert(newIndex, cell);
				}
			}

			/// <summary>
			/// Same rules as MoveColumn, applied to rows. Here the whole TableRow object moves, and
			/// its cells move with it.
			/// </summary>
			public void MoveRow(int oldIndex, int newIndex)
			{
				if (this.rows.Count < 2)
					return;

				if (oldIndex < 0 || newIndex < 0 || oldIndex >= this.rows.Count ||
				   newIndex >= this.rows.Count || oldIndex == newIndex)
					return;

				for (int j = 0; j < this.Columns.Count; j++)
				{
					TableCell cell;
					if (!this.TryGetTableCell(j, oldIndex, out cell))
						return;

					if (cell.ColSpan > 1 || cell.RowSpan > 1)
						return;

					if (!this.TryGetTableCell(j, newIndex, out cell))
						return;

					if (cell.ColSpan > 1 || cell.RowSpan > 1)
						return;

					int anchorCol, anchorRow;
					if (!this.TryGetAnchor(j, oldIndex, out anchorCol, out anchorRow))
						return;

					if (j != anchorCol || oldIndex != anchorRow)
						return;

					if (!this.TryGetAnchor(j, newIndex, out anchorCol, out anchorRow))
						return;

					if (j != anchorCol || newIndex != anchorRow)
						return;
				}

				TableRow row = this.rows[oldIndex];
				this.rows.RemoveAt(oldIndex);
				this.rows.Insert(newIndex, row);
			}

						
			/// <summary>
			/// Inserts nColumns columns before or after colIndex. In each row the new cells copy
			/// the formatting of the cell at colIndex, and their merge flags depend on where that
			/// cell sits in its merge. New columns take the width of column colIndex, and
			/// UpdateLayout runs at the end.
			/// </summary>
			public bool InsertColumns(int colIndex, int nColumns, bool before)
			{
				if (colIndex < 0 || colIndex >= this.columns.Count)
					return false;
				
				if (nColumns < 1)
					return false;
				
				TableCell[][] rowsCells = new TableCell[this.rows.Count][];
				
				// Span growth is applied only after all rows are decided. In the after case, rows
				// below an anchor compare colIndex against anchorCell.ColSpan, so growing it early
				// would change their outcome.
				List<Pair<TableCell, int>> cellsToSpanCols = new List<Pair<TableCell, int>>();
				
				for (int i = 0; i < rows.Count; i++)
				{
				    TableCell initCell;
                    TryGetTableCell(colIndex, i, out initCell);
					int anchorCol, anchorRow;
					this.TryGetAnchor(colIndex, i, out anchorCol, out anchorRow);
					TableCell anchorCell;
					this.TryGetTableCell(anchorCol, anchorRow, out anchorCell);
				    
					int addedCols = 0;
					
					rowsCells[i] = new TableCell[nColumns];
					
					for (int j = 0; j < nColumns; j++)
					{
						TableCell newCell = new TableCell(parent, this);
						newCell.TextDirection = initCell.TextDirection;
                        newCell.VerticalAlignment = initCell.VerticalAlignment;
                        using (TextHelper.DisabledLayoutUpdate(newCell.Text))
                        {
                            newCell.Text.TextToFit = initCell.Text.TextToFit;
                            newCell.Text.Width = initCell.Text.Width;
                            newCell.Text.Properties.LeftMargin = initCell.Text.Properties.LeftMargin;
                            newCell.Text.Properties.RightMargin = initCell.Text.Properties.RightMargin;
                            newCell.Text.Properties.SpaceBefore = initCell.Text.Properties.SpaceBefore;
                            newCell.Text.Properties.SpaceAfter = initCell.Text.Properties.SpaceAfter;
                        }
                        rowsCells[i][j] = newCell;
						
						if (before)
						{
							// Inserting before a column inside a horizontal span puts the new
							// cells inside that span. The anchor's row counts them, so the span
							// widens by nColumns.
							if (colIndex > anchorCol)
							{
							    newCell.HorzMerge = true;
								if (i == anchorRow)
								    addedCols++;
							}
							else	
							    if (i > anchorRow)
						            newCell.VertMerge = true;
								else
									if (anchorCell.RowSpan > 1)
										newCell.RowSpan = anchorCell.RowSpan;
						}
						else
                        {
							// Inserting after any column of a span except its last also lands
							// inside the span.
							if (colIndex < anchorCol + anchorCell.ColSpan - 1)
						    {
								newCell.HorzMerge = true;
								if (i == anchorRow)
								    addedCols++;
						    }
							else	
							    if (i > anchorRow)
						            newCell.VertMerge = true;
								else
									if (anchorCell.RowSpan > 1)
										newCell.RowSpan = anchorCell.RowSpan;
                        }
					}
				    // Rows below the anchor's row add a count of 0, so only the anchor's row
				    // widens the span.
				    if (anchorCell.ColSpan > 1)
				        cellsToSpanCols.Add(new Pair<TableCell, int>(anchorCell, addedCols));
                }
				
				
				TableColumn[] newCols = new TableColumn[nColumns];
				
				for (int i = 0; i < nColumns; i++)
					newCols[i] = new TableColumn(columns[colIndex].Width);
				
				// For the after case, insertion starts one column to the right of colIndex.
				colIndex += before ? 0 : 1;
				columns.InsertRange(colIndex, newCols);
				
				for (int i = 0; i < rows.Count; i++)
				    rows[i].Cells.InsertRange(colIndex, rowsCells[i]);

				foreach(Pair<TableCell, int> cellToSpanCols in cellsToSpanCols)
				    cellToSpanCols.First.ColSpan += cellToSpanCols.Second;
				
				this.UpdateLayout();

				return true;
			}
			
			
			/// <summary>
			/// Row counterpart of InsertColumns. The new rows copy the height of row rowIndex, each
			/// new cell copies the formatting of the cell above or below it in that row, and merge
			/// flags follow the merge that row rowIndex belongs to.
			/// </summary>
			public bool InsertRows(int rowIndex, int nRows, bool before)
			{
				if (rowIndex < 0 || rowIndex >= this.rows.Count)
					return false;
				
				if (nRows < 1)
					return false;
				
				TableRow[] newRows = new TableRow[nRows];
				
				List<Pair<TableCell, int>> cellsToSpanRows = new List<Pair<TableCell, int>>();				
				
				for (int i = 0; i < nRows; i++)
					newRows[i] = new TableRow(parent, this, columns.Count, rows[rowIndex].Height);
				
				for (int i = 0; i < columns.Count; i++)
				{
				    TableCell initCell;
                    TryGetTableCell(i, rowIndex, out initCell);

					int anchorCol, anchorRow;
					this.TryGetAnchor(i, rowIndex, out anchorCol, out anchorRow);
					TableCell anchorCell;
					this.TryGetTableCell(anchorCol, anchorRow, out anchorCell);
					
					int addedRows = 0;
					
					for (int j = 0; j < nRows; j++)
					{
						// Flags and spans are reset because the new row's cells come from the
						// TableRow constructor.
						TableCell newCell = newRows[j].Cells[i];
						newCell.ColSpan = newCell.RowSpan = 1;
						newCell.HorzMerge = newCell.VertMerge = false;
						newCell.TextDirection = initCell.TextDirection;
                        newCell.VerticalAlignment = initCell.VerticalAlignment;
                        using (TextHelper.DisabledLayoutUpdate(newCell.Text))
                        {
                            newCell.Text.TextToFit = initCell.Text.TextToFit;
                            newCell.Text.Width = initCell.Text.Width;
                            newCell.Text.Properties.LeftMargin = initCell.Text.Properties.LeftMargin;
                            newCell.Text.Properties.RightMargin = initCell.Text.Properties.RightMargin;
                            newCell.Text.Properties.SpaceBefore = initCell.Text.Properties.SpaceBefore;
                            newCell.Text.Properties.SpaceAfter = initCell.Text.Properties.SpaceAfter;
                        }						
						if (before)
						{
							// Inserting before a row inside a vertical span puts the new row
							// inside it. The anchor column gets VertMerge and counts the row, and
							// later columns of the span get HorzMerge.
							if (rowIndex > anchorRow)
							{
								if (i > anchorCol)
						            newCell.HorzMerge = true;
								else
								{
						            newCell.VertMerge = true;
									addedRows++;
								}
							}
							else	
							    if (i > anchorCol)
						            newCell.HorzMerge = true;
								else
									if (anchorCell.ColSpan > 1)
										newCell.ColSpan = anchorCell.ColSpan;
						}
						else
						{
							// The after case lands inside the span unless rowIndex is the span's
							// last row.
							if (rowIndex < anchorRow + anchorCell.RowSpan - 1)
							{
								if (i > anchorCol)
						            newCell.HorzMerge = true;
								else
								{
						            newCell.VertMerge = true;
									addedRows++;
								}
							}	
							else	
							    if (i > anchorCol)
						            newCell.HorzMerge = true;
								else
									if (anchorCell.ColSpan > 1)
										newCell.ColSpan = anchorCell.ColSpan;
						}
					}
				    // RowSpan grows only after every column is decided, for the same reason
				    // InsertColumns delays its ColSpan growth.
				    if (anchorCell.RowSpan > 1)
				        cellsToSpanRows.Add(new Pair<TableCell, int>(anchorCell, addedRows));
                }
				
				rowIndex += before ? 0 : 1;
				rows.InsertRange(rowIndex, newRows);

                foreach(Pair<TableCell, int> cellToSpanRows in cellsToSpanRows)
				    cellToSpanRows.First.RowSpan += cellToSpanRows.Second;
				
				this.UpdateLayout();
				
				return true;
			}
			

			#region Checking and fixing

			/// <summary>
			/// Checks the whole grid against the merge layout and the id rules. Ids must be
			/// non-zero and no higher than the counter. A covered cell must carry exactly one flag
			/// and spans of 1, and must lie inside the span of the anchor found by the same walk
			/// TryGetAnchor uses.
			/// </summary>
			public bool IsValid
			{
				get
				{
					// A counter of 0 means no id has been issued, so no cell can hold a valid id.
					if (this.nextCellId == 0)
						return false;					
                    
					for (int j = 0; j < this.rows.Count; j++)
					{
                        for (int i = 0; i < this.columns.Count; i++)
						{
						    TableCell cell;
						    if (!this.TryGetTableCell(i, j, out cell))
						        return false;
						    if (cell.ColSpan < 1 || cell.RowSpan < 1)
						        return false;
						    if (cell.Text == null)
						        return false;
						    if (cell.Table == null)
						        return false;
						    if (cell.Id == 0)
						        return false;
						    if (cell.Id > this.nextCellId)
						        return false;
						    if (cell.HorzMerge && cell.VertMerge)
						        return false;
						    if (cell.HorzMerge || cell.VertMerge)
						    {
						        if (cell.ColSpan > 1 || cell.RowSpan > 1)
						            return false;
							    
							    int col = -1;
                                for (int k = i; k > -1; k--)
                                {
                                    TableCell curCell;
                                    if (!this.TryGetTableCell(k, j, out curCell))
                                        return false;
                                    if (!curCell.HorzMerge)
                                    {
                                        col = k;
                                        break;
                                    }
                                }
                                if (col < 0)
                                    return false;
							    
								int row = -1;
                                for (int k = j; k > -1; k--)
                                {
                                    TableCell curCell;
                                    if (!this.TryGetTableCell(col, k, out curCell))
                                        return false;
                                    if (!curCell.VertMerge)
                                    {
                                        row = k;
                                        break;
                                    }
                                }
                                if (row < 0)
                                    return false;
							    
							    TableCell anchor;
							    if (!this.TryGetTableCell(col, row, out anchor))
							        return false;
							    
							    if (i >= col + anchor.ColSpan)
							       return false;
							    
							    if (j >= row + anchor.RowSpan)
							       return false;
						    }
						    // Every position an anchor covers, apart from the anchor itself, must
						    // be a single cell. Its own column must be VertMerge only and the
						    // other columns HorzMerge only, which is what MergeCells writes.
						    if (!cell.HorzMerge && !cell.VertMerge)
						    {
						       if (i + cell.ColSpan > columns.Count)
							       return false;
							    
						       if (j + cell.RowSpan > rows.Count)
							       return false;
							   
                               for (int m = 0; m < cell.ColSpan; m++)
                               {
                                   for (int n = 0; n < cell.RowSpan; n++)
                                   {
                                       if (m == 0 && n == 0)
                                           continue;
                                       
                                       TableCell dummy;
                                       if (!TryGetTableCell(i + m, j + n, out dummy))
                                          return false;
                                       if (dummy.ColSpan != 1 || dummy.RowSpan != 1)
                                          return false;
                                       if (m == 0)
                                       {
                                           if (!dummy.VertMerge || dummy.HorzMerge)
                                              return false;
                                       }
                                       else
                                       {
                                           if (dummy.VertMerge || !dummy.HorzMerge)
                                              return false;
                                       }
                                   }
                               }
						    }
                        }
					}
					
					return true;
				}
			}
			#endregion					
        	
			#region TableSelection
			/// <summary>
			/// Stores the rectangle with its corners in order, whatever order they were given in.
			/// For example, (3, 5, 1, 2) stores columns 1 to 3 and rows 2 to 5. The indices are not
			/// checked against the grid.
			/// </summary>
			public void SetSelection(int firtsSelectedColumn, int firstSelectedRow, int lastSelectedColumn, int lastSelectedRow)
			{
				this.firtsSelectedColumn = Math.Min(firtsSelectedColumn, lastSelectedColumn);
				this.firstSelectedRow = Math.Min(firstSelectedRow, lastSelectedRow);
				this.lastSelectedColumn = Math.Max(firtsSelectedColumn, lastSelectedColumn);
				this.lastSelectedRow = Math.Max(firstSelectedRow, lastSelectedRow);
			}
			
			/// <summary>
			/// A cleared selection holds -1 in its fields, so any negative bound reports that there
			/// is none.
			/// </summary>
			public bool TryGetSelection(out int firtsSelectedColumn, out int firstSelectedRow, out int lastSelectedColumn, out int lastSelectedRow)
			{
				firtsSelectedColumn = firstSelectedRow = lastSelectedColumn = lastSelectedRow = -1;
				if (this.firtsSelectedColumn < 0 || this.firstSelectedRow < 0 || this.lastSelectedColumn < 0 || this.lastSelectedRow < 0)
					return false;
				firtsSelectedColumn = this.firtsSelectedColumn;
				firstSelectedRow = this.firstSelectedRow;
				lastSelectedColumn = this.lastSelectedColumn;
				lastSelectedRow = this.lastSelectedRow;
				return true;
			}
			
			public void ClearSelection()
			{
				firtsSelectedColumn = firstSelectedRow = lastSelectedColumn = lastSelectedRow = -1;
			}
			#endregion
			
			/// <summary>
			/// Reverses the row order while keeping each vertical merge anchored at its top. It
			/// clears the selection, whose indices would no longer match, and does not call
			/// UpdateLayout.
			/// </summary>
			public void ReverseRows()
			{
			   ClearSelection();
			   // Each vertical span's cells are first reversed inside their own block, so the full
			   // reversal below leaves the anchor on top with its hidden cells under it.
			   List<int[]> spans = new List<int[]>();
			   // Spans are collected before any swap, so an anchor that a swap has already moved
			   // to a lower row is not found and reversed a second time.
			   for (int j = 0; j < rows.Count; j++)
			       for (int i = 0; i < columns.Count; i++)
			       {
			           TableCell cell = rows[j].Cells[i];
			           if (!cell.HorzMerge && !cell.VertMerge && cell.RowSpan > 1)
			               spans.Add(new int[] { i, j, cell.ColSpan, cell.RowSpan });
			       }
			   // For example, an anchor at row 1 spanning rows 1 to 3 is swapped with row 3 in
			   // each of its columns. After rows.Reverse of five rows, it sits at row 1 again,
			   // with its covered cells at rows 2 and 3.
			   foreach (int[] s in spans)
			       for (int m = s[0]; m < s[0] + s[2]; m++)
			           for (int a = s[1], b = s[1] + s[3] - 1; a < b; a++, b--)
			           {
			               TableCell t = rows[a].Cells[m];
			               rows[a].Cells[m] = rows[b].Cells[m];
			               rows[b].Cells[m] = t;
			           }
			   rows.Reverse();
			}

			#endregion

			#region Fields
			
			/// <summary>
			/// The last cell id issued; it is serialized so that ids stay unique after a round
			/// trip.
			/// </summary>
			ulong nextCellId;

			[NonSerialized]
			IEvaluationProvider<ITable> parent;

			[NonSerialized]
			bool updateInProgress;
			[NonSerialized]
			bool drawInProgress;
			
			/// <summary>
			/// The bottom-left corner of the grid; CellOrigin offsets every cell from it.
			/// </summary>
			Point3D origin = Point3D.Origin;
			
			List<TableColumn> columns = new List<TableColumn>();
			List<TableRow> rows = new List<TableRow>();
			/// <summary>
			/// The selection bounds; -1 means nothing is selected.
			/// </summary>
			[NonSerialized]
			int firtsSelectedColumn = -1;
			[NonSerialized]
			int firstSelectedRow = -1;
			[NonSerialized]
			int lastSelectedColumn	= -1;
			[NonSerialized]
			int lastSelectedRow = -1;
				
			#endregion
    }
}
