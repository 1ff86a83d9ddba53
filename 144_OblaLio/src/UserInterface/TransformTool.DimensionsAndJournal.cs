#pragma warning disable CS0649, CS0169
#pragma warning restore CS0649, CS0169
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UICommands;

namespace OblaLio.UserInterface {
	partial class TransformTool : MoveableTool, IHasExpandedHudViewModelInfo,
		IHasHudViewModelInfo, IHasSmtToolPersonality,
		ICustomBackgroundRender, IHasToolOptions,
		IHasToolProxy, IUndoableState<TransformTool.UndoState>,
		ICustomCursor, IHasToolHints, IHasRulerDimension,
		ICustomUIDimensionSelectability, ITreeHandler,
		ICustomSortSelectionPostFilter, IHasMinimalInfo, ICurveGroupTool {
		#region Properties
		public override bool DisplayedOnSelection(object selectedObject) {
			if (selectedObject is TranslateHandle || selectedObject is RotateHandle)
				return true;

			return false;
		}

		public override void StartDynamicPlaneHunting(bool explicitSectionSite) {
			// H171868 - Move can start section plane hunting
			if (LegacyBehavior.IsLegacy(1.156))
				explicitSectionSite = false;
			if (explicitSectionSite)
				return;

			if (DynamicPlanePlugin != null)
				DynamicPlanePlugin.StartDynamicPlaneHunting();
		}

		public string Hint {
			get {
				string tmp = string.Empty;
				switch (this.AltSelectMode) {
					// Component mode is forced with Alt
					case TransformSelectMode.Component:
						tmp = HintResources.MoveComponentBasic;
						if (this.Handles.Count > 1)
							tmp = HintResources.MoveComponentSelected;

						break;

					// Anchor mode is activated by mouse
					case TransformSelectMode.Anchor:
						tmp = HintResources.MoveAnchor;
						break;

					// Direction mode is activated by ctrl only
					case TransformSelectMode.Direction:
						tmp = HintResources.MoveDirection;
						break;

					// Draft mode is forced by Alt
					case TransformSelectMode.Draft:
						tmp = HintResources.MoveDraftBasic;
						if (ModifierKeyHelper.IsPressed(Keys.Control))
							tmp = HintResources.MoveDraftCtrl;

						if (this.selectionCache.FirstSelectedObject is IComponent)
							tmp = HintResources.MoveDraftComponent;

						if (this.selectionCache.SelectedPatternMembers.Count > 0)
							tmp = HintResources.MoveDraftPatternMember;

						if (this.selectionCache.SelectedPatternMembers.Count > 0 && ModifierKeyHelper.IsPressed(Keys.Control))
							tmp = HintResources.MoveDraftPatternMemberPlusCtrl;

						break;

					// The selection state defines the mode
					case TransformSelectMode.None:
						if (this.selectionCache.ModifiedSelection.Count == 0) {
							if (SmtToolHelper.AnySheetMetalParts(Window))
								return HintResources.SmtMoveIdle;

							return HintResources.MoveSelectBasic;
						}

						if (this.DifferentTypes()) {
							if (ModifierKeyHelper.IsPressed(Keys.Control)) {
								// The hint could be asking to select a symmetric plane or
								// a handle or an object to move
								//
								// We don't want to preselect when the hint is going to force the user to switch the cursor to a point
								if (((IHasSelection)CurrentContext).Preselection != null && this.IsSuperSketchOrAxisAlreadySelected(((IHasSelection)CurrentContext).Preselection))
									((IHasSelection)CurrentContext).Preselection = null;

								return HintResources.MoveSelectMixedCtrl;
							}

							if (FocusedHandle != null && FocusedHandle is TranslateHandle)
								return HintResources.MoveSelectMixedTranslateHandleSelected;
							if (FocusedHandle != null && FocusedHandle is RotateHandle)
								return HintResources.MoveSelectMixedRotateHandleSelected;

							return HintResources.MoveSelectMixed;
						}
						if (ModifierKeyHelper.IsPressed(Keys.Control)) {
							// Individual mode
							// We don't want to preselect when the hint is going to force the user to switch the cursor to a point
							if (((IHasSelection)CurrentContext).Preselection != null && this.IsSuperSketchOrAxisAlreadySelected(((IHasSelection)CurrentContext).Preselection))
								((IHasSelection)CurrentContext).Preselection = null;

							return HintResources.MoveSelectCtrl;
						}

						// Deal with homogenous selection
						switch (this.Type(this.selectionCache.FirstSelectedObject)) {
							case StatusMessageObjectType.Unknown:
								return HintResources.MoveSelectUnknown;
							case StatusMessageObjectType.Edge:
								return HintResources.MoveSelectEdges;
							case StatusMessageObjectType.Face:
								return HintResources.MoveSelectFaces;
							case StatusMessageObjectType.SketchCurve:
								return HintResources.MoveSelectCurves;
							case StatusMessageObjectType.Point:
								return HintResources.MoveSelectVertices;
							case StatusMessageObjectType.Component:
								if (this.transformCommand.Options != null && this.transformCommand.Options.AnchoredComponent != null)
									return HintResources.MoveSelectExplodeAssembly;
								return HintResources.MoveSelectComponents;
						}

						return HintResources.MoveSelectUnknown;

					// Orient to and Up to are forced
					case TransformSelectMode.OrientTo:
						return HintResources.MoveOrient;

					case TransformSelectMode.Trajectory:
						if (ModifierKeyHelper.IsPressed(Keys.Control))
							return HintResources.MoveTrajectoryCtrl;

						tmp = HintResources.MoveTrajectory;
						break;

					case TransformSelectMode.UpTo:
						if (FocusedHandle != null && FocusedHandle is TranslateHandle)
							return HintResources.MoveUpToTranslateHandle;
						if (FocusedHandle != null && FocusedHandle is RotateHandle)
							return HintResources.MoveUpToRotateHandle;

						return HintResources.MoveUpTo;

					case TransformSelectMode.RadialAxis:
						return HintResources.RadialMove;
				}

				return tmp;
			}
		}
		
		private bool IsSelectionMixed() {
			foreach (Evaluation eval in this.selectionCache.ModifiedSelection) {
				if (eval is ILine)
					continue;

				if (eval is IEdgePoint)
					continue;
			}

			return true;
		}


		private bool DifferentTypes() {
			StatusMessageObjectType type = this.Type(this.selectionCache.ModifiedSelection.GetFirstMember());
			foreach (IEvaluation eval in this.selectionCache.ModifiedSelection) {
				if (this.Type(eval) != type)
					return true;
			}

			return false;
		}

		private StatusMessageObjectType Type(IEvaluation eval) {
			if (eval == null)
				return StatusMessageObjectType.Unknown;

			if (eval is INominalEdge)
				return StatusMessageObjectType.Edge;
			if (eval is INominalFace)
				return StatusMessageObjectType.Face;
			if (eval is ISketchCurve)
				return StatusMessageObjectType.SketchCurve;
			if (eval is IEdgePoint || eval is ICurvePoint)
				return StatusMessageObjectType.Point;
			if (eval is IComponent)
				return StatusMessageObjectType.Component;

			return StatusMessageObjectType.Unknown;
		}

		public override bool MultiTouchHoldToActivate {
			get {
				return SelectedHandle == null && this.FocusedHandle == null;
			}
		}

		public override bool SkipMouseFastMove => true;

		public UIDimension.SelectableModes GetSelectableModes(UIDimension.SelectableModes selectableMode) {
			return selectableMode;
		}

		public bool AllowOffPlaneDimension => this.mode == TransformToolMode.SectionPlane;

		protected override void Window_KeyPress(object sender, KeyPressEventArgs e) {
			base.Window_KeyPress(sender, e);

			if (e.Handled)
				return;

			// See if the space bar was pressed
			if (e.KeyChar == (char)Keys.Space)
				this.SetupXYZDimension();
		}

		public virtual bool TryGetComparer(out IComparer<SelectionHit> comparer) {
			if (AltSelectMode == TransformSelectMode.UpTo) {
				comparer = ToolSelectionMidpointsInFrontComparer.Instance;
				return true;
			}

			comparer = null;
			return false;
		}
		#endregion

		#region IHasMinimalInfo Implementation
		System.Drawing.Image IHasMinimalInfo.MinimalToolImage => ImageResources.x_Move32;

		IList<UICommand> IHasMinimalInfo.MinimalToolGuideCommands {
			get {
				if (this.minimalToolGuideCommands == null)
					this.minimalToolGuideCommands = new List<UICommand>()
					{
						UICommandManager.Instance.GetUICommand("ToolGuideTransformSelect"),
						UICommandManager.Instance.GetUICommand("ToolGuideSelectComponent"),
						UICommandManager.Instance.GetUICommand("ToolGuideDirection"),
						UICommandManager.Instance.GetUICommand("ToolGuideRadialMove"),
						UICommandManager.Instance.GetUICommand("ToolGuideAlongTrajectory"),
						UICommandManager.Instance.GetUICommand("ToolGuideAnchor"),
						UICommandManager.Instance.GetUICommand("ToolGuideOrientTo"),
						UICommandManager.Instance.GetUICommand("ToolGuideMoveDraft")
					};

				return this.minimalToolGuideCommands;
			}
		}

		IList<UICommand> IHasMinimalInfo.MinimalToolAuxHudCommands {
			get {
				return new List<UICommand>()
				{
					UICommandManager.Instance.GetUICommand("MoveToolMoveSketchPlane"),
					UICommandManager.Instance.GetUICommand("MoveToolMoveSymmetric"),
					UICommandManager.Instance.GetUICommand("CreateRulerDimension"),
					UICommandManager.Instance.GetUICommand("MoveToolShowXYZDimension"),
					UICommandManager.Instance.GetUICommand("ToolGuideUpToMinitoolbar")
				};
			}
		}
		#endregion

		#region ICurveGroupTool Members
		public bool SplitCureGroup { get; private set; }
		#endregion

		#region State Implementation
		public class UndoState : IUIState {
			public AnchorPoint AnchorPoint {
				get { return this.anchorPoint; }
				set { this.anchorPoint = value; }
			}

			private AnchorPoint anchorPoint;
			public IFrame handleFrame;
			public bool flipX;
			public bool flipY;

			string IUIState.Name {
				get { return "Transform"; }
			}
		}
		#endregion

		#region XYZ Dimension

		#region XValueInfo Class
		internal class XValueInfo : LengthValueInfo {
			public override string ShortName {
				get {
					return Resources.XCoordinate;
				}
			}
		}
		#endregion

		#region YValueInfo Class
		internal class YValueInfo : LengthValueInfo {
			public override string ShortName {
				get {
					return Resources.YCoordinate;
				}
			}
		}
		#endregion

		#region ZValueInfo Class
		internal class ZValueInfo : LengthValueInfo {
			public override string ShortName {
				get {
					return Resources.ZCoordinate;
				}
			}
		}
		#endregion

		#region XYZDimension Class
		internal class XYZDimension : MultiFieldUIDimension {
			// The fields start at the handle frame origin's coordinates along the frame's axes, so
			// accepting them unchanged moves nothing.
			public XYZDimension(UIObject parent, TransformTool tool)
				: base(parent, new ShortestDistanceUIDimensionGeometry(tool.HandleFrame.Origin)) {
				this.tool = tool;
				this.handleFrame = tool.HandleFrame;
				Vector fromWorldOrigin = this.handleFrame.Origin - Point3D.Origin;
				this.x = Vector.Dot(fromWorldOrigin, this.handleFrame.DirX);
				this.y = Vector.Dot(fromWorldOrigin, this.handleFrame.DirY);
				this.z = Vector.Dot(fromWorldOrigin, this.handleFrame.DirZ);
				this.SetValue += this.DimensionValueSet;
			}

			private void DimensionValueSet(object sender, DimensionChangedEventArgs e) {
				if (e.FieldIndex == 0)
					this.x = e.NewValue;
				else if (e.FieldIndex == 1)
					this.y = e.NewValue;
				else if (e.FieldIndex == 2)
					this.z = e.NewValue;

				if (e.Result == SnapEditFormResult.Success) {
					Matrix transformMatrix = Matrix.CreateTranslation(Point3D.Origin
						+ this.x * this.handleFrame.DirX
						+ this.y * this.handleFrame.DirY
						+ this.z * this.handleFrame.DirZ
						- this.handleFrame.Origin);

					this.tool.TransformObjects(transformMatrix, this.x, this.y, this.z);
				}
			}

			public override IList<ValueInfo> ValueInfos => ListHelper.Create<ValueInfo>(new XValueInfo(), new YValueInfo(), new ZValueInfo());
			public override IList<object> Values => new object[] { this.x, this.y, this.z };

			private readonly TransformTool tool;
			private readonly IFrame handleFrame;
			private double x;
			private double y;
			private double z;
		}
		#endregion

		#endregion

		#region JournalPlaceHandlesAction Class

		private class JournalPlaceHandlesAction : JournalExecutableAction {
			public delegate void PlaceHandlesAction(JournaledOrientation orientation);
			private PlaceHandlesAction handler;
			private const string commandName = "TransformToolHandles";
			private JournaledOrientation lastOrientation;

			// The action the tools journal their handle placement with unless they are given another.
			public static readonly JournalPlaceHandlesAction Standard = new JournalPlaceHandlesAction();

			public JournalPlaceHandlesAction()
				: base(commandName, false) {
				JournalManager.Instance.JournalActionManager.Add(this);

				this.Execute += this.CallHandler;
			}

			public void WriteAndExecute(JournaledOrientation orientation, PlaceHandlesAction handler) {
				this.handler = handler;
				this.lastOrientation = orientation;
				base.OnExecute(orientation.ToStrings());
			}

			public void RegisterWithJournalManager(bool enable) {
				if (enable)
					JournalManager.Instance.JournalActionManager.Add(this);
				else {
					JournalManager.Instance.JournalActionManager.Remove(this);
					this.handler = null;
				}
			}

			void CallHandler(object sender, JournalActionEventArgs e) {
				if (this.handler != null)
					this.handler(new JournaledOrientation(e.Parameters));
			}

			private bool IsDebug {
				get { 
#if DEBUG
					return true;
#else
					return false;
#endif
				}
			}

			public override void DoJournalOut(string name, string winName, params object[] parameters) {
				base.DoJournalOut(name, winName, parameters);
				
				if (this.IsDebug)
					try {
					} catch (Exception) { }
			}

			public override bool DoJournalIn(params object[] parameters) {
				if (LegacyBehavior.IsLegacy(1.289)) {
					base.DoJournalIn(parameters);
					return true;
				}

				return true;
			}

			private static bool UpdateJournalLine(string oldValue, string newValue) {
				string oldLine = OblaLio.UserInterface.Session.JournalReader.CurrentLine;
				int index = oldLine.IndexOf(commandName);
				if (index < 0) {
					System.Windows.Forms.Clipboard.SetText(newValue);
					return false;
				}

				if (JournalHelper.IsJournalRunningRegressionTests)
					return false;

				string newLine = oldLine.Substring(0, index + commandName.Length) + "," + newValue;
				string message = string.Format("Move Tool handle frame is different!\r\nUpdate the journal line with new values?\r\n\r\nThat is from:\r\n{0}\r\n\r\nto:\r\n{1}", oldValue, newValue);
				if (UIMessageBox.Show(null, message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
					System.Windows.Forms.DialogResult.Yes)
					OblaLio.UserInterface.Session.JournalReader.AddOneUpdateInformation(OblaLio.UserInterface.Session.JournalReader.LineNumber, 1,
						JournalUpdater.UpdatingType.Replace, OblaLio.UserInterface.Session.JournalReader.CurrentLine, newLine);
				return true;
			}

			[System.Diagnostics.Conditional("DEBUG")]
			private void ValidatePosition(object[] parameters) {
				if(this.lastOrientation == null)
					return;

				JournaledOrientation orient = new JournaledOrientation(Array.ConvertAll<object, string>(parameters, (obj) => (obj as string) ));
				if (!GeometryComparisonHelper.EquivalentForms(orient.frame, this.lastOrientation.frame)) {
					var current = orient.ToStrings();
					var orientationText = JournalHelper.ParamsToString(current, false);
					current = this.lastOrientation.ToStrings();
					var lastOrientationText = JournalHelper.ParamsToString(current, false);
					return;
				}

				Accuracy.EqualLengths(orient.radius, this.lastOrientation.radius);
			}
		}
		#endregion

		#region JournaledOrientation Class

		private class JournaledOrientation {
			public readonly IFrame frame;
			public readonly bool flipX;
			public readonly bool flipY;
			public readonly double radius;

			public JournaledOrientation(IFrame frame, bool flipX, bool flipY, double radius) {
				this.frame = frame;
				this.flipX = flipX;
				this.flipY = flipY;
				this.radius = radius;
			}

			// Reads back what ToStrings writes: the origin, the X, Y and Z directions and the radius
			// (the trailing flag is not read). The directions are written already flipped, so the
			// frame is taken as it is and the flips read back as false.
			public JournaledOrientation(string[] parameters)
				: this(new OblaLio.Geometry.Frame(
						new Point3D(Read(parameters, 0), Read(parameters, 1), Read(parameters, 2)),
						new Vector(Read(parameters, 3), Read(parameters, 4), Read(parameters, 5)).Direction,
						new Vector(Read(parameters, 6), Read(parameters, 7), Read(parameters, 8)).Direction),
					false, false, Read(parameters, 12)) {
			}

			private static double Read(string[] parameters, int index) {
				return double.Parse(parameters[index], CultureInfo.InvariantCulture);
			}

			private string[] Format(params object[] parameters) {
				string[] ret = new string[parameters.Length];
				for (int i = 0; i < parameters.Length; i++) {
					if (parameters[i].GetType() == typeof(double))
						ret[i] = string.Format(CultureInfo.InvariantCulture, "{0:R}", (double)parameters[i]);
					else
						ret[i] = parameters[i].ToString();
				}
				return ret;
			}

			public string[] ToStrings() {
				Direction dirX = this.frame.DirX;
				Direction dirY = this.frame.DirY;
				Direction dirZ = this.frame.DirZ;
				if (this.flipX)
					dirX = -dirX;
				if (this.flipY)
					dirY = -dirY;
				return Format(
					this.frame.Origin.X, this.frame.Origin.Y, this.frame.Origin.Z,
					dirX.X, dirX.Y, dirX.Z,
					dirY.X, dirY.Y, dirY.Z,
					dirZ.X, dirZ.Y, dirZ.Z,
					this.radius,
					Convert.ToInt16(false));
			}
		}
		#endregion

		#region TransformToolContextFactory Class

		private class TransformToolContextFactory : IContextFactory {
			private readonly TransformTool tool;

			public TransformToolContextFactory(TransformTool tool) {
				this.tool = tool;
			}

			private IInteractionContext GetPreferredContext(IInteractionWindow window) {
				// Do this dynamically. If the tool starts with section plane transform enabled, this will be sketch.
				if (this.tool.mode == TransformToolMode.SectionPlane)
					return NativeContextHelper.GetNativeSketchingContext((IInteractionContext)window.RootContext);

				// We used to have ObjectModel InputWindows, nowadays the native window is the only implementation
				// and we don't have to worry about the ancient behavior.
				return this.tool.selectionCache.SelectionContext;
			}

			public IInteractionContext GetCurrentContext(IInteractionWindow window) {
				return this.GetPreferredContext(window) ?? this.tool.GetBaseCurrentContextFactory().GetCurrentContext(window);
			}

			public bool TryConvertToPreferredContext(IInteractionWindow window, IEvaluation windowObj, out IEvaluation contextObj, out IInteractionContext context) {
				IInteractionContext preferredContext = this.GetPreferredContext(window);
				if (preferredContext != null) {
					contextObj = ((IHasSelection)preferredContext).ConvertToContext<IEvaluation>(windowObj);
					context = preferredContext;
					return contextObj != null;
				}

				if (this.tool.mode == TransformToolMode.SectionPlane)
					return NativeSketchingContextFactory.Instance.TryConvertToPreferredContext(window, windowObj, out contextObj, out context);

				IInteractionWindow myWindow = this.tool.Window;
				if (myWindow == null)
					return TryGetHelper.Failed(out contextObj, out context);

				return this.tool.SelectionCache.TryConvertToPreferredContext(myWindow, windowObj, out contextObj, out context);
			}
		}
		#endregion

		#region IHasExpandedHudViewModelInfo Members
		public bool AutoExpandHudViewModelVisible => IsHudViewModelVisible(false);
		public bool StickyHudViewModelVisible => IsHudViewModelVisible(true);

		private bool IsHudViewModelVisible(bool isSticky) {
			if (LegacyBehavior.IsLegacy(1.144) && Mode == TransformToolMode.Normal && Handles.Count > 0)
				return false;

			if (((IHasSelection)CurrentContext).Preselection is INote)
				return false;

			if (isSticky)
				return true;

			return SelectedHandle == null && this.FocusedHandle == null;
		}
		#endregion
	}
}
