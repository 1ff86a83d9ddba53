/*
 * Builds a table annotation from a two-dimensional text array and places it on its parent. The
 * master overload checks its arguments, then, inside one write access, creates a free frame and a
 * grid sized from the array. It fills each cell's text, font size and margins with layout updates
 * suspended, runs a single layout pass, and only then moves the table to its anchor. The
 * occurrence overload builds the table on the parent's master and returns the occurrence matching
 * that parent.
 */
using System;

using OblaLio.Annotations;
using OblaLio.Api.V19.Geometry;
using OblaLio.Scripting;
using OblaLio.Geometry;

namespace OblaLio.Api.V19
{
	internal class TableStatic : RemoteStatic
	{
		public Table Create(IAnnotationParentMaster parent, 
			OblaLio.Api.V19.Geometry.PointUV anchorLocation, LocationPoint anchorPoint,
			double rowHeight, double columnWidth, double fontSize, 
			string[,] text)
		{
			Argument.ObjectIsNotNull("parent", parent);
			Argument.LengthIsPositive("rowHeight", rowHeight);
			Argument.LengthIsPositive("columnWidth", columnWidth);
			Argument.LengthIsPositive("fontSize", fontSize);
			Argument.ObjectIsNotNull("text", text);

			return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
				delegate
				{
					// get table size
					int rows = text.GetLength(0);
					int columns = text.GetLength(1);
					// An array that is empty in either dimension is rejected; for example, new
					// string[0,3] gives rows 0 and throws.
					if (columns == 0 || rows == 0)
						throw new ArgumentException("The table must have at least one row and one column.", "text");

					// create table
					IEvaluation parentSubject = DocObject.Unwrap("parent", (DocObject)parent);
					IEvaluatedAnnotationFrame frame = AnnotationFrameFactory.CreateFreeFrame(
						parentSubject, 0.0, 0.0);
					// The grid factory takes columns before rows, unlike the array, which is
					// indexed by row first.
					OblaLio.Annotations.ITable tableMaster = OblaLio.Annotations.Table.Create(
						parentSubject, frame, columns, rows, columnWidth, rowHeight);

					// fill the table with text
					using (new OblaLio.Annotations.Table.DisabledLayoutUpdate(tableMaster))
					{
						OblaLio.Annotations.FontProperties fontProperties = new OblaLio.Annotations.FontProperties();
						fontProperties.FontSize = fontSize;
						OblaLio.Annotations.ITableGrid grid = tableMaster.Grid;
						for (int r = 0; r < rows; r++)
						{
							OblaLio.Annotations.TableRow row = grid.Rows[r];
							for (int c = 0; c < columns; c++)
							{
								OblaLio.Annotations.IText cellText = row.Cells[c].Text;

								// Null or empty entries get no inserted text, but their cells
								// still receive the font and margin settings below.
								if (!string.IsNullOrEmpty(text[r, c]))
									cellText.InsertText(1, text[r, c]);

								// set the font size for every character in the text
								foreach (OblaLio.Annotations.IRegularTextRun regularTextRun in
									cellText.WalkTextRuns<OblaLio.Annotations.IRegularTextRun>(null))
									regularTextRun.Properties.SetFontProperties(fontProperties);
								cellText.UpdateLayout();

								// set the margins of the cell text
								double externalLeading = cellText.NominalBaseLineOffset;
								OblaLio.Annotations.ITextProperties textProperties = cellText.Properties;
								textProperties.LeftMargin = externalLeading;
								textProperties.RightMargin = externalLeading;
								// All four margins are derived from the baseline offset: an offset
								// of 2 gives left and right 2, space before 3 and space after 1.
								textProperties.SpaceBefore = 1.5 * externalLeading;
								textProperties.SpaceAfter = 0.5 * externalLeading;

								// do not allow the cell to automatically grow with the text
								cellText.TextToFit = OblaLio.Annotations.BBoxLimits.Smallest;
								cellText.Width = columnWidth;
							}
						}
					}

					// update the layout
					tableMaster.UpdateAnnotationLayout();

					// set the layout position
					Table table = Table.Wrap(tableMaster);
					// This runs after the layout pass because SetLocation measures the laid-out
					// anchor point and then translates the frame by the difference.
					table.SetLocation(anchorLocation, anchorPoint);

					return table;
				});
		}
		
		public ITable Create(IAnnotationParent parent,
			OblaLio.Api.V19.Geometry.PointUV anchorLocation, LocationPoint anchorPoint,
			double rowHeight, double columnWidth, double fontSize, 
			string[,] text)
		{
			Argument.ObjectIsNotNull("parent", parent);
			// The table is created on the master parent, and the occurrence is then resolved from
			// the given parent occurrence.
			return Create(parent.Master,
				anchorLocation, anchorPoint, rowHeight, columnWidth, fontSize, text)
				.GetOccurrence((IDocObject)parent);
		}
	}
}
