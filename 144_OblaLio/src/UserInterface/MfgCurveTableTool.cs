/*
 * Builds a manufacturing curve table from a coordinate system chosen as origin and a set of sketch
 * curves. The user first picks the coordinate system; once one is held, Mode reads SelectCurves
 * and every selection change rebuilds the curve list from the current selection. Setting IsEnabled
 * hooks up the handler, the option transfers, the Complete command, the selection post filter and
 * the window events, and clearing it undoes each of them. The Complete command calls
 * ExecuteCommand, which makes either an interactive table and opens a TableEditTool on it, or a
 * snapshot point table that Render decorates while the handler drags it; the selection is then
 * cleared. The option toggles are kept in fields that are loaded from user settings when the
 * options panel is set up and written back when it is torn down.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UICommands;
using UI = OblaLio.UICommands.UICommand;

#endregion

namespace OblaLio.UserInterface
{
	internal class MfgCurveTableTool : WindowTool, IToolGuide, IHasToolOptions, IHasToolProperties, ITool, IHasToolHints, ICustomSelection, IHasUnits, ISelectionPostFilter
	{
		/// <summary>
		/// Created only by InitializeToolOptions(enable: true), yet IsEnabled and several update
		/// handlers dereference it, so that call has to come first.
		/// </summary>
		private MfgCurveTableTypeOptionsGroup tableTypeOptionsGroup;
		/// <summary>
		/// Mirrors the group's MaxCordDeviation input: optionsGroup_ValueChanged copies the input
		/// into it, and IsEnabled transfers it between the handler and that input.
		/// </summary>
		private readonly TextInputPersistentToolOption lineFitTolerance;
		private readonly PersistentToolOption<TableType> tableType;
		private readonly PersistentToolOption<MfgCurveTableTurningAxis> turningAxis;
		/// <summary>
		/// Working copies of four user settings. The execute handlers toggle them, but they are
		/// written back to UserSettings only when InitializeToolOptions runs with enable false.
		/// </summary>
		private bool createTableForMfg;
		private bool useDiamAboutAxis;
		private bool useIJKForArcCenter;
		private bool useAbsIJKForArcCenter;
		/// <summary>
		/// Rebuilt on every read of Properties.
		/// </summary>
		private DynamicPropertyList[] proxyProperties;
		private IDynamicToolOptionsPanel optionsPanel;

		private const bool mfgCurveTableOptionsPanelEnable = true;

		/// <summary>
		/// Disabled and dropped by RemoveTextRenderer when the tool is turned off.
		/// </summary>
		private MeasureHighlightHandle highlightHandle;

		/// <summary>
		/// Starts with the interactive table type, a largest chord deviation of 0.1 mm (0.0001 m) for
		/// snapshot tables, and Z, the spindle axis of turning, as the turning axis.
		/// </summary>
		public MfgCurveTableTool(IInteractionWindow window)
			: base(window)
		{
			this.lineFitTolerance = new TextInputPersistentToolOption("MfgCurveTableLineFitTolerance", 0.0001);
			this.tableType = new PersistentToolOption<TableType>("MfgCurveTableType", TableType.Interactive);
			this.turningAxis = new PersistentToolOption<MfgCurveTableTurningAxis>("MfgCurveTableTurningAxis", MfgCurveTableTurningAxis.Z);
			// One handler is made for the tool's lifetime; IsEnabled turns it on and off rather
			// than replacing it.
			this.mfgCurveTableHandler = new MfgCurveTableHandler(window, this);
		}

		/// <summary>
		/// Reads and writes go straight to the persistent option's CurrentValue, with no copy kept
		/// here.
		/// </summary>
		internal double LineFitTolerance
		{
			get { return lineFitTolerance.CurrentValue; }
			set { lineFitTolerance.CurrentValue = value; }
		}

		internal TableType TableTypeOptionValue
		{
			get { return tableType.CurrentValue; }
			set { tableType.CurrentValue = value; }
		}

		internal MfgCurveTableTurningAxis TurningAxis
		{
			get { return this.turningAxis.CurrentValue; }
			set { this.turningAxis.CurrentValue = value; }
		}

		/// <summary>
		/// With enable true, keeps the panel, loads the four toggles and builds the options group.
		/// With enable false, saves the toggles and disposes the group. In both cases the six
		/// option commands' handlers are attached or detached to match. A false call relies on an
		/// earlier true call, because it uses the group that call created.
		/// </summary>
		public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
		{
			if (enable)
			{
				this.optionsPanel = optionsPanel;

				createTableForMfg = UserSettings.Default.MfgCurveTableCreateTableForMfg;
				useDiamAboutAxis = UserSettings.Default.MfgCurveTableUseDiamAboutAxis;
				useIJKForArcCenter = UserSettings.Default.MfgCurveTableUseIJKForArcCenter;
				useAbsIJKForArcCenter = UserSettings.Default.MfgCurveTableUseAbsIJKForArcCenter;

				tableTypeOptionsGroup = new MfgCurveTableTypeOptionsGroup(optionsPanel, this);
			}

			// Subscribing after the group exists and unsubscribing before Dispose keeps the
			// handler from running against a disposed group.
			if (enable)
			{
				tableTypeOptionsGroup.ValueChanged += this.optionsGroup_ValueChanged;
			}
			else
			{
				tableTypeOptionsGroup.ValueChanged -= this.optionsGroup_ValueChanged;
			}

			if (!enable)
			{
				UserSettings.Default.MfgCurveTableCreateTableForMfg = createTableForMfg;
				UserSettings.Default.MfgCurveTableUseDiamAboutAxis = useDiamAboutAxis;
				UserSettings.Default.MfgCurveTableUseIJKForArcCenter = useIJKForArcCenter;
				UserSettings.Default.MfgCurveTableUseAbsIJKForArcCenter = useAbsIJKForArcCenter;

				tableTypeOptionsGroup.Dispose();
			}

			// Each command pairs an execute handler, which sets or flips a value, with an update
			// handler, which refreshes Enabled and Checked; the flag adds or removes both.
			UICommandHelper.SetCommandHandlers("MfgTableTypeInteractive",
				this.mfgTableTypeInteractiveCommand_Execute,
				this.mfgTableTypeInteractiveCommand_Update, enable);
			UICommandHelper.SetCommandHandlers("MfgTableTypeSnapShot",
				this.mfgTableTypeSnapShotCommand_Execute,
				this.mfgTableTypeSnapShotCommand_Update, enable);
			UICommandHelper.SetCommandHandlers("MfgCrvTblOptCreateNewLayout",
				this.mfgCrvTblOptCreateNewLayoutCommand_Execute,
				this.mfgCrvTblOptCreateNewLayoutCommand_Update, enable);
			UICommandHelper.SetCommandHandlers("MfgCrvTblOptUseDiamAboutAxis",
				this.mfgCrvTblOptUseDiamAboutAxisCommand_Execute,
				this.mfgCrvTblOptUseDiamAboutAxisCommand_Update, enable);
			UICommandHelper.SetCommandHandlers("MfgCrvTblOptUseIJKArcCenters",
				this.mfgCrvTblOptUseIJKArcCentersCommand_Execute,
				this.mfgCrvTblOptUseIJKArcCentersCommand_Update, enable);
			UICommandHelper.SetCommandHandlers("MfgCrvTblOptUseAbsIJK",
				this.mfgCrvTblOptUseAbsIJKCommand_Execute,
				this.mfgCrvTblOptUseAbsIJKCommand_Update, enable);
		}

		/// <summary>
		/// These read and write the measure tool's shared precision settings, so any change here
		/// also changes them there.
		/// </summary>
		private static int AngularOverride
		{
			get { return UserSettings.Default.MeasureAngularPrecision; }
			set { UserSettings.Default.MeasureAngularPrecision = value; }
		}

		private static int LengthOverride
		{
			get { return UserSettings.Default.MeasureLengthPrecision; }
			set { UserSettings.Default.MeasureLengthPrecision = value; }
		}

		/// <summary>
		/// Runs on any input change in the group. It copies both inputs back, not just the one that
		/// changed, and then redraws the scenes so they show the new values.
		/// </summary>
		void optionsGroup_ValueChanged(object sender, EventArgs e)
		{
			this.LineFitTolerance = this.tableTypeOptionsGroup.MaxCordDeviation.Value;

			this.TurningAxis = this.tableTypeOptionsGroup.TurningAxisInput.EnumValue;

			((IHostWindow)this.Window).UpdateScenes();
		}

		/// <summary>
		/// Shows the command only for interactive tables. Only when that visibility actually flips
		/// is the panel hidden and shown again, which is how it gets refreshed for the changed set
		/// of items.
		/// </summary>
		private void UpdateOptionsVisibility(UI command)
		{
			bool wasVisible = command.Visible;

			command.Visible = this.tableType.CurrentValue == TableType.Interactive;

			if (wasVisible != command.Visible)
			{
				this.optionsPanel.Visible = false;
				this.optionsPanel.Visible = true;
			}
		}

		#region TableTypeOption

		/// <summary>
		/// Each handler in this region starts with the IsActive check, so nothing changes and no
		/// command state is touched while the tool is not active.
		/// </summary>
		void mfgTableTypeInteractiveCommand_Execute(object sender, UICommandEventArgs eventArgs)
		{
			if (!IsActive)
				return;

			this.TableTypeOptionValue = TableType.Interactive;
		}

		void mfgTableTypeInteractiveCommand_Update(object sender, EventArgs eventArgs)
		{
			if (!IsActive)
				return;

			UI command = sender as UI;
			if (command == null)
				return;

			// The table type cannot be switched while the handler is dragging a point table.
			command.Enabled = !this.mfgCurveTableHandler.IsDraggingPointTable;
			command.Checked = this.TableTypeOptionValue == TableType.Interactive;
		}

		void mfgTableTypeSnapShotCommand_Execute(object sender, UICommandEventArgs eventArgs)
		{
			if (!IsActive)
				return;

			this.TableTypeOptionValue = TableType.SnapShot;
		}

		void mfgTableTypeSnapShotCommand_Update(object sender, EventArgs eventArgs)
		{
			if (!IsActive)
				return;

			UI command = sender as UI;
			if (command == null)
				return;

			// This update also drives the deviation input. It is visible only for snapshot tables
			// and enabled only when this command is, so it greys out during a drag. The old
			// visibility is saved so the panel is refreshed only when that visibility changes.
			bool previousDevVisible = this.tableTypeOptionsGroup.MaxCordDeviation.Visible;

			command.Enabled = !this.mfgCurveTableHandler.IsDraggingPointTable;
			command.Checked = this.TableTypeOptionValue == TableType.SnapShot;


			this.tableTypeOptionsGroup.MaxCordDeviation.Visible = this.tableType.CurrentValue == TableType.SnapShot;
			this.tableTypeOptionsGroup.MaxCordDeviation.Enabled = this.tableType.CurrentValue == TableType.SnapShot && command.Enabled;

			if ( previousDevVisible != this.tableTypeOptionsGroup.MaxCordDeviation.Visible )
			{
				this.optionsPanel.Visible = false;
				this.optionsPanel.Visible = true;
			}
		}
		#endregion

		#region CreateNewLayoutCommand
		void mfgCrvTblOptCreateNewLayoutCommand_Execute(object sender, UICommandEventArgs eventArgs)
		{
			if (!IsActive)
				return;
			// Acts as the master toggle: the diameter, IJK and absolute IJK commands are enabled
			// only while it is true.
			this.createTableForMfg = !this.createTableForMfg;
		}

		void mfgCrvTblOptCreateNewLayoutCommand_Update(object sender, EventArgs eventArgs)
		{
			if (!IsActive)
				return;

			UI command = sender as UI;
			if (command == null)
				return;

			command.Checked = this.createTableForMfg;
			this.UpdateOptionsVisibility(command);
		}
	 	#endregion

		#region UseDiamAboutAxisCommand
		void mfgCrvTblOptUseDiamAboutAxisCommand_Execute(object sender, UICommandEventArgs eventArgs)
		{
			if (!IsActive)
				return;
			this.useDiamAboutAxis = !this.useDiamAboutAxis;
		}

		void mfgCrvTblOptUseDiamAboutAxisCommand_Update(object sender, EventArgs eventArgs)
		{
			if (!IsActive)
				return;

			UI command = sender as UI;
			if (command == null)
				return;

			// Example: with an interactive table, createTableForMfg true and useDiamAboutAxis
			// false, the axis combo is visible but disabled. It is enabled only when the table is
			// interactive and this command is both enabled and checked.
			command.Enabled = this.createTableForMfg;
			command.Checked = this.useDiamAboutAxis;

			this.tableTypeOptionsGroup.TurningAxisInput.Visible = this.tableType.CurrentValue == TableType.Interactive;
			this.tableTypeOptionsGroup.TurningAxisInput.Enabled = this.TableTypeOptionValue == TableType.Interactive && command.Enabled && command.Checked;

			this.UpdateOptionsVisibility(command);
		}
		#endregion

		#region UseIJKArcCentersCommand

		void mfgCrvTblOptUseIJKArcCentersCommand_Execute(object sender, UICommandEventArgs eventArgs)
		{
			if (!IsActive)
				return;
			this.useIJKForArcCenter = !this.useIJKForArcCenter;
		}

		void mfgCrvTblOptUseIJKArcCentersCommand_Update(object sender, EventArgs eventArgs)
		{
			if (!IsActive)
				return;

			UI command = sender as UI;
			if (command == null)
				return;

			command.Enabled = this.createTableForMfg;
			command.Checked = this.useIJKForArcCenter;
			this.UpdateOptionsVisibility(command);
		}

		void mfgCrvTblOptUseAbsIJKCommand_Execute(object sender, UICommandEventArgs eventArgs)
		{
			if (!IsActive)
				return;
			this.useAbsIJKForArcCenter = !this.useAbsIJKForArcCenter;
		}

		void mfgCrvTblOptUseAbsIJKCommand_Update(object sender, EventArgs eventArgs)
		{
			if (!IsActive)
				return;

			UI command = sender as UI;
			if (command == null)
				return;

			// Needs both the manufacturing option and IJK arc centres. With IJK off, this command
			// is disabled but keeps its checked state, and that state is still passed to the table
			// command.
			command.Enabled = this.createTableForMfg && this.useIJKForArcCenter;
			command.Checked = this.useAbsIJKForArcCenter;
			this.UpdateOptionsVisibility(command);
		}

		#endregion

		/// <summary>
		/// No WinForms control is supplied; the options are built through the dynamic panel in
		/// InitializeToolOptions instead.
		/// </summary>
		System.Windows.Forms.UserControl IHasToolOptions.OptionsPanel
		{
			get
			{
				return null;
			}
		}

		string IHasToolOptions.OptionsPanelName
		{
			get { return string.Empty; }
		}

		public event EventHandler PanelChanged;
		private void OnPanelChanged(EventArgs e)
		{
			if (PanelChanged != null)
			{
				PanelChanged(this, e);
			}
		}

		/// <summary>
		/// Set in ExecuteCommand from the handler's cursor ray just before a snapshot table is
		/// made, and passed to that command.
		/// </summary>
		public ILine CursorRaySnapShot
		{
			get;
			set;
		}

		/// <summary>
		/// Passed unchanged to both table commands in ExecuteCommand.
		/// </summary>
		public ICollection<ISketchCurve> DoubleClickedSktCrvs
		{
			get { return doubleClickedSktCrvs; }
			set { doubleClickedSktCrvs = value; }
		}

		/// <summary>
		/// Setting the current value again returns at once. Otherwise each step pairs an enable
		/// action with its undo: the handler, the three option transfers, the Complete handler, the
		/// post filter and the two events. Enabling then reads the current selection straight away,
		/// while disabling removes the measure text boxes. Auto-scaling runs only on the first
		/// enable of this instance.
		/// </summary>
		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			set
			{
				if (value == this.IsEnabled)
				{
					return;
				}

				base.IsEnabled = value;

				base.EnableHandler(this.mfgCurveTableHandler, value);

				// On enable, the combo is set from the stored TurningAxis once more, after the
				// transfers have run.
				this.lineFitTolerance.TransferValue(this.mfgCurveTableHandler, this.tableTypeOptionsGroup.MaxCordDeviation, value);
				this.tableType.TransferValue(this.mfgCurveTableHandler, value);
				this.turningAxis.TransferValue(this.tableTypeOptionsGroup.TurningAxisInput, value);
				if (value)
				{
					this.tableTypeOptionsGroup.TurningAxisInput.EnumValue = TurningAxis;
				}

				SetCommandHandlers(value);

				// While pushed, the window consults this tool's IsValid for selections; the pop on
				// disable has to mirror the push.
				if (value)
				{
					((IHasSelectionPostFilters)this.Window).PushSelectionPostFilter(this, true);
				}
				else
				{
					((IHasSelectionPostFilters)this.Window).PopSelectionPostFilter(this, true);
				}

				if (value)
				{
					InteractionWindow.ActiveWindowChanged += InteractionWindow_ActiveWindowChanged;
					this.Window.SelectionChanged += this.window_SelectionChanged;
				}
				else
				{
					InteractionWindow.ActiveWindowChanged -= InteractionWindow_ActiveWindowChanged;
					this.Window.SelectionChanged -= this.window_SelectionChanged;
				}

				if (value)
				{
					ProcessSelection();
				}
				else
				{
					this.RemoveTextRenderer();
				}

				// The flag is never reset, so later enables of the same tool keep the current
				// view.
				if (value && !calledAutoScale)
				{
					Autoscale3DWindowCommand.JournalInvoke(this.Window);
					calledAutoScale = true;
				}

			}
		}

		/// <summary>
		/// Draws only while the handler drags a point table and both polyline points are set. The
		/// end point is start moved one unit along start→end, then scaled about start by 40 pixel
		/// sizes, giving an arrow 40 pixels long at any zoom. For example, a pixelSize of 0.001
		/// gives start + 0.04·u. The chain end is a 4-pixel sphere drawn on top of everything.
		/// </summary>
		public override bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			if ((this.mfgCurveTableHandler.IsDraggingPointTable) && (this.pointTable != null))
			{
				if (this.startPolyline.First.HasValue)
				{
					if (this.startPolyline.Second.HasValue)
					{
						Point3D start = this.startPolyline.First.Value;
						Point3D end = this.startPolyline.Second.Value;

						Direction direction = new Direction(start, end);
						Matrix translator = Matrix.CreateTranslation(direction.UnitVector);

						Point3D endPoint = Matrix.CreateScaleAboutPoint(40 * pixelSize, start) * translator * start;
						render.DrawArrow(start, endPoint, 3 * pixelSize, Color.FromArgb(255, 0, 210, 210));

						if (this.chainEndPoint.HasValue)
						{
							render.DrawSphere(this.chainEndPoint.Value, 4 * pixelSize, Color.FromArgb(255, 190, 50, 50), DepthBuffer.Ignore);
						}
					}
				}
			}

			return base.Render(render, pixelSize, highLight);

		}

		/// <summary>
		/// Rebuilds proxyProperties before returning it, so every read returns a fresh array.
		/// </summary>
		public DynamicPropertyList[] Properties
		{
			get
			{
				this.UpdatePropertyPage();

				return this.proxyProperties;
			}
		}

		public event EventHandler PropertiesChanged;
		public virtual void OnPropertiesChanged(EventArgs e)
		{
			if (this.PropertiesChanged != null)
			{
				this.PropertiesChanged(this, e);
			}
		}

		public bool Ignore
		{
			get { return false; }
		}

		/// <summary>
		/// Returns false, so property changes are left to other handlers.
		/// </summary>
		public bool HandlePropertiesChanged(IList<Pair<PropertyData, object>> delegateList)
		{
			return false;
		}

		/// <summary>
		/// Null never passes. While no origin is held, only coordinate systems pass; once one is
		/// held, only sketch curves pass, so another origin cannot be picked until ClearSelection
		/// runs.
		/// </summary>
		public bool IsValid(IEvaluation target, bool preselection)
		{
			if (target == null)
			{
				return false;
			}

			if (this.Mode == ToolMode.SelectOrigin)
			{
				if (target is ICoordinateSystem)
				{
					return true;
				}
				else
				{
					return false;
				}
			}

			if (target is ISketchCurve)
			{
				return true;
			}

			return false;
		}

		void window_SelectionChanged(object sender, SelectionEventArgs args)
		{
			ProcessSelection();
		}

		/// <summary>
		/// Switching to another window during a point-table drag aborts that table edit.
		/// </summary>
		void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
		{
			if ((e.WindowChanged) && (this.mfgCurveTableHandler.IsDraggingPointTable))
			{
				this.mfgCurveTableHandler.AbortTableEdit(false);
			}
		}

		/// <summary>
		/// Mode is derived, not stored: the getter recomputes it from whether an origin is held and
		/// writes that result into mode on every read. The setter compares against that derived
		/// value. On a change it sets NextSelectionAlt, false for origin and true for curves, and
		/// then stores the value, which the next read recomputes anyway.
		/// </summary>
		private ToolMode Mode
		{
			get
			{
				mode = mfgCurveTableOrigin == null ? ToolMode.SelectOrigin : ToolMode.SelectCurves;
				return mode;
			}

			set
			{
				if (value == Mode)
				{
					return;
				}

				switch (value)
				{
					case ToolMode.SelectOrigin:
						{
							((IHostWindow)this.Window).NextSelectionAlt = false;
						}
						break;

					case ToolMode.SelectCurves:
						{
							((IHostWindow)this.Window).NextSelectionAlt = true;
						}
						break;
				}

				mode = value;
			}
		}

		/// <summary>
		/// Runs after Complete, which is enabled only with a non-empty curve list, so the list is
		/// not null here. Because the origin is still held, Mode reads SelectCurves, so setting
		/// SelectOrigin runs the setter and turns NextSelectionAlt off before the origin is
		/// dropped.
		/// </summary>
		private void ClearSelection()
		{
			this.Mode = ToolMode.SelectOrigin;
			this.mfgCurveTableOrigin = null;
			this.mfgCurveTableCurves.Clear();
			this.mfgCurveTableCurves = null;

		}

		/// <summary>
		/// Both checks run in one call. Once a coordinate system is taken as origin, Mode reads
		/// SelectCurves, so the curve step runs at once on the same selection.
		/// </summary>
		private void ProcessSelection()
		{
			if (Mode == ToolMode.SelectOrigin)
			{
				ICoordinateSystem newValue = this.SelectedOrigin;
				if (newValue != null)
				{
					this.mfgCurveTableOrigin = newValue;
				}
			}

			if (this.Mode == ToolMode.SelectCurves)
			{
				if (this.mfgCurveTableCurves == null)
				{
					this.mfgCurveTableCurves = new List<ISketchCurve>();
				}

				// The list is rebuilt from the whole selection each time rather than added to.
				// Distinct drops a curve that appears twice, and the list keeps the selection's
				// order.
				this.mfgCurveTableCurves = this.CurrentContext.Selection.OfType<ISketchCurve>().Distinct().ToList();

				// The first curve's occurrence transform is used for the whole snapshot, and a
				// curve that is not an occurrence gives Identity. When the list is empty, the
				// previous transform is kept.
				if (this.mfgCurveTableCurves.Any() && this.mfgCurveTableCurves.FirstOrDefault() != null)
				{
					IOccurrence occ = this.mfgCurveTableCurves.FirstOrDefault() as IOccurrence;
					this.occTransform = occ != null ? occ.GetTransformFromMaster() : Matrix.Identity;
				}
			}
		}

		/// <summary>
		/// Null when the single selection is not a coordinate system.
		/// </summary>
		private ICoordinateSystem SelectedOrigin
		{
			get
			{
				return ((IHasRootContext)this.Window).RootContext.SingleSelection as ICoordinateSystem;
			}
		}


		/// <summary>
		/// Passed to the snapshot command as the curves' placement; it is set by ProcessSelection.
		/// </summary>
		private Matrix occTransform = Matrix.Identity;
		private bool calledAutoScale = false;

		internal ITable PointTable
		{
			get { return this.pointTable; }
			set { this.pointTable = value; }
		}

		private ToolMode mode;
		private IMfgCurveTable mfgCurveTable;
		private ITable pointTable;
		/// <summary>
		/// Outputs of the snapshot command that Render reads to draw the start direction and the
		/// chain end.
		/// </summary>
		private Pair<Point3D?, Point3D?> startPolyline;
		private Point3D? chainEndPoint;

		private MfgCurveTableHandler mfgCurveTableHandler;

		private ICoordinateSystem mfgCurveTableOrigin;
		private ICollection<ISketchCurve> mfgCurveTableCurves;
		private ICollection<ISketchCurve> doubleClickedSktCrvs;

		private TableEditTool toolMfgCurveTableEditTool;
		/// <summary>
		/// Passed to both table commands. The pickbox plugin sets it to false on every box
		/// selection.
		/// </summary>
		public bool userSelectedOrder;

		/// <summary>
		/// Appends "LongName: value" followed by a newline, with the value formatted in the given
		/// units. Nothing is written when the derived object is null.
		/// </summary>
		public static void AddToJournalOutput(StringBuilder strBuild, IDerivedValue measurement, IEvalContext context, IUnits units)
		{
			ValueInfo valueInfo = measurement.GetValueInfo(context);
			object value = measurement.DerivedObject(context, false);
			if (value != null)
			{
				strBuild.Append(valueInfo.LongName);
				strBuild.Append(": ");
				strBuild.Append(valueInfo.Format(value, units));
				strBuild.AppendLine();
			}
		}

		private class MfgCurveTablePickboxPlugin : PickboxPlugin
		{
			private readonly MfgCurveTableTool tool;

			public MfgCurveTablePickboxPlugin(MfgCurveTableTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate) :
				base(tool, pickBoxFilter, showDelegate, false)
			{
				this.tool = tool;
			}

			protected override void Select(
				IPickBox pickBox,
				ICollection<SelectionPoint> originalSelection,
				ICollection<SelectionPoint> pickboxSelection)
			{
				// Cleared before the base selection runs, so curves picked by a box count as not
				// ordered by the user.
				this.tool.userSelectedOrder = false;
				base.Select(pickBox, originalSelection, pickboxSelection);
			}
		}

		/// <summary>
		/// Clears the MeasureToolTextBox collection built over the window's root UI object, then
		/// releases the highlight handle if there is one.
		/// </summary>
		private void RemoveTextRenderer()
		{
			UIObjectCollection<MeasureToolTextBox> collection = new UIObjectCollection<MeasureToolTextBox>(this.Window.RootUIObject);
			collection.Clear();

			if (this.highlightHandle != null)
			{
				this.highlightHandle.IsEnabled = false;
				this.highlightHandle = null;
			}
		}

		/// <summary>
		/// Allows single selection and gives no answer (null) for the other selection types.
		/// </summary>
		bool? ICustomSelection.IsSelectionAllowed(CustomSelectionType customSelectionType)
		{
			if (customSelectionType == CustomSelectionType.Single)
			{
				return true;
			}

			return null;
		}

		/// <summary>
		/// The drag hint takes priority; otherwise the hint follows the derived Mode.
		/// </summary>
		string IHasToolHints.Hint
		{
			get
			{
				if ((this.mfgCurveTableHandler.IsDraggingPointTable))
				{
					return HintResources.MfgCurveTablePlacement;
				}

				switch (this.Mode)
				{
					case ToolMode.SelectOrigin:
						return HintResources.MfgCurveTableSelectOrigin;

					case ToolMode.SelectCurves:
						return HintResources.MrfCurveTableSelectCurves;

					default:
						return string.Empty;
				}

			}
		}

        private void UpdatePropertyPage()
		{
			List<DynamicPropertyList> pages = new List<DynamicPropertyList>();

			this.proxyProperties = pages.ToArray();
		}

		#region IToolGuide
		/// <summary>
		/// Registers only the Complete command; IsEnabled calls it with the enable flag.
		/// </summary>
		internal void SetCommandHandlers(bool add)
		{
			UICommandHelper.SetCommandHandlers("ToolGuideMfgCurveTableComplete",
				this.toolGuideMfgCurveTableCompleteCommand_Execute,
				this.toolGuideMfgCurveTableCompleteCommand_Update, add);
		}

		private void toolGuideMfgCurveTableCompleteCommand_Update(object sender, EventArgs e)
		{
			if (!IsActive)
				return;

			UI command = (UI)sender;
			
			// Enabled only in curve mode with at least one curve, which ExecuteCommand and
			// ClearSelection then rely on.
			if ((this.Mode == ToolMode.SelectCurves) && (this.mfgCurveTableCurves != null) && (this.mfgCurveTableCurves.Count >= 1))
			{
				command.Enabled = true;
			}
			else
			{
				command.Enabled = false;
			}
		}

		private void toolGuideMfgCurveTableCompleteCommand_Execute(object sender, UICommandEventArgs e)
		{
			if (!IsActive)
				return;

			this.ExecuteCommand();
			// Clearing after the command returns the tool to origin selection for the next table.
			this.ClearSelection();
		}

		public void InitializeToolGuideDialog(IToolGuideDialog dialog)
		{
			dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideMfgCurveTableComplete"));
		}

		public bool Locked
		{
			get { return false; }
		}

		public event EventHandler Reset;
		public void ResetToolGuide()
		{
			if (this.Reset != null)
			{
				this.Reset(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Uses the window's part as root, or else its drawing sheet, and does nothing when it has
		/// neither.
		/// </summary>
		private void ExecuteCommand()
		{
			IEvaluation root = ((IHostWindow)this.Window).Object as IPart;

			if (root == null)
			{
				root = ((IHostWindow)this.Window).Object as IDrawingSheet;
				if (root == null)
					return;
			}

			switch (this.tableType.CurrentValue)
			{
				case TableType.Interactive:
					// The command hands the new table back through the out argument. When it does,
					// a TableEditTool on that table becomes the window's active tool.
					CreateMfgCurveTableCommand.Execute(true, root,
						this.mfgCurveTableCurves, null, this.mfgCurveTableOrigin,
						this.userSelectedOrder, this.doubleClickedSktCrvs, 
						this.createTableForMfg, this.useDiamAboutAxis,
						this.tableTypeOptionsGroup.TurningAxisInput.EnumValue,
						this.useIJKForArcCenter, this.useAbsIJKForArcCenter, out this.mfgCurveTable);

					if (this.mfgCurveTable != null)
					{
						this.ActiveMfgCurveTableEditTool = new TableEditTool(this.Window, this.mfgCurveTable, true, null);
						SetToolCommand.Execute(this.Window, this.toolMfgCurveTableEditTool);
					}
					break;

				case TableType.SnapShot:
					// The cursor ray is captured first, then passed with the deviation input's
					// value. The outputs pointTable, startPolyline and chainEndPoint feed Render,
					// and the new point table becomes the selection.
					this.CursorRaySnapShot = this.mfgCurveTableHandler.CursorRay;

					CreateMfgCurveSnapShotTableCommand.Execute(this.Window, root,
						this.mfgCurveTableCurves, this.mfgCurveTableOrigin,
						this.userSelectedOrder, this.occTransform, this.doubleClickedSktCrvs,
						this.tableTypeOptionsGroup.MaxCordDeviation.Value, this.CursorRaySnapShot,
						out this.pointTable, out this.startPolyline, out this.chainEndPoint);

					this.CurrentContext.Selection = CollectionHelper.Create<IEvaluation>(this.pointTable);
					break;
			}
		}
		#endregion

		public TableEditTool ActiveMfgCurveTableEditTool
		{
			get { return toolMfgCurveTableEditTool; }
			set { this.toolMfgCurveTableEditTool = value; }
		}

		private LengthType? unitsOverride;

		private LengthType? UnitsOverride
		{
			get
			{
				return this.unitsOverride;
			}

			set
			{
				this.unitsOverride = value;
			}
		}

		/// <summary>
		/// Built on every read from the measure precision settings and the units override.
		/// </summary>
		public IUnits Units
		{
			get
			{
				return MeasureTool.GetOverrideUnits(this.Window, UserSettings.Default.MeasureLengthPrecision, UserSettings.Default.MeasureAngularPrecision, this.UnitsOverride);
			}
		}

		public IUnits UnitsSecondary
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// isSticky does not affect the result.
		/// </summary>
		bool IsSelectingCurves(bool isSticky)
		{
			return (this.Mode == ToolMode.SelectCurves);
		}

		private sealed class MfgCurveTableTypeOptionsGroup : DynamicToolOptionsPanelGroupBuilder
		{
			private readonly INumericInputOption maxCordDeviation;
			private readonly IEnumComboOption<MfgCurveTableTurningAxis> turningAxisInput;

			/// <summary>
			/// The table type choice (the tool's MfgTableTypeInteractive and MfgTableTypeSnapShot
			/// commands), the largest chord deviation of a snapshot table and the turning axis of an
			/// interactive one; the tool shows each input only for its table type.
			/// </summary>
			public MfgCurveTableTypeOptionsGroup(IDynamicToolOptionsPanel panel, MfgCurveTableTool tool)
				: base(panel)
			{
				// Gives each input its slot: the deviation input gets 0 and the axis combo gets 1.
				// The label and the radio buttons do not use it.
				int index = 0;
				SubItems.Add(CreateLabel(() => Resources.MfgCrvTableOptionsTableTypeLabel));
				foreach (ICheckBoxOption radioButton in CreateRadioButtons(new[] { "MfgTableTypeInteractive", "MfgTableTypeSnapShot" }))
					SubItems.Add(radioButton);
				this.maxCordDeviation = CreateTextInput(SubItems, OptionValueType.Distance, () => Resources.MfgCrvTableOptionsDeviationLabel, tool, index++);
				this.turningAxisInput = CreateEnumComboInput<MfgCurveTableTurningAxis>(SubItems, () => Resources.Axis,
					new System.ComponentModel.EnumConverter(typeof(MfgCurveTableTurningAxis)), tool, index++);
			}

			protected override string HeaderText
			{
				get { return Resources.GeneralOptionsGroup; }
			}

			protected override Image HeaderImage
			{
				get { return ImageResources.MfgCurveTable16; }
			}

			public IEnumComboOption<MfgCurveTableTurningAxis> TurningAxisInput
			{
				get { return this.turningAxisInput; }
			}

			public INumericInputOption MaxCordDeviation
			{
				get { return this.maxCordDeviation; }
			}
		}

		private sealed class MfgCurveTableToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder
		{
			private readonly ISpinInputOption lengthPrecisionOverride;

			private readonly ISpinInputOption angularPrecisionOverride;

			private readonly IComboOption<string> unitsOverride;

			private readonly IDynamicToolOptionsPanel panel;

			private static readonly string[] unitSymbols;

			/// <summary>
			/// Length and angular precision (0 to 8 digits) and the units, as the measure tool's
			/// display options give them.
			/// </summary>
			public MfgCurveTableToolOptionsGroup(IDynamicToolOptionsPanel panel, IHasIsActive hasIsActive)
				: base(panel)
			{
				this.panel = panel;
				this.lengthPrecisionOverride = CreateIntegerSpinInput(SubItems, () => Resources.Precision, hasIsActive, 0, 0, 8);
				this.angularPrecisionOverride = CreateIntegerSpinInput(SubItems, () => Resources.AngularPrecision, hasIsActive, 1, 0, 8);
				this.unitsOverride = CreateComboInput(SubItems, () => Resources.Units, unitSymbols, hasIsActive, 2);
			}

			/// <summary>
			/// The order matters: an array index equals the LengthType value that the two lookups
			/// below cast to and from.
			/// </summary>
			static MfgCurveTableToolOptionsGroup()
			{
				unitSymbols = new string[] {
					Resources.UnitsInches,
					Resources.UnitsFeet,
					Resources.UnitsFeetAndInches,
					Resources.UnitsMillimeters,
					Resources.UnitsCentimeters,
					Resources.UnitsMeters
				};
			}

			/// <summary>
			/// Values outside the array fall back to the first symbol. For example, 3 gives the
			/// millimetre text, while -1 or 6 gives the inches text.
			/// </summary>
			public static string GetCurrentUnitOverride(LengthType lengthType)
			{
				int intUnit = (int)lengthType;
				if (intUnit < 0 || intUnit > unitSymbols.Length - 1)
				{
					return unitSymbols[0];
				}

				return unitSymbols[intUnit];
			}

			/// <summary>
			/// Reverse lookup by exact, case-sensitive match. An unknown string gives LengthType 0,
			/// the inches slot.
			/// </summary>
			public static LengthType GetCurrentOverrideIndex(string str)
			{
				int index;
				for (index = 0; index < unitSymbols.Length; index++)
				{
					if (string.Equals(unitSymbols[index], str))
					{
						return (LengthType)index;
					}
				}

				return (LengthType)0;
			}

			public void UpdateInputs()
			{
				this.panel.Refresh();
			}

			protected override string HeaderText
			{
				get { return "Units"; }
			}

			protected override Image HeaderImage
			{
				get { return ImageResources.ToolOptionsHeader16; }
			}

			public ISpinInputOption LengthPrecisionOverride
			{
				get { return this.lengthPrecisionOverride; }
			}

			public ISpinInputOption AngularPrecisionOverride
			{
				get { return this.angularPrecisionOverride; }
			}

			public IComboOption<string> UnitsOverride
			{
				get { return this.unitsOverride; }
			}

			/// <summary>
			/// Switches the three inputs together.
			/// </summary>
			public void EnableToolOptionsPanelControls(bool enable)
			{
				this.lengthPrecisionOverride.Enabled = enable;
				this.angularPrecisionOverride.Enabled = enable;
				this.unitsOverride.Enabled = enable;
			}
		}

		/// <summary>
		/// Never stored on its own; the Mode getter derives it from whether an origin is held.
		/// </summary>
		private enum ToolMode
		{
			SelectOrigin,
			SelectCurves
		}

		internal enum TableType
		{
			Interactive,
			SnapShot
		}
	}
}
