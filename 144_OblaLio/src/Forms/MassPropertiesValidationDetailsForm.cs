/*
 * Shows the expected and actual mass properties of bodies in two list views, optionally keeping
 * only pairs that differ beyond a tolerance. With the filter on, SetData pairs expected and actual
 * entries and runs WithInTolerance on each pair. It keeps only the failing pairs and adds a red
 * row of differences after each kept actual entry. The unfiltered input is stored so that toggling
 * the filter can clear both lists and rebuild them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Journal;

namespace OblaLio.Forms
{
	public class MassPropertiesValidationDetailsForm : UIBaseForm
	{
		private IContainer components;
		private ListView MassPropActualList;
		private ListView MassPropExpectedList;
		private Button button1;
		private ColumnHeader ActualName;
		private ColumnHeader ActualVolume;
		private ColumnHeader ActualCenterOfMass;
		private ColumnHeader ExpectedName;
		private ColumnHeader ExpectedVolume;
		private ColumnHeader ExpectedCenterOfMass;
		private Label label1;
		private Label label2;
		private ColumnHeader ActualSurfaceArea;
		private ColumnHeader ActualLayoutSurface;
		private ColumnHeader SurfaceArea;
		private ColumnHeader LayoutSurface;
		private TableLayoutPanel tableLayoutPanel1;
		private CheckBox toleranceFilter;
		private TextBox toleranceTextBox;

		/// <summary>
		/// Unfiltered inputs from the last SetData call, reused when the filter checkbox is
		/// toggled.
		/// </summary>
		ICollection<JournalMassPropertiesInfo> OriginalExpectedList { get; set; }
		ICollection<JournalMassPropertiesInfo> OriginalActualList { get; set; }

		public MassPropertiesValidationDetailsForm()
		{
			InitializeComponent();
		}

		public void SetData(ICollection<JournalMassPropertiesInfo> expectedList, ICollection<JournalMassPropertiesInfo> actualList)
		{
			OriginalExpectedList = expectedList;
			OriginalActualList = actualList;

			var diffsRows = new List<string[]>();
			if ( toleranceFilter.Checked )
			{
				// A count mismatch is only reported: 3 expected and 5 actual gives deltaCount -2
				// and the message "There are 2 more bodies in the actual list then the expected
				// list".
				var deltaCount = expectedList.Count - actualList.Count;
				if ( deltaCount != 0 )
				{
					var deltaReason = string.Empty;
					if ( deltaCount < 0 ) { deltaReason = Math.Abs( deltaCount ) == 1 ? $"is {Math.Abs( deltaCount )} more body" : $"are {Math.Abs( deltaCount )} more bodies"; }
					if ( deltaCount > 0 ) { deltaReason = Math.Abs( deltaCount ) == 1 ? $"is {Math.Abs( deltaCount )} less body" : $"are {Math.Abs( deltaCount )} less bodies"; }
					MessageBox.Show( $"There {deltaReason} in the actual list then the expected list." );
				}

				var defaultTol = 1e-7;
				var tol = defaultTol;
				// Empty text falls back to 1e-7 and is written back; unparsable text is replaced
				// by 1e-7 as well.
				if ( toleranceTextBox.Text == string.Empty )
				{
					toleranceTextBox.Text = tol.ToString();
				}
				if ( double.TryParse( toleranceTextBox.Text, out var userTol ) )
				{
					tol = userTol;
				}
				else
				{
					tol = defaultTol;
					toleranceTextBox.Text = tol.ToString();
				}

				var filteredExpected = new List<JournalMassPropertiesInfo>();
				var filteredActual = new List<JournalMassPropertiesInfo>();
				// Each failing pair adds one diff row and one entry to each filtered list, so
				// filteredActual and diffsRows keep the same length and order for the interleaving
				// below.
				foreach ( var pairExpectedActual in Walk.InParallel( expectedList, actualList ) )
				{
					if ( !WithInTolerance( pairExpectedActual.First, pairExpectedActual.Second,
						tol,
						out var diffVolume, out var diffVolPercent, out var diffVolInTol,
						out var diffCoMX, out var diffCoMXPercent, out var diffCoMXInTol,
						out var diffCoMY, out var diffCoMYPercent, out var diffCoMYInTol,
						out var diffCoMZ, out var diffCoMZPercent, out var diffsCoMZInTol,
						out var diffSurfArea, out var diffSurfAreaPercent, out var diffSurfAreaInTol,
						out var diffIsLayout, out var diffHierName ) )
					{

						// Store basic error details into arrays
						diffsRows.Add( new[]
						{
							$"[ Diff: {diffHierName} ]",
							$"[ {diffVolume:G5} ({DivByZeroCheck( diffVolPercent )}) ({OkOrNot( diffVolInTol )}) ]",
							$"[ {diffCoMX:G5} ({DivByZeroCheck( diffCoMXPercent )}) ({OkOrNot( diffCoMXInTol )}) , {diffCoMY:G5} ({DivByZeroCheck( diffCoMYPercent )}) ({OkOrNot( diffCoMYInTol )}) , {diffCoMZ:G5} ({DivByZeroCheck( diffCoMZPercent )}) ({OkOrNot( diffsCoMZInTol )}) ]",
							$"[ {diffSurfArea:G5} ({DivByZeroCheck( diffSurfAreaPercent )}) ({OkOrNot( diffSurfAreaInTol )}) ]",
							$"[ {diffIsLayout} ]"
						} );

						// Add current pair to filtered values
						filteredExpected.Add( pairExpectedActual.First );
						filteredActual.Add( pairExpectedActual.Second );
					}
				}

				expectedList = filteredExpected;
				actualList = filteredActual;
			}

			foreach ( var expected in expectedList )
			{
				AddEntry( MassPropExpectedList, expected );
			}

			// Filtered mode puts each actual entry directly above its diff row; the expected list
			// gets no diff rows.
			if ( toleranceFilter.Checked )
			{
				foreach ( var pairActualDiffs in Walk.InParallel( actualList, diffsRows ) )
				{
					AddEntry( MassPropActualList, pairActualDiffs.First );
					AddDiffEntry( MassPropActualList, pairActualDiffs.Second );
				}
			}
			else
			{
				foreach ( var actual in actualList )
				{
					AddEntry( MassPropActualList, actual );
				}	
			}

		}

		/// <summary>
		/// Builds a five-column row in the designer's column order; entries flagged Error get a
		/// light yellow background.
		/// </summary>
		static void AddEntry(ListView list, JournalMassPropertiesInfo info)
		{
			var hierName = info.HierNameToString();
			var volume = info.VolumeToString();
			var centerOfMass = info.CenterOfMassToString();
			var surfaceArea = info.SurfaceAreaToString();
			var isLayout = info.IsLayoutToString();
			var item = new ListViewItem( new[] { hierName, volume, centerOfMass, surfaceArea, isLayout } );

			if ( info.Error )
				item.BackColor = Color.LightYellow;

			list.Items.Add( item );
		}

		/// <summary>
		/// Returns true only if all five absolute differences (actual minus expected) are strictly
		/// below tol and the layout flag and name match. Example: expected volume 2.0 and actual
		/// 2.5 give diffVolume 0.5 and ratio 0.25, shown as 25.000%, which fails at tol 1e-7. The
		/// layout and name outputs report the expected entry's values.
		/// </summary>
		static bool WithInTolerance( JournalMassPropertiesInfo expected, JournalMassPropertiesInfo actual, double tol,
			out double diffVolume, out double diffVolPercent, out bool VolInTol,
			out double diffCoMX, out double diffCoMXPercent, out bool CoMXInTol,
			out double diffCoMY, out double diffCoMYPercent, out bool CoMYInTol,
			out double diffCoMZ, out double diffCoMZPercent, out bool CoMZInTol,
			out double diffSurfArea, out double diffSurfAreaPercent, out bool SurfAreaInTol,
			out bool diffIsLayout, out string diffHierName )
		{
			diffVolume = actual.Volume - expected.Volume;
			diffVolPercent = diffVolume / expected.Volume;
			diffCoMX = actual.CenterOfMassX - expected.CenterOfMassX;
			diffCoMXPercent = diffCoMX / expected.CenterOfMassX;
			diffCoMY = actual.CenterOfMassY - expected.CenterOfMassY;
			diffCoMYPercent = diffCoMY / expected.CenterOfMassY;
			diffCoMZ = actual.CenterOfMassZ - expected.CenterOfMassZ;
			diffCoMZPercent = diffCoMZ / expected.CenterOfMassZ;
			diffSurfArea = actual.SurfaceArea - expected.SurfaceArea;
			diffSurfAreaPercent = diffSurfArea / expected.SurfaceArea;
			diffIsLayout = expected.IsLayout;
			diffHierName = expected.HierName;

			VolInTol = Math.Abs( diffVolume ) < tol;
			CoMXInTol = Math.Abs( diffCoMX ) < tol;
			CoMYInTol = Math.Abs( diffCoMY ) < tol;
			CoMZInTol = Math.Abs( diffCoMZ ) < tol;
			SurfAreaInTol = Math.Abs( diffSurfArea ) < tol;

			return ( VolInTol && CoMXInTol && CoMYInTol && CoMZInTol && SurfAreaInTol &&
					expected.IsLayout == actual.IsLayout &&
					expected.HierName == actual.HierName );
		}

		static void AddDiffEntry(ListView list, string[] diffs)
		{
			var item = new ListViewItem( diffs );
			item.ForeColor = Color.Red;
			list.Items.Add( item );
		}

		static string OkOrNot(bool inTol)
		{
			return inTol ? "OK" : "*No*";
		}

		/// <summary>
		/// An expected value of zero makes the ratio NaN or infinite, which shows as n/a.
		/// </summary>
		static string DivByZeroCheck(double percent)
		{
			return double.IsNaN( percent ) || double.IsInfinity( percent ) ? "n/a" : $"{percent:P3}";
		}

		/// <summary>
		/// Only toggling the checkbox rebuilds the lists; an edited tolerance takes effect at the
		/// next toggle.
		/// </summary>
		private void toleranceFilter_CheckStateChanged(object sender, EventArgs e)
		{
			MassPropExpectedList.Items.Clear();
			MassPropActualList.Items.Clear();
			SetData( OriginalExpectedList, OriginalActualList );
		}

		protected override void Dispose(bool disposing)
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Stacks the expected list above the actual list in a one-column table; the two list rows
		/// split the height 50/50 with a 10-pixel spacer between them. Close carries
		/// DialogResult.Cancel and has no click handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.MassPropActualList = new System.Windows.Forms.ListView();
			this.ActualName = new System.Windows.Forms.ColumnHeader();
			this.ActualVolume = new System.Windows.Forms.ColumnHeader();
			this.ActualCenterOfMass = new System.Windows.Forms.ColumnHeader();
			this.ActualSurfaceArea = new System.Windows.Forms.ColumnHeader();
			this.ActualLayoutSurface = new System.Windows.Forms.ColumnHeader();
			this.MassPropExpectedList = new System.Windows.Forms.ListView();
			this.ExpectedName = new System.Windows.Forms.ColumnHeader();
			this.ExpectedVolume = new System.Windows.Forms.ColumnHeader();
			this.ExpectedCenterOfMass = new System.Windows.Forms.ColumnHeader();
			this.SurfaceArea = new System.Windows.Forms.ColumnHeader();
			this.LayoutSurface = new System.Windows.Forms.ColumnHeader();
			this.button1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.toleranceFilter = new System.Windows.Forms.CheckBox();
			this.toleranceTextBox = new System.Windows.Forms.TextBox();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// MassPropActualList
			// 
			this.MassPropActualList.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top
						| System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.MassPropActualList.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
			this.ActualName,
			this.ActualVolume,
			this.ActualCenterOfMass,
			this.ActualSurfaceArea,
			this.ActualLayoutSurface} );
			this.MassPropActualList.FullRowSelect = true;
			this.MassPropActualList.Location = new System.Drawing.Point( 3, 242 );
			this.MassPropActualList.Name = "MassPropActualList";
			this.MassPropActualList.Size = new System.Drawing.Size( 875, 198 );
			this.MassPropActualList.TabIndex = 3;
			this.MassPropActualList.UseCompatibleStateImageBehavior = false;
			this.MassPropActualList.View = System.Windows.Forms.View.Details;
			// 
			// ActualName
			// 
			this.ActualName.Text = "Name";
			this.ActualName.Width = 100;
			// 
			// ActualVolume
			// 
			this.ActualVolume.Text = "Volume";
			this.ActualVolume.Width = 200;
			// 
			// ActualCenterOfMass
			// 
			this.ActualCenterOfMass.Text = "Center of Mass";
			this.ActualCenterOfMass.Width = 450;
			// 
			// ActualSurfaceArea
			// 
			this.ActualSurfaceArea.Text = "SurfaceArea";
			// 
			// ActualLayoutSurface
			// 
			this.ActualLayoutSurface.Text = "LayoutSurface";
			// 
			// MassPropExpectedList
			// 
			this.MassPropExpectedList.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top
						| System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.MassPropExpectedList.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
			this.ExpectedName,
			this.ExpectedVolume,
			this.ExpectedCenterOfMass,
			this.SurfaceArea,
			this.LayoutSurface} );
			this.MassPropExpectedList.FullRowSelect = true;
			this.MassPropExpectedList.Location = new System.Drawing.Point( 3, 16 );
			this.MassPropExpectedList.Name = "MassPropExpectedList";
			this.MassPropExpectedList.Size = new System.Drawing.Size( 875, 197 );
			this.MassPropExpectedList.TabIndex = 1;
			this.MassPropExpectedList.UseCompatibleStateImageBehavior = false;
			this.MassPropExpectedList.View = System.Windows.Forms.View.Details;
			// 
			// ExpectedName
			// 
			this.ExpectedName.Text = "Name";
			this.ExpectedName.Width = 100;
			// 
			// ExpectedVolume
			// 
			this.ExpectedVolume.Text = "Volume";
			this.ExpectedVolume.Width = 200;
			// 
			// ExpectedCenterOfMass
			// 
			this.ExpectedCenterOfMass.Text = "Center of Mass";
			this.ExpectedCenterOfMass.Width = 450;
			// 
			// SurfaceArea
			// 
			this.SurfaceArea.Text = "SurfaceArea";
			// 
			// LayoutSurface
			// 
			this.LayoutSurface.Text = "LayoutSurface";
			// 
			// button1
			// 
			this.button1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.Location = new System.Drawing.Point( 818, 468 );
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size( 75, 23 );
			this.button1.TabIndex = 3;
			this.button1.Text = "Close";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Location = new System.Drawing.Point( 3, 0 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 875, 13 );
			this.label1.TabIndex = 3;
			this.label1.Text = "Expected";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point( 3, 226 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 37, 13 );
			this.label2.TabIndex = 2;
			this.label2.Text = "Actual";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top
						| System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.tableLayoutPanel1.Controls.Add( this.MassPropExpectedList, 0, 1 );
			this.tableLayoutPanel1.Controls.Add( this.label1, 0, 0 );
			this.tableLayoutPanel1.Controls.Add( this.MassPropActualList, 0, 4 );
			this.tableLayoutPanel1.Controls.Add( this.label2, 0, 3 );
			this.tableLayoutPanel1.Location = new System.Drawing.Point( 12, 12 );
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 5;
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 50F ) );
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 10F ) );
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle() );
			this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 50F ) );
			this.tableLayoutPanel1.Size = new System.Drawing.Size( 881, 443 );
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// toleranceFilter
			// 
			this.toleranceFilter.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.toleranceFilter.AutoSize = true;
			this.toleranceFilter.Location = new System.Drawing.Point( 15, 472 );
			this.toleranceFilter.Name = "toleranceFilter";
			this.toleranceFilter.Size = new System.Drawing.Size( 229, 17 );
			this.toleranceFilter.TabIndex = 1;
			this.toleranceFilter.Text = "Show only differences that are greater than";
			this.toleranceFilter.UseVisualStyleBackColor = true;
			this.toleranceFilter.CheckStateChanged += new System.EventHandler( this.toleranceFilter_CheckStateChanged );
			// 
			// toleranceTextBox
			// 
			this.toleranceTextBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.toleranceTextBox.Location = new System.Drawing.Point( 250, 470 );
			this.toleranceTextBox.Name = "toleranceTextBox";
			this.toleranceTextBox.Size = new System.Drawing.Size( 97, 20 );
			this.toleranceTextBox.TabIndex = 2;
			this.toleranceTextBox.Text = "1E-7";
			// 
			// MassPropertiesValidationDetailsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 905, 503 );
			this.Controls.Add( this.toleranceTextBox );
			this.Controls.Add( this.toleranceFilter );
			this.Controls.Add( this.tableLayoutPanel1 );
			this.Controls.Add( this.button1 );
			this.DoubleBuffered = true;
			this.MinimumSize = new System.Drawing.Size( 300, 300 );
			this.Name = "MassPropertiesValidationDetailsForm";
			this.Text = "Mass Properties Validation Details";
			this.tableLayoutPanel1.ResumeLayout( false );
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();

		}
	}
}
