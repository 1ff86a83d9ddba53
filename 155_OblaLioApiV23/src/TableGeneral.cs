using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Scripting;

namespace OblaLio.Api.V23
{
	internal partial class TableGeneral : DocObjectGeneral, ITable, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IBlockAnnotation {
		
		internal TableGeneral(OblaLio.Annotations.ITableOcc subject) : 
				base(subject) {
		}

		private OblaLio.Annotations.ITableOcc Subject {
			get {
				return ((OblaLio.Annotations.ITableOcc)(Unwrap("this", this)));
			}
		}
		
		internal static new ITable Wrap(OblaLio.Annotations.ITable subject) {
			return ((ITable)(DocObjectGeneral.Wrap(subject)));
		}
		internal static new System.Collections.Generic.IList<ITable> Wrap(System.Collections.Generic.IList<OblaLio.Annotations.ITable> subjects) {
			return subjects.ToArray(Wrap);
		}

		internal static new OblaLio.Annotations.ITable Unwrap(string argName, ITable wrapper) {
			return ((OblaLio.Annotations.ITable)(DocObjectGeneral.Unwrap(argName, wrapper)));
		}

	public Moniker<ITable> Moniker {
		get {
			return Moniker<ITable>.GetMoniker(Subject);
		}
	}
	public new ITable Original {
		get {
			return (( ITable )(base.Original));
		}
	}
	/// <summary>
	/// Edits go to this master and so change every occurrence of the same table.
	/// </summary>
	public new Table Master {
		get {
			return (( Table )(base.Master));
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
	/// Gets the parent of the table. Drawing sheets and datum planes may
	/// serve as the parent of a table annotation.
	/// </summary>
	public new IAnnotationParent Parent {
		get {
			return (( IAnnotationParent )(base.Parent));
		}
	}

	/// <summary>
	/// Gets the cell in the table at the specified row and column index.
	/// </summary>
	/// <param name="row">The table row index.</param>
	/// <param name="column">The table column index.</param>
	public TableCell GetCell(int row, int column) {
		// Cell, row and column objects come from the master, so indexes and contents are shared
		// with every occurrence.
		return this.Master.GetCell(row, column);
	}
	
	/// <summary>
	/// Gets the rows of the table.
	/// </summary>
	public System.Collections.Generic.IList<TableRow> Rows {
		get {
			return this.Master.Rows;
		}
	}
	
	/// <summary>
	/// Gets the columns of the table.
	/// </summary>
	public System.Collections.Generic.IList<TableColumn> Columns {
		get {
			return this.Master.Columns;
		}
	}
	
	/// <summary>
	/// Inserts a new row in the table at a given index.
	/// </summary>
	/// <param name="index">The index of the row to create.</param>
	/// <param name="height">The height of the new row.</param>
	public TableRow InsertRow(int index, double height) {
		// The new row is added to the master and therefore appears in every occurrence; the height
		// is passed through without conversion from occurrence space.
		return this.Master.InsertRow(index, height);
	}
	
	/// <summary>
	/// Inserts a new column in the table at a given index.
	/// </summary>
	/// <param name="index">The index of the column to create.</param>
	/// <param name="width">The width of the new column.</param>
	public TableColumn InsertColumn(int index, double width) {
		// The width is passed to the master unchanged, unlike the Width property below, which
		// converts through the transform.
		return this.Master.InsertColumn(index, width);
	}
	
	/// <summary>
	/// Merges the cells contained in a 2D rectangle area.
	/// </summary>
	/// <param name="row">The index of the first row to be merged. Must be between zero and the number of rows.</param>
	/// <param name="column">The index of the first column to be merged. Must be between zero and the number of columns.</param>
	/// <param name="spanAcross">The number of columns the merged cell should grow to. Must be within the table.</param>
	/// <param name="spanDown">The number of rows the merged cell should grow to. Must be within the table.</param>
	public bool MergeCells(int row, int column, int spanAcross, int spanDown) {
		return this.Master.MergeCells(row, column, spanAcross, spanDown);
	}
	
	/// <summary>
	/// Gets the location of a particular point on the table.
	/// </summary>
	/// <param name="locationPoint">The location point to evaluate.</param>
	public OblaLio.Api.V23.Geometry.PointUV GetLocation(LocationPoint locationPoint) {
		return this.Master.GetLocation(locationPoint);
	}

	/// <summary>
	/// Sets the location of the table. The location is defined as a point on
	/// the parent plane where the table's anchor point (left, right, center) lies.
	/// </summary>
	/// <param name="anchorLocation">The location on the parent plane.</param>
	/// <param name="anchorPoint">The table's anchor point.</param>
	public void SetLocation(OblaLio.Api.V23.Geometry.PointUV anchorLocation, LocationPoint anchorPoint) {
		// The location is forwarded unconverted, so it is taken in the master's parent frame, not
		// the occurrence's.
		this.Master.SetLocation(anchorLocation, anchorPoint);
	}
	
	/// <summary>
	/// Gets or sets the anchor point used when specifying the location of the table.
	/// </summary>
	public LocationPoint AnchorPoint {
		get {
			return this.Master.AnchorPoint;
		}
		set {
			this.Master.AnchorPoint = value;
		}
	}
	
	/// <summary>
	/// Gets or sets the width of the table. Setting the width will scale the length
	/// of all columns until the table is the correct width. Thus, setting the width
	/// or height will not, in general, preserve the relationship of column or row lengths.
	/// </summary>
	public double Width {
		get {
			// The master width is mapped through the inverse transform so the value is in
			// occurrence space.
			return (TransformToMaster.Inverse * this.Master.Width);
		}
		set {
			// The value is mapped into master space before scaling the master's columns.
			this.Master.Width = (TransformToMaster * value);
		}
	}
	
	/// <summary>
	/// Gets or sets the height of the table. Setting the height will scale the length
	/// of all rows until the table is the correct height.  Thus, setting the width
	/// or height will not, in general, preserve the relationship of column or row lengths.
	/// </summary>
	public double Height {
		get {
			return (TransformToMaster.Inverse * this.Master.Height);
		}
		set {
			this.Master.Height = (TransformToMaster * value);
		}
	}
	
	/// <summary>
	/// Gets or sets the angle of the table (in radians) rotated about the anchor point.
	/// </summary>
	public double Angle {
		get {
			// The angle is read from the master frame without applying the occurrence transform.
			return this.Master.Angle;
		}
		set {
			this.Master.Angle = value;
		}
	}
        	#endregion
    }
	
	partial class TableGeneral {
		
		[Extension(typeof(OblaLio.Annotations.ITableOcc))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject> {
			
			public override OblaLio.Api.V23.IDocObject CreateWrapper(IEvaluation subject) {
				return new TableGeneral(((OblaLio.Annotations.ITableOcc)(subject)));
			}
		}
	}
}
