using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Drawing;
using System.Diagnostics;
using System.Collections.Generic;

namespace OblaLio.ViewModels.Generic
{
	/// <summary>
	/// Provides an API for returning a FileOptionsSettingsPanel given a FileTypeExtension
	/// </summary>
	public static class FileOptionsSettingsControlHelper
	{
		/// <summary>
		/// Colors for a settings panel. Compress also moves its controls up and flattens its header
		/// panels.
		/// </summary>
		public class Styling
		{
			public Color Background
			{
				get;
				set;
			}
			public Color Foreground { get; set; }
			public Color HeaderBackground { get; set; }
			public Color HeaderForeground { get; set; }
			public Boolean Compress { get; set; }
		}

		private static ApplicationOptionsForm optionsForm;

		/// <summary>
		/// Returns the Application Options Import/Export Panel for a FileTypeExtension
		/// </summary>
        public static UserControl GetFileOptionsSettingsPanel(FileTypes filetype, Styling styling)
        {
            return GetFileSettingsPanel(filetype, styling);
        }

		/// <summary>
		/// Created on first use and then shared by every GeneralFileOptionsControl this helper
		/// builds.
		/// </summary>
		private static ApplicationOptionsForm OptionsForm
		{
			get
			{
				if (optionsForm == null)
				{
					optionsForm = new ApplicationOptionsForm(string.Empty, false);
				}
				return optionsForm;
			}
		}

		/// <summary>
		/// Every call builds a new control. Unlisted file types get the general panel, and null
		/// styling leaves the control's own look.
		/// </summary>
		static UserControl GetFileSettingsPanel(FileTypes filetype, FileOptionsSettingsControlHelper.Styling styling)
        {
			UserControl control;
			switch (filetype)
			{
				case FileTypes.AutoCAD:
					control = new AutoCadFileOptionsControl(filetype);
					break;
				case FileTypes.Parasolid:
					control = new ParasolidFileOptionsControl();
					break;
				case FileTypes.ACIS:
					control = new AcisFileOptionsControl();
					break;
				case FileTypes.AMF:
					control = new AmfFileOptionsControl();
					break;
				case FileTypes.Rhino:
					control = new RhinoFileOptionsControl();
					break;
				case FileTypes.CATIA:
					control = new CatiaFileOptionsControl();
					 break;
				// The plain and archive forms share the general panel.
				case FileTypes.ConstellationObj:
				case FileTypes.ConstellationObjArchive:
					control = new GeneralFileOptionsControl(OptionsForm);
					break;
				case FileTypes.JTFormat:
					control = new JTFileOptionsControl();
					break;
				case FileTypes.NX:
					control = new NXFileOptionsControl();
					break;
				case FileTypes.STEP:
					control = new StepFileOptionsControl();
					break;
				case FileTypes.STL:
					control = new StlFileOptionsControl();
                    break;
                // Settings panel for SketchUp (when exporting file type)
                case FileTypes.SketchUp:
                    control = new SketchUpFileOptionsControl();
				    break;
                case FileTypes.ObjFile:
                    control = new ObjFileOptionsControl();
				    break;
                case FileTypes.PlmXml:
                    control = new PlmXmlFileOptionsControl();
				    break;
				case FileTypes.IGES:
					control = new IgesFileOptionsControl();
					break;
				case FileTypes.TGF:
					control = new TGFFileOptionsControl();
					break;
				case FileTypes.VRML:
					control = new VrmlFileOptionsControl();
					break;
				case FileTypes.Pdf2D:
					control = new PdfFileOptionsControl();
					break;
				// ProEngineer is for import only so there is no UI for this
				// However Alias needs this so we return an options panel anyway
				case FileTypes.ProEngineer:
					control = new ProEngineerFileOptionsControl();
					break;
				default:
					control = new GeneralFileOptionsControl(OptionsForm);
					break;
			}

			if (styling != null)
			{
				// Colors go on before the layout change. Both touch only the direct children of
				// the control.
				UpdateColorsForDisco(control, styling);
				if (styling.Compress)
				{
					UpdateLayoutForDisco(control);
				}
			}
			return control;
		}

		/// <summary>
		/// Apply style from user selection
		/// </summary>
		public static void SetFileOptionsPanelStyle(Control control, FileOptionsSettingsControlHelper.Styling styling)
		{
			// Null styling leaves the control unchanged.
			if (styling == null) { return; }
			UpdateColorsForDisco(control, styling);
		}

		/// <summary>
		/// Finds a the panel from which we calculate the offset for our insert into a snippet
		/// </summary>
		static PanelEx GetTopPanel(Control parentControl)
		{
			// Returns the first direct child PanelEx in Controls order, or null. Nested panels are
			// not searched.
			foreach (Control control in parentControl.Controls)
			{
				PanelEx panel = control as PanelEx;
				if (panel != null) { return panel; }
			}
			return null;
		}

		/// <summary>
		/// This moves controls up to the top left
		/// offset by a set amount so they land more natural in a control.
		/// </summary>
		static void UpdateLayoutForDisco(Control parentControl)
		{
			// With no PanelEx, the offset stays 0 and the controls keep their vertical positions.
			int offset = 0;
			PanelEx panel = GetTopPanel(parentControl);
			if (panel != null)
			{
				// Moves the top panel to 10 pixels from the top. For example, a panel at Y=58
				// gives an offset of 48, and every control moves up 48.
				offset = panel.Location.Y - 10;
			}
			List<Control> controls = new List<Control>();
			// A snapshot of the children is iterated, not the live collection.
			foreach (Control control in parentControl.Controls) { controls.Add(control); }
			foreach (Control control in controls)
			{
				// Each control is handled on its own. A failure is traced and the remaining
				// controls still move.
				try {
					control.Location = new Point(control.Location.X, control.Location.Y - offset);
					PictureBox pictureBox = control as PictureBox;
					if (pictureBox != null) { pictureBox.Visible = false; }

					PanelEx panelObject = control as PanelEx;
					if (panelObject != null)
					{
						panelObject.Style.Border = eBorderType.None;
                        // Header panels sit 10 pixels in and 24 high, and are as wide as the
                        // parent less 10 on each side and a further 50. For example, a parent 400
                        // wide gives 330.
                        panelObject.Location = new Point(10, panelObject.Location.Y);
						panelObject.Height = 24;
						panelObject.Width = parentControl.Width - ( panelObject.Location.X * 2 ) - 50; 
					}
				} catch(Exception ex) {
					Trace.WriteLine(ex.Message);
				}
			}
		}

		/// <summary>
		/// Updates the colors of the current Control with the colors found in this Style
		/// </summary>
		public static void UpdateColorsForDisco(Control parentControl, Styling styling)
		{
			// Only the parent and its direct child header panels are recolored. Other children
			// take the parent's colors only where they have none of their own.
			parentControl.ForeColor = styling.Foreground;
			parentControl.BackColor = styling.Background;

			// Loop through all controls, change the panels to disco colors.
			foreach (Control control in parentControl.Controls)
			{
				try
				{
					PanelEx panel = control as PanelEx;
					if (panel != null)
					{
						// Both gradient colors are set to the same value, so the header shows a
						// flat color.
						panel.Style.BackColor1.Color = styling.HeaderBackground;
						panel.Style.BackColor2.Color = styling.HeaderBackground;
						panel.Style.ForeColor.Color = styling.HeaderForeground;
					}
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.Message);
				}
			}
		}

	}
}
