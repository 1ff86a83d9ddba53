using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Scripting;

namespace OblaLio.Api.V19
{
	/// <summary>
	/// Represents an editable table of data on a sheet or a plane.
	/// </summary>
	public partial class Table : DocObject, ITable, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IBlockAnnotation, IHasLayer, IHasColor {
		
		/// <summary>
		/// Raised when an edit has completed that has changed the value of a table cell.
		/// </summary>
		public event EventHandler<TableCellChangedEventArgs> CellValueChanged {
			// Each add wraps the caller's delegate in a new shim, so removal must find a matching
			// shim by equality; the table keys forwarders per subject.
			add {
				this.Add_CellValueChanged(new EventHandlerShim<TableCellChangedEventArgs>(value));
			}
			remove {
				this.Remove_CellValueChanged(new EventHandlerShim<TableCellChangedEventArgs>(value));
			}
		}
		
		/// <summary>
		/// Subscriptions are kept in a static table keyed by the underlying annotation, not by this
		/// wrapper, so two wrappers of the same table share one set of handlers.
		/// </summary>
		private void Add_CellValueChanged(EventHandlerShim<TableCellChangedEventArgs> handler) {
			CellValueChangedTable.AddShim(this.Subject, handler);
		}
		
		private void Remove_CellValueChanged(EventHandlerShim<TableCellChangedEventArgs> handler) {
			CellValueChangedTable.RemoveShim(this.Subject, handler);
		}
		
		/// <summary>
		/// Lazily created on first access; only the first table published is kept, so all threads
		/// share one set of subscriptions.
		/// </summary>
		private static EventForwarderTable<OblaLio.Annotations.ITable, EventHandlerArgs<TableCellChangedEventArgs>, CellValueChangedForwarder> CellValueChangedTable {
			get {
				if ((executedTable == null)) {
					System.Threading.Interlocked.CompareExchange(ref executedTable, new EventForwarderTable<OblaLio.Annotations.ITable, EventHandlerArgs<TableCellChangedEventArgs>, CellValueChangedForwarder>(), null);
				}
				return executedTable;
			}
		}
		
		private static EventForwarderTable<OblaLio.Annotations.ITable, EventHandlerArgs<TableCellChangedEventArgs>, CellValueChangedForwarder> executedTable;
		
		/// <summary>
		/// Bridges the annotation's CellValueModified event to the public CellValueChanged event,
		/// hooking the underlying event only while handlers exist.
		/// </summary>
		private class CellValueChangedForwarder : EventForwarder<OblaLio.Annotations.ITable, EventHandlerArgs<TableCellChangedEventArgs>> {
			
			protected override void AddHandler() {
				this.Subject.CellValueModified += this.HandleEvent;
			}
			
			protected override void RemoveHandler() {
				this.Subject.CellValueModified -= this.HandleEvent;
			}
			
			/// <summary>
			/// The sender check drops events raised by any annotation other than the one this
			/// forwarder was created for.
			/// </summary>
			private void HandleEvent(object sender, global::OblaLio.Annotations.TableCellValueChangedEventArgs args) {
				OblaLio.Annotations.ITable obj = ((OblaLio.Annotations.ITable)(sender));
				if ((sender == this.Subject)) {
					// Row and column from the underlying event are passed through unchanged, so
					// their indexing matches GetCell.
					this.ForwardEvent(new EventHandlerArgs<TableCellChangedEventArgs>(Table.Wrap(obj), new TableCellChangedEventArgs(args.Row, args.Column)));
				}
			}
		}
	}
	
	partial class Table {
		
		internal Table(OblaLio.Annotations.ITable subject) : 
				base(subject) {
		}

		/// <summary>
		/// Goes through Unwrap so that use of a deleted or invalid wrapper fails with an argument
		/// error named "this".
		/// </summary>
		private OblaLio.Annotations.ITable Subject {
			get {
				return ((OblaLio.Annotations.ITable)(Unwrap("this", this)));
			}
		}
		
		internal static new Table Wrap(OblaLio.Annotations.ITable subject) {
			return ((Table)(DocObject.Wrap(subject)));
		}

		internal static new System.Collections.Generic.ICollection<Table> Wrap(System.Collections.Generic.ICollection<OblaLio.Annotations.ITable> subjects) {
			return subjects.ToArray(Wrap);
		}
		internal static new System.Collections.Generic.IList<Table> Wrap(System.Collections.Generic.IList<OblaLio.Annotations.ITable> subjects) {
			return subjects.ToArray(Wrap);
		}

		internal static new OblaLio.Annotations.ITable Unwrap(string argName, Table wrapper) {
			return ((OblaLio.Annotations.ITable)(DocObject.Unwrap(argName, wrapper)));
		}
		
		internal static new System.Collections.Generic.ICollection<OblaLio.Annotations.ITable> Unwrap(string argName, System.Collections.Generic.ICollection<Table> wrappers) {
			return wrappers.ToArray<Table, OblaLio.Annotations.ITable>(delegate(Table wrapper) {
				return Unwrap(argName, wrapper);
			});
		}

		internal static new System.Collections.Generic.IList<OblaLio.Annotations.ITable> Unwrap(string argName, System.Collections.Generic.IList<Table> wrappers) {
			return wrappers.ToArray<Table, OblaLio.Annotations.ITable>(delegate(Table wrapper) {
				return Unwrap(argName, wrapper);
			});
		}

	public Moniker<Table> Moniker {
		get {
			return Moniker<Table>.GetMoniker(Subject);
		}
	}
	/// <summary>
	/// A master table is its own master and has no original, unlike the occurrence wrapper in
	/// TableGeneral.
	/// </summary>
	Moniker<ITable> ITable.Moniker {
		get {
			return Moniker<ITable>.GetMoniker(Subject);
		}
	}
	Table ITable.Master {
		get {
			return this;
		}
	}
	ITable ITable.Original {
		get {
			return null;
		}
	}
	public new ITable GetOccurrence(System.Collections.Generic.IList<Instance> instancePath) {
		return (( ITable )(base.GetOccurrence(instancePath)));
	}
	public new ITable GetOccurrence(Instance instance) {
		return (( ITable )(base.GetOccurrence(instance)));
	}
	public new ITable GetOccurrence(IDocObject companionOcc) {
		return (( ITable )(base.GetOccurrence(companionOcc)));
	}
	#region Instance Members
	
	/// <summary>
	/// Lazily created without locking; SingleCall.Create may run more than once under a race, but
	/// either result is equivalent.
	/// </summary>
	private static TableStatic Static {
		get {
			return (factory ?? (factory = SingleCall.Create<TableStatic>()));
		}
	}
	
	private static TableStatic factory;
	
	/// <summary>
	/// Creates a data table annotation on a drawing sheet.
	/// </summary>
	/// <param name="parent">The drawing sheet on which the table is placed.</param>
	/// <param name="anchorLocation">The location of the anchor within the sheet frame.</param>
	/// <param name="anchorPoint">A location point describing where the table is anchored.</param>
	/// <param name="rowHeight">The default height of rows in the table.</param>
	/// <param name="columnWidth">The default width of columns in the table.</param>
	/// <param name="fontSize">The size of the text font in pixels.</param>
	/// <param name="text">A two-dimensional array of text, indexed by row and column.</param>
	public static Table Create(DrawingSheet parent, OblaLio.Api.V19.Geometry.PointUV anchorLocation, LocationPoint anchorPoint, double rowHeight, double columnWidth, double fontSize, string[,] text) {
		return Static.Create(((IAnnotationParentMaster)(parent)), anchorLocation, anchorPoint, rowHeight, columnWidth, fontSize, text);
	}
	
	/// <summary>
	/// Creates a data table annotation on a datum plane.
	/// </summary>
	/// <param name="parent">The datum plane on which the table is placed.</param>
	/// <param name="anchorLocation">The location of the anchor within the plane frame.</param>
	/// <param name="anchorPoint">A location point describing where the table is anchored.</param>
	/// <param name="rowHeight">The default height of rows in the table.</param>
	/// <param name="columnWidth">The default width of columns in the table.</param>
	/// <param name="fontSize">The size of the text font in pixels.</param>
	/// <param name="text">A two-dimensional array of text, indexed by row and column.</param>
	public static Table Create(DatumPlane parent, OblaLio.Api.V19.Geometry.PointUV anchorLocation, LocationPoint anchorPoint, double rowHeight, double columnWidth, double fontSize, string[,] text) {
		return Static.Create(((IAnnotationParentMaster)(parent)), anchorLocation, anchorPoint, rowHeight, columnWidth, fontSize, text);
	}
	
	/// <summary>
	/// Creates a data table annotation on a datum plane occurrence.
	/// </summary>
	/// <param name="parent">The datum plane on which the table is placed.</param>
	/// <param name="anchorLocation">The location of the anchor within the plane frame.</param>
	/// <param name="anchorPoint">A location point describing where the table is anchored.</param>
	/// <param name="rowHeight">The default height of rows in the table.</param>
	/// <param name="columnWidth">The default width of columns in the table.</param>
	/// <param name="fontSize">The size of the text font in pixels.</param>
	/// <param name="text">A two-dimensional array of text, indexed by row and column.</param>
	public static ITable Create(IDatumPlane parent, OblaLio.Api.V19.Geometry.PointUV anchorLocation, LocationPoint anchorPoint, double rowHeight, double columnWidth, double fontSize, string[,] text) {
		// Occurrence overload: the table is built on the master plane and then mapped back to this
		// occurrence by TableStatic.
		return Static.Create(((IAnnotationParent)(parent)), anchorLocation, anchorPoint, rowHeight, columnWidth, fontSize, text);
	}

	/// <summary>
	/// Gets the parent of the table. Drawing sheets and datum planes may
	/// serve as the parent of a table annotation.
	/// </summary>
	public IAnnotationParentMaster Parent {
		get {
			return (( IAnnotationParentMaster )(base.Parent));
		}
	}
	
	IAnnotationParent ITable.Parent {
		get {
			return this.Parent;
		}
	}

	/// <summary>
	/// Gets the cell in the table at the specified row and column index.
	/// </summary>
	/// <param name="row">The table row index.</param>
	/// <param name="column">The table column index.</param>
	public TableCell GetCell(int row, int column) {
		// Bounds are checked inside the read delegate so the counts match the grid state at the
		// time of access.
		return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
			delegate {
				OblaLio.Annotations.ITable master = this.Subject;
				OblaLio.Annotations.ITableGrid grid = master.Grid;
				// Valid indexes run from 0 to Count - 1; on a grid with 3 rows, row 3 is rejected.
				Argument.ValueIsInRange("row", row, 0, grid.Rows.Count - 1);
				Argument.ValueIsInRange("column", column, 0, grid.Columns.Count - 1);
				return new TableCell(master, grid.Rows[row].Cells[column]);
			});
	}
	
	/// <summary>
	/// Gets the rows of the table.
	/// </summary>
	public System.Collections.Generic.IList<TableRow> Rows {
		get {
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate {
					OblaLio.Annotations.ITable master = this.Subject;
					// The arrays are snapshots; rows or columns inserted later do not appear in
					// them.
					return master.Grid.Rows.Select(
						delegate(global::OblaLio.Annotations.TableRow row) {
							return new TableRow(master, row);
						}).ToArray();
				});
		}
	}
	
	/// <summary>
	/// Gets the columns of the table.
	/// </summary>
	public System.Collections.Generic.IList<TableColumn> Columns {
		get {
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate {
					OblaLio.Annotations.ITable master = this.Subject;
					return master.Grid.Columns.Select(
						delegate(global::OblaLio.Annotations.TableColumn column) {
							return new TableColumn(master, column);
						}).ToArray();
				});
		}
	}
	
	/// <summary>
	/// Inserts a new row in the table at a given index.
	/// </summary>
	/// <param name="index">The index of the row to create.</param>
	/// <param name="height">The height of the new row.</param>
	public TableRow InsertRow(int index, double height) {
		// Checked before entering the remote call so a bad height fails without taking write
		// access.
		Argument.LengthIsPositive("height", height);
		return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
			delegate {
				OblaLio.Annotations.ITable master = this.Subject;
				OblaLio.Annotations.ITableGrid grid = master.Grid;
				int count = grid.Rows.Count;
				// Index may equal Count, which appends after the last row.
				Argument.ValueIsInRange("index", index, 0, count);
				// Insert before the existing row at index; appending instead inserts after the
				// last row (index - 1), so the new row ends up at index either way.
				if ((index != count)) {
					grid.InsertRows(index, 1, true);
				} else {
					grid.InsertRows((index - 1), 1, false);
				}
				// Valid in both branches because the new row now sits at index.
				OblaLio.Annotations.TableRow row = grid.Rows[index];
				// Stored as an assigned height, which the Height setter later prefers over the
				// computed height.
				row.AssignedHeight = ((double?)(height));
				// Layout must be refreshed after the size change, or the table's width and height
				// stay stale.
				master.UpdateAnnotationLayout();
				return new TableRow(master, row);
			});
	}
	
	/// <summary>
	/// Inserts a new column in the table at a given index.
	/// </summary>
	/// <param name="index">The index of the column to create.</param>
	/// <param name="width">The width of the new column.</param>
	public TableColumn InsertColumn(int index, double width) {
		Argument.LengthIsPositive("width", width);
		return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
			delegate {
				OblaLio.Annotations.ITable master = this.Subject;
				OblaLio.Annotations.ITableGrid grid = master.Grid;
				int count = grid.Columns.Count;
				// Index may equal Count, which appends after the last column.
				Argument.ValueIsInRange("index", index, 0, count);
				// Same before/after scheme as InsertRow: the new column always ends up at index.
				if((index != count)) {
					grid.InsertColumns(index, 1, true);
				} else {
					grid.InsertColumns((index - 1), 1, false);
				}
				OblaLio.Annotations.TableColumn column = grid.Columns[index];
				column.Width = width;
				master.UpdateAnnotationLayout();
				return new TableColumn(master, column);
			});
	}
	
	/// <summary>
	/// Merges the cells contained in a 2D rectangle area.
	/// </summary>
	/// <param name="row">The index of the first row to be merged. Must be between zero and the number of rows.</param>
	/// <param name="column">The index of the first column to be merged. Must be between zero and the number of columns.</param>
	/// <param name="spanAcross">The number of columns the merged cell should grow to. Must be within the table.</param>
	/// <param name="spanDown">The number of rows the merged cell should grow to. Must be within the table.</param>
	public bool MergeCells(int row, int column, int spanAcross, int spanDown) {
		return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
			delegate {
				OblaLio.Annotations.ITableGrid grid = this.Subject.Grid;
				int numRows = grid.Rows.Count;
				int numCols = grid.Columns.Count;
				Argument.ValueIsInRange("row", row, 0, numRows - 1);
				Argument.ValueIsInRange("column", column, 0, numCols - 1);
				// A span must stay inside the grid: starting at row 2 of 5 rows allows spanDown 1
				// to 3.
				Argument.ValueIsInRange("rowSpan", spanDown, 1, numRows - row);
				Argument.ValueIsInRange("columnSpan", spanAcross, 1, numCols - column);
				// The grid takes column before row, the reverse of this method's parameter order.
				return grid.MergeCells(column, row, spanAcross, spanDown);
			});
	}
	
	/// <summary>
	/// Gets the location of a particular point on the table.
	/// </summary>
	/// <param name="locationPoint">The location point to evaluate.</param>
	public OblaLio.Api.V19.Geometry.PointUV GetLocation(LocationPoint locationPoint) {
		return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
			delegate {
				// The anchor is in model space; projecting onto the parent plane gives UV
				// coordinates in the parent frame.
				OblaLio.Annotations.Annotation annotation = (OblaLio.Annotations.Annotation)this.Subject;
				OblaLio.Geometry.IPlane parentPlane;
				if (!DimensionHelper.TryGetParentPlane(annotation, out parentPlane))
					throw Error.OperationFailed;
				OblaLio.Geometry.Point3D anchor = annotation.GetAnchorPoint(LocationPointHelper.ToNoteAnchor(locationPoint));
				return OblaLio.Api.V19.Geometry.PointUV.Wrap(parentPlane.ProjectPoint(anchor).Param);
			});
	}

	/// <summary>
	/// Sets the location of the table. The location is defined as a point on
	/// the parent plane where the table's anchor point (left, right, center) lies.
	/// </summary>
	/// <param name="anchorLocation">The location on the parent plane.</param>
	/// <param name="anchorPoint">The table's anchor point.</param>
	public void SetLocation(OblaLio.Api.V19.Geometry.PointUV anchorLocation, LocationPoint anchorPoint) {
		RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
			delegate {
				OblaLio.Annotations.Annotation annotation = 
					(OblaLio.Annotations.Annotation)this.Subject;
				OblaLio.Geometry.IPlane parentPlane;
				if (!DimensionHelper.TryGetParentPlane(annotation, out parentPlane))
					throw Error.OperationFailed;

				// align table's anchor point and anchor location
				annotation.AnchorPosition = LocationPointHelper.ToNoteAnchor(anchorPoint);
				OblaLio.Geometry.Point3D currentAnchor = annotation.GetAnchorPoint(annotation.AnchorPosition);
				OblaLio.Geometry.Point3D targetAnchor = parentPlane.Evaluate(OblaLio.Api.V19.Geometry.PointUV.Unwrap("anchorLocation", anchorLocation)).Point;
				// Only translates the frame, keeping its rotation; the offset moves the current
				// anchor onto the target point.
				annotation.Frame = new OblaLio.Geometry.Frame(annotation.Frame, OblaLio.Geometry.Matrix.CreateTranslation(targetAnchor - currentAnchor));
				annotation.UpdateAnnotationLayout();
			});
	}
	
	/// <summary>
	/// Gets or sets the anchor point used when specifying the location of the table.
	/// </summary>
	public LocationPoint AnchorPoint {
		get {
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate {
					return LocationPointHelper.ToExternal(this.Subject.AnchorPosition);
				});
		}
		set {
			RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
				delegate {
					// Changes only which point counts as the anchor; the frame is not moved and no
					// layout update is requested.
					this.Subject.AnchorPosition = LocationPointHelper.ToNoteAnchor(value);
				});
		}
	}
	
	/// <summary>
	/// Gets or sets the width of the table. Setting the width will scale the length
	/// of all columns until the table is the correct width. Thus, setting the width
	/// or height will not, in general, preserve the relationship of column or row lengths.
	/// </summary>
	public double Width {
		get {
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate {
					return this.Subject.Width;
				});
		}
		set {
			// Checked before entering the remote call so a non-positive width fails without taking
			// write access.
			Argument.LengthIsPositive("value", value);
			RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
				delegate {
					OblaLio.Annotations.ITable master = this.Subject;
					// Every column is scaled by the same factor: a 100 wide table set to 150
					// multiplies each column by 1.5.
					double scale = (value / master.Width);
					foreach (OblaLio.Annotations.TableColumn column in master.Grid.Columns) {
						column.Width = (column.Width * scale);
					}
					master.UpdateAnnotationLayout();
				});
		}
	}
	
	/// <summary>
	/// Gets or sets the height of the table. Setting the height will scale the length
	/// of all rows until the table is the correct height.  Thus, setting the width
	/// or height will not, in general, preserve the relationship of column or row lengths.
	/// </summary>
	public double Height {
		get {
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate {
					return this.Subject.Height;
				});
		}
		set {
			Argument.LengthIsPositive("value", value);
			RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
				delegate {
					OblaLio.Annotations.ITable master = this.Subject;
					double scale = (value / master.Height);
					foreach (OblaLio.Annotations.TableRow row in master.Grid.Rows) {
						// Rows without an assigned height use their computed height, and all rows
						// end up with an assigned height.
						row.AssignedHeight = (scale * (row.AssignedHeight ?? row.Height));
					}
					master.UpdateAnnotationLayout();
				});
		}
	}
	
	/// <summary>
	/// Gets or sets the angle of the table (in radians) rotated about the anchor point.
	/// </summary>
	public double Angle {
		get {
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate {
					OblaLio.Annotations.ITable master = this.Subject;
					OblaLio.Geometry.IFrame parentFrame;
					// With no parent frame the angle reads as zero rather than failing.
					if (!DimensionHelper.TryGetParentFrame(master, out parentFrame))
						return 0.0;
					OblaLio.Geometry.Direction dirX = master.Frame.DirX;
					// Angle of the table's X axis measured in the parent's XY plane, between -pi
					// and pi.
					return Math.Atan2(OblaLio.Geometry.Vector.Dot(dirX, parentFrame.DirY), OblaLio.Geometry.Vector.Dot(dirX, parentFrame.DirX));
				});
		}
		set {
			RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
				delegate {
					OblaLio.Annotations.ITable master = this.Subject;
					OblaLio.Geometry.IFrame parentFrame;
					// With no parent frame the set is silently ignored.
					if (!DimensionHelper.TryGetParentFrame(master, out parentFrame))
						return;
					OblaLio.Geometry.IFrame tableFrame = master.Frame;
					// Both axes are rotated about the parent's normal from the parent axes, so the
					// result is absolute, not added to the current angle.
					OblaLio.Geometry.Direction x = parentFrame.DirZ.RotateVector(parentFrame.DirX.UnitVector, value).Direction;
					OblaLio.Geometry.Direction y = parentFrame.DirZ.RotateVector(parentFrame.DirY.UnitVector, value).Direction;
					// Keeps the current origin, so the table turns about its frame origin; no
					// layout update is requested here.
					this.Subject.Frame = new OblaLio.Geometry.Frame(tableFrame.Origin, x, y);
				});
		}
	}
    	/// <summary>
	/// Gets or sets the layer for this table.
	/// </summary>
	public Layer Layer {
		get {
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate {
					return LayerHelper.GetLayer(this.Subject);
				});
		}
		set {
			RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
				delegate {
					LayerHelper.SetLayer(this.Subject, value);
				});
		}
	}
	
	/// <summary>
	/// Gets the default visibility of this object on a newly created layer.
	/// </summary>
	public bool? DefaultVisibility {
		get {
			// A table states no default visibility for new layers.
			return null;
		}
	}
	
	/// <summary>
	/// Indicates the preferred color of this object for the given context.
	/// </summary>
	/// <param name="context">The object that defines the appearance context, typically a DrawingSheet.</param>
	/// <returns>The color, or null if the object does not have a preference.</returns>
	public new System.Nullable<System.Drawing.Color> GetColor(IAppearanceContext context) {
		return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
			delegate {
				return ColorHelper.GetColor(this.Subject, context);
			});
	}
	
	/// <summary>
	/// Specifies the preferred color of this object for the given context.
	/// </summary>
	/// <param name="context">The object that defines the appearance context, typically a DrawingSheet.</param>
	/// <param name="color">The color, or null if the object does not have a preference.</param>
	public new void SetColor(IAppearanceContext context, System.Nullable<System.Drawing.Color> color) {
		RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any,
			delegate {
				ColorHelper.SetColor(this.Subject, context, color);
			});
	}
        	#endregion
    }
	
	partial class Table {
		
		[Extension(typeof(OblaLio.Annotations.ITable))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject> {
			
			public override OblaLio.Api.V19.IDocObject CreateWrapper(IEvaluation subject) {
				return new Table(((OblaLio.Annotations.ITable)(subject)));
			}
		}
	}
}
