/*
 * Drives an interactive sheet-metal tool that places bend, joggle, bead or cross-break lines on
 * planar faces, previews them and, on completion, builds one modeler command from them. In
 * PlaceLines mode the base splitter asks CreatePreviewCurves for curves, and ApplySplit turns the
 * result into SmtBaseBendUIObject entries in bendObjects. For joggles the mode then moves to
 * SelectJoggleSide and SelectAnchor: UpdateOtherJoggleCurves computes the offset curves and
 * UpdateAnchorBodies builds temporary imprinted face bodies that are used to highlight the picked
 * regions. Options-panel edits are pushed into the bend objects, and static fields carry the panel
 * values from one activation to the next. The Complete command gathers BendLines, GetCommand
 * builds the command, and the staged execution resets the handler and records an undo step from
 * the snapshots made by GetState.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SessionCore;
using OblaLio.Sketch;
using OblaLio.SheetMetal;
using OblaLio.UICommands;
using CurveList = System.Collections.Generic.ICollection<OblaLio.Geometry.SurfaceIntersectionCurve>;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Besides the split-tool behavior, it supplies custom selection rules (AllowPickbox,
	/// ControlSelection, NextSelectionBucket) and undo snapshots of its bends, selections and mode.
	/// </summary>
	internal class SmtBendUpHandler : SmtBaseSplitHandler, ICustomSelectionBucket, IUndoableState<SmtBendUpHandler.HandlerUndoState>
	{
		/// <summary>
		/// Snapshot filled by GetState and applied by RestoreState; it holds its own copies of the
		/// bend objects rather than the live ones.
		/// </summary>
		public class HandlerUndoState : IUIState
		{
			ICollection<SmtBaseBendUIObject> bendObjects;
			internal ICollection<SmtBaseBendUIObject> BendObjects
			{
				get
				{
					return bendObjects;
				}
				set
				{
					// Each assigned object is cloned, so later edits to the handler's live bends
					// never alter a stored snapshot; a null value throws on value.Count.
					bendObjects = new List<SmtBaseBendUIObject>(value.Count);
					foreach (SmtBaseBendUIObject bendObject in value)
					{
						bendObjects.Add(bendObject.Clone());
					}
				}
			}

			internal SelectionPoint AnchorSelection { get; set; }
			internal SelectionPoint JoggleSideSelection { get; set; }
			internal ToolMode Mode { get; set; }

			public string Name
			{
				get
				{
					return "SmtBendUpHandler";
				}
			}
		}

		/// <summary>
		/// Selects which command GetCommand builds, which panel inputs are visible and which radius
		/// input is used.
		/// </summary>
		public enum CreateObjectType
		{
			Bend,
			Joggle,
			Bead,
			CrossBreak
		}
		/// <summary>
		/// Interaction stage. Placing lines can lead, for joggles, to SelectJoggleSide and then
		/// SelectAnchor; SelectCurves hands clicks to the window's selection so wrap curves can be
		/// picked.
		/// </summary>
		public enum ToolMode
		{
			PlaceLines,
			SelectJoggleSide,
			SelectCurves,
			SelectAnchor,
		}
		/// <summary>
		/// These statics outlive a single activation and are shared by every handler instance; the
		/// static constructor seeds them, InitializeToolOptions loads them on enable and writes
		/// them back on disable.
		/// </summary>
		private static double persistentBendAngle;
		private static double persistentBendRadius;
		private static double persistentBeadRadius;
		private static double persistentBeadRoundRadius;

		/// <summary>
		/// Temporary bodies, one per nominal face, each a copy of that face with the bend curves
		/// imprinted; GetFaceFromSelectionPoint finds highlight regions here. This class owns them
		/// and ClearAnchorBodies disposes them.
		/// </summary>
		private readonly Dictionary<INominalFace, BodyDisplayTmp> nomFacesToBodyDisplays = new Dictionary<INominalFace, BodyDisplayTmp>();
		/// <summary>
		/// Offset curves on the far side of a joggle, rebuilt from the joggle-side pick by
		/// UpdateOtherJoggleCurves and both rendered and imprinted into the anchor bodies.
		/// </summary>
		private readonly ICollection<ITrimmedCurve> otherJoggleCurves = new List<ITrimmedCurve>();
		/// <summary>
		/// Set by the anchor click so the freshly picked face is drawn as selected without a
		/// preselection highlight; cleared in Render once the cursor is over a different face.
		/// </summary>
		private bool suppressPreselectionHighlight;

		private const double DefaultBendAngle = Math.PI / 2; //90 degrees
		private const double DefaultBendRadius = 1e-3;

		/// <summary>
		/// Raised while code itself changes the vee die combo, so such changes are not recorded as
		/// a user choice in veeDieWidthChanged.
		/// </summary>
		private readonly Flag ignoreVeeDieWidthChanged = new Flag();
		private SmtBendUpOptionsGroup optionsGroup;
		/// <summary>
		/// True once the user picked a vee die width; from then on the default tooling width is no
		/// longer applied to the combo.
		/// </summary>
		private bool veeDieWidthChanged;

		/// <summary>
		/// Consulted by UpdateBendObjects when a single bend has custom values: false keeps those
		/// values, true lets panel values overwrite them. UpdateOptionsPanelBendTable sets it true;
		/// custom values from a handler set it false.
		/// </summary>
		private bool updateBendObjects;

		/// <summary>
		/// Records the splitter type whenever the handler is disabled.
		/// </summary>
		private static SplitterType? stickySplitterType;
		private readonly List<SmtBaseBendUIObject> bendObjects = new List<SmtBaseBendUIObject>();
		/// <summary>
		/// Per-face curves from the last CreatePreviewCurves call, already mapped from master to
		/// occurrence space; the non-joggle ApplySplit and RenderSplitCurves read it.
		/// </summary>
		private readonly Dictionary<INominalFace, ICollection<ITrimmedCurve>> nomFaceOccToCurves = new Dictionary<INominalFace, ICollection<ITrimmedCurve>>();
		private SelectionPoint anchorSelection;
		private CreateObjectType createObjectType;
		private SelectionPoint joggleSideSelection;
		private ToolMode mode;
		private SelectionPoint preselectionPoint;

		/// <summary>
		/// Rebuilds every anchor body. It first collects, per face, the curves that split it: an
		/// edge-based bend whose face is adjacent to the edge adds the edge curve to every face of
		/// that edge, and any other bend adds its axis to its own face. Joggle offset curves are
		/// then added. Finally each face's master modeler face is copied into a standalone body,
		/// moved to occurrence space and imprinted with those curves.
		/// </summary>
		private void UpdateAnchorBodies()
		{
			using (new SetPartition(Partition.Model))
			{
				// Old bodies are disposed first; without this they would leak, and Dictionary.Add
				// below would throw on a face that is already a key.
				ClearAnchorBodies();

				MultiValueDictionary<INominalFace, ITrimmedCurve> updatedNomFaceOccCurves = new MultiValueDictionary<INominalFace, ITrimmedCurve>();
				// Determine which curves need updating
				foreach (SmtBaseBendUIObject obj in bendObjects)
				{
					// The edge curve is created with the identity matrix, so it is used in the
					// same space as the modeler edge.
					if (obj.SplitSegment is INominalEdge)
					{
						INominalEdge edge = obj.SplitSegment as INominalEdge;
						IEdge modelerEdge = edge.ModelerEdge;
						if (edge.Faces.Contains(obj.Face))
						{
							ITrimmedCurve curve = TrimmedCurve.Create(modelerEdge, Matrix.Identity);
							foreach (INominalFace face in edge.Faces)
							{
								updatedNomFaceOccCurves.Add(face, curve);
							}
						}
					}
					else
						updatedNomFaceOccCurves.Add(obj.Face, obj.BendAxis);
				}

				// If this is a joggle, we also need to update the curves on the other side
				if (createObjectType == CreateObjectType.Joggle)
				{
					// A single face receives all the offset curves.
					if (updatedNomFaceOccCurves.Keys.Count == 1)
					{
						// In these cases there is only one face so we just add all the curves
						INominalFace nomFace = updatedNomFaceOccCurves.Keys.GetFirstMember();
						foreach (ITrimmedCurve curve in otherJoggleCurves)
						{
							updatedNomFaceOccCurves.Add(nomFace, curve);
						}
					}
					else
					{
						foreach (INominalFace nomFace in updatedNomFaceOccCurves.Keys)
						{
							// If the joggle was projected onto more than one face, for example projecting a joggle
							// line of one planar face onto the other planar face. In this case, we only want to
							// use the curves that lie on the face we are anchoring too.
							foreach (ITrimmedCurve curve in otherJoggleCurves)
							{
								if (nomFace.ModelerFace.ContainsCurve(curve, true))
								{
									updatedNomFaceOccCurves.Add(nomFace, curve);
								}
							}
						}
					}
				}

				// Update all the bodies based on the updated curves
				foreach (KeyValuePair<INominalFace, ICollection<ITrimmedCurve>> pair in updatedNomFaceOccCurves)
				{
					INominalFace nomFace = pair.Key;
					// The copy is taken from the master face, and this matrix then moves it into
					// the occurrence that was picked.
					Matrix transform = TransformOcc.GetTransformFromMaster(nomFace);
					INominalFace master = nomFace.GetMaster<INominalFace>();
					ISolidBody modelerBody = ((ISolidBodyInternal)((IBodyForm)nomFace.Parent.Form).Body)
												   .CopyFaces(CollectionHelper.Collection<IFace>(master.ModelerFace), null);
					// The body is transformed before imprinting, so the curves imprinted next are
					// expected in occurrence space.
					modelerBody.Transform(transform);
					modelerBody.ImprintCurves(pair.Value);

					BodyDisplayTmp bodyDisplay = new BodyDisplayTmp(modelerBody);
					nomFacesToBodyDisplays.Add(nomFace, bodyDisplay);
				}
			}
		}

		/// <summary>
		/// Disposes both the modeler body and its display for each entry, then empties the map so
		/// UpdateAnchorBodies can add fresh keys.
		/// </summary>
		private void ClearAnchorBodies()
		{
			foreach (BodyDisplayTmp bodyDisplayTmp in nomFacesToBodyDisplays.Values)
			{
				bodyDisplayTmp.SolidBody.Dispose();
				bodyDisplayTmp.Dispose();
			}
			nomFacesToBodyDisplays.Clear();
		}

		/// <summary>
		/// Draws the tool overlays before the base rendering. For a joggle with a joggle side
		/// chosen it draws the offset curves; in SelectAnchor mode it highlights the hovered and
		/// chosen regions; in two-point placement it draws a marker at the first point and a grey
		/// rubber-band line to the cursor's hit on the same face.
		/// </summary>
		public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
		{
			// render joggle curves
			if (createObjectType == CreateObjectType.Joggle && otherJoggleCurves.Count > 0)
			{
				if (!joggleSideSelection.IsEmpty)
				{
					INominalFace nomFace;
					Point3D point;
					if (TryGetFaceAndPointFromSelection(joggleSideSelection, out nomFace, out point))
						RenderSplitCurves(graphics, pixelSize, highLight, nomFace, otherJoggleCurves);
				}
			}
			// render anchor body faces
			BodyDisplayTmp faceBodyDisplay;
			Color faceColor;
			IFace jsFace = GetFaceFromSelectionPoint(preselectionPoint, out faceBodyDisplay,
													 out faceColor);
			BodyDisplayTmp targetBodyDisplay;
			Color targetColor;
			IFace anchorFace = GetFaceFromSelectionPoint(anchorSelection, out targetBodyDisplay,
														 out targetColor);
			if (mode == ToolMode.SelectAnchor)
			{
				// Hovering the already chosen region draws it once as selected, with the highlight
				// only if the click did not suppress it.
				if (jsFace != null && jsFace == anchorFace)
					RenderAnchorFace(graphics, jsFace, faceBodyDisplay, faceColor,
									 !suppressPreselectionHighlight, true);
				else
				{
					// The cursor is over another region or none, so later hovers over the anchor
					// are highlighted again.
					suppressPreselectionHighlight = false;
					if (jsFace != null)
						RenderAnchorFace(graphics, jsFace, faceBodyDisplay, faceColor, true,
										 false);
					if (anchorFace != null)
						RenderAnchorFace(graphics, anchorFace, targetBodyDisplay,
										 targetColor, false, true);
				}
			}

			// A state above zero means the first point of a placement is stored in Splitters[0].
			if (mode == ToolMode.PlaceLines && CurrentState > 0)
			{
				SmtFaceSplitter splitter = Splitters[0];
				Point3D? point = splitter.Point;
				if (point != null)
				{
					graphics.DrawSphere(point.Value, pixelSize * 5, Color.Khaki,
										DepthBuffer.ReadOnly, false, false, false);
					Point3D? previewPosition = null;
					INominalFace targetNomFace = splitter.TargetFace;
					INominalFace master = targetNomFace.GetMaster<INominalFace>();
					Matrix transform = TransformOcc.GetTransformFromMaster(targetNomFace);
					// The cursor line is moved into master space with the inverse so it can be
					// hit-tested against the master body; the hit point is mapped back with
					// transform.
					Matrix inv = transform.Inverse;
					IBodyWithFacesInternal solidBody = (IBodyWithFacesInternal)((IBodyForm)master.Parent.Form).Body;
					foreach (ISelectedGeometry hit in solidBody
						.SelectGeometry(graphics.CursorLine.CreateTransformedCopy(inv), null,
										graphics.CursorRay.HitRadius, false))
					{
						// Only a hit on the splitter's own target face gives a preview end, so the
						// rubber band never jumps to another face.
						if (hit.Target is IFace && hit.Target == master.ModelerFace)
						{
							previewPosition = transform * hit.Point;
							break;
						}
					}

					if (previewPosition != null)
					{
						graphics.DrawLine(new[] { point.Value, previewPosition.Value }, 1f, Color.Gray,
										  false);
					}
				}
			}
			return base.Render(graphics, pixelSize, highLight);
		}

		/// <summary>
		/// Maps a selection to the region of the imprinted temporary body that contains the picked
		/// point. It returns null at the first failed step: empty selection, a target that is not a
		/// live face, no refined point, no body built for that face, or no region containing the
		/// point. Color falls back to the sheet-metal base color; on an unfolded part it is the
		/// face color override or else the part's appearance color.
		/// </summary>
		private IFace GetFaceFromSelectionPoint(SelectionPoint selectionPoint,
												out BodyDisplayTmp bodyDisplay,
												out Color color)
		{
			bodyDisplay = null;
			color = UserSettings.Default.SheetMetalSettings.BaseColor;

			// try to get nominal target
			if (selectionPoint.IsEmpty)
				return null;
			INominalFace targetNomFace = selectionPoint.Target as INominalFace;
			if (targetNomFace == null || !NominalHelper.IsAlive(targetNomFace))
				return null;

			// try gets point on target nominal
			Point3D? targetPoint = selectionPoint.RefinedPoint;
			if (targetPoint == null)
				return null;
			Point3D point = targetPoint.Value;

			// try to get body display for nom face
			if (!nomFacesToBodyDisplays.TryGetValue(targetNomFace, out bodyDisplay))
				return null;

			// compute color
			if (IsUnFoldedSheetMetalPart)
			{
				IFaceColor faceColor;
				if (FaceColor.TryGetFaceColor(targetNomFace, out faceColor))
					color = faceColor.Color;
				else
					color = AppearanceHelper.GetColor(targetNomFace.Parent);
			}

			// try to get isolated face
			IFace modelerFace = null;
			// The first face in enumeration order that contains the point is used.
			foreach (IFace face in bodyDisplay.SolidBody.Faces)
			{
				if (face.ContainsPoint(point))
				{
					modelerFace = face;
					break;
				}
			}

			return modelerFace;
		}

		/// <summary>
		/// Nothing is drawn when the graphics context has no scene.
		/// </summary>
		private void RenderAnchorFace(IGraphics graphics, IFace face, BodyDisplayTmp bodyDisplay,
									  Color color, bool highlight, bool select)
		{
			GraphicsScene scene = GraphicsScene.GetScene(graphics);
			if (scene == null)
				return;
			scene.HighLightFace(face, bodyDisplay, color, highlight, select);
		}

		/// <summary>
		/// On enable it creates the panel and loads the persistent and default values, preferring
		/// the default tooling radius for bends. On disable it saves the panel values back into the
		/// statics and the joggle-height default, unhooks the events and disposes the panel. Values
		/// are read before the dispose at the end.
		/// </summary>
		public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
		{
			if (enable)
			{
				optionsGroup = new SmtBendUpOptionsGroup(optionsPanel, this);
				optionsGroup.BendAngleInput.SetValue(persistentBendAngle);
				optionsGroup.BendRadiusInput.SetInitialValue(
					SheetMetalManager.DefaultBendTooling != null
						? SheetMetalManager.DefaultBendTooling.ToolRadius
						: GetDefaultBendRadius());
				optionsGroup.JoggleHeightInput.SetValue(
					SheetMetalManager.DefaultJoggleHeight);
				optionsGroup.BeadRadiusInput.SetValue(persistentBeadRadius);
				// Keeps the bead radius input at or above five times the modeler length accuracy.
				optionsGroup.BeadRadiusInput.MinimumValue = 5 * Accuracy.LengthAccuracy;
				optionsGroup.BeadRoundRadiusInput.SetValue(persistentBeadRoundRadius);
				optionsPanel.Loaded += optionsPanel_Loaded;
			}
			else
			{
				persistentBendAngle = optionsGroup.BendAngleInput.Value;
				persistentBendRadius = optionsGroup.BendRadiusInput.GetNominalValue();
				SheetMetalManager.DefaultJoggleHeight = optionsGroup.JoggleHeightInput.Value;
				persistentBeadRadius = optionsGroup.BeadRadiusInput.Value;
				persistentBeadRoundRadius = optionsGroup.BeadRoundRadiusInput.Value;
				optionsPanel.Loaded -= optionsPanel_Loaded;
			}

			if (enable)
				optionsGroup.ValueChanged += optionsGroup_ValueChanged;
			else
				optionsGroup.ValueChanged -= optionsGroup_ValueChanged;

			if (!enable)
				optionsGroup.Dispose();
		}

		/// <summary>
		/// Visibility and enabling depend on the current object type, so they are applied once the
		/// panel exists, followed by a redraw.
		/// </summary>
		private void optionsPanel_Loaded(object sender, EventArgs e)
		{
			EnableOptionsPanelControls();
			this.Window.UpdateScenes(UpdateSceneType.Active, false, false);
		}

		/// <summary>
		/// Disables the bend-value inputs only in Bend mode when there is more than one bend and at
		/// least one has a custom override, since one panel value cannot show differing bends.
		/// Example: two bends with one overridden gives false; a single overridden bend gives true.
		/// </summary>
		private void EnableBendOptions()
		{
			bool enabled = createObjectType != CreateObjectType.Bend || bendObjects.Count <= 1 || !bendObjects.Any(b => b.HasCustomValueOverride);

			optionsGroup.BendAngleInput.Enabled = enabled;
			optionsGroup.BendRadiusInput.Enabled = enabled;
			optionsGroup.BendAllowanceInput.Enabled = enabled;
			optionsGroup.BendDeductionInput.Enabled = enabled;
			optionsGroup.VeeDieWidthInput.Enabled = enabled;
		}

		/// <summary>
		/// Shows only the inputs that the current object type uses; the radius input is nominal for
		/// bends and effective for every other type.
		/// </summary>
		private void EnableOptionsPanelControls()
		{
			if (HasCustomBendHandlers)
				EnableBendOptions();

			optionsGroup.BendAngleInput.Visible = createObjectType == CreateObjectType.Bend ||
												  createObjectType == CreateObjectType.Joggle;
			optionsGroup.BendRadiusInput.Mode = createObjectType == CreateObjectType.Bend
													? BendRadiusCompositeInput.InputMode
														  .Nominal
													: BendRadiusCompositeInput.InputMode
														  .Effective;
			optionsGroup.BendRadiusInput.Visible = createObjectType == CreateObjectType.Bend ||
												   createObjectType == CreateObjectType.Joggle;
			optionsGroup.JoggleHeightInput.Visible = createObjectType == CreateObjectType.Joggle;
			optionsGroup.BeadRadiusInput.Visible = createObjectType == CreateObjectType.Bead;
			optionsGroup.BeadRoundRadiusInput.Visible = createObjectType == CreateObjectType.Bead;
			optionsGroup.VeeDieWidthInput.Visible = createObjectType == CreateObjectType.Bend;
			optionsGroup.BendAllowanceInput.Visible = createObjectType == CreateObjectType.Bend ||
													  createObjectType == CreateObjectType.Joggle;
			optionsGroup.BendDeductionInput.Visible = createObjectType == CreateObjectType.Bend ||
													  createObjectType == CreateObjectType.Joggle;
			optionsGroup.Refresh();
		}

		/// <summary>
		/// Uses the inner bend radius from the active part's sheet-metal behavior, and the
		/// persistent radius when there is no design context or no behavior.
		/// </summary>
		private double GetDefaultBendRadius()
		{
			IDesignContext context = Window.GetActiveContext<IDesignContext>();
			if (context == null)
				return persistentBendRadius;

			ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(context.CurrentPart);
			if (behavior == null)
				return persistentBendRadius;

			return SheetMetalCommandHelper.GetDefaultInnerBendRadius(behavior);
		}

		/// <summary>
		/// Fails with a setback of zero when the bends do not share one folded sheet-metal part;
		/// otherwise it uses that part's thickness, the panel angle and the effective radius.
		/// </summary>
		private bool TryGetSetback(out double setBack)
		{
			ISheetMetalBehavior behavior;
			IPart part = GetCommonFoldedPart(out behavior);
			if (part != null)
			{
				double thickness = behavior.Thickness;
				double angle = optionsGroup.BendAngleInput.Value;
				double radius = GetEffectiveBendRadius();

				// Passes the radius plus sheet thickness together with the bend angle.
				setBack = SheetMetalGeometry.GetSetback(radius + thickness, angle);
				return true;
			}
			setBack = 0.0;
			return false;
		}

		/// <summary>
		/// Keeps bend allowance and bend deduction consistent: a non-default edit of one recomputes
		/// the other from the setback. A vee die edit records a user choice unless suppressed and
		/// recomputes radius and defaults; any other edit recomputes the defaults. The chain after
		/// that is ordered: bends take the new values first, the joggle offset curves read them,
		/// and the anchor bodies imprint those curves.
		/// </summary>
		private void optionsGroup_ValueChanged(object sender, InputValueChangedEventArgs e)
		{
			if (e.Source == optionsGroup.BendAllowanceInput && !optionsGroup.BendAllowanceInput.IsDefault)
				UpdateBendDeductionInput();
			else if (e.Source == optionsGroup.BendDeductionInput && !optionsGroup.BendDeductionInput.IsDefault)
				UpdateBendAllowanceInput();
			else if (e.Source == optionsGroup.VeeDieWidthInput)
			{
				if (!ignoreVeeDieWidthChanged)
					veeDieWidthChanged = true;
				UpdateBendRadiusInput();
				UpdateAllowanceAndDeductionDefaults();
			}
			else
			{
				UpdateAllowanceAndDeductionDefaults();
			}
			UpdateBendObjects();
			UpdateOtherJoggleCurves();
			UpdateAnchorBodies();
			Window.UpdateScenes(UpdateSceneType.Active, false, false);
		}

		/// <summary>
		/// Derives the allowance from the setback and the current deduction, writing it only on a
		/// real difference beyond length accuracy so rounding does not replace the value.
		/// </summary>
		private void UpdateBendAllowanceInput()
		{
			double setBack;
			if (TryGetSetback(out setBack))
			{
				double bendAllowance = SheetMetalGeometry.GetBendAllowanceOverride(setBack, optionsGroup.BendDeductionInput.Value);
				if (!Accuracy.EqualLengths(optionsGroup.BendAllowanceInput.Value, bendAllowance))
					optionsGroup.BendAllowanceInput.SetValue(bendAllowance);
			}
		}

		/// <summary>
		/// Mirror of UpdateBendAllowanceInput: derives the deduction from the setback and the
		/// current allowance.
		/// </summary>
		private void UpdateBendDeductionInput()
		{
			double setBack;
			if (TryGetSetback(out setBack))
			{
				double bendDeduction = SheetMetalGeometry.GetBendDeduction(setBack, optionsGroup.BendAllowanceInput.Value);
				if (!Accuracy.EqualLengths(optionsGroup.BendDeductionInput.Value, bendDeduction))
					optionsGroup.BendDeductionInput.SetValue(bendDeduction);
			}
		}

		/// <summary>
		/// Refreshes the inputs that depend on a common folded part: vee die, allowance and
		/// deduction are enabled only when one exists, with vee die limited to bends. Until the
		/// panel is initialized it fills the vee die combo from the bend table, preselects the
		/// default tooling width unless the user already chose one, and marks the panel initialized
		/// once the defaults compute. With custom handlers it also copies the last bend's custom
		/// allowance to the panel.
		/// </summary>
		private void UpdateOptionsPanelBendTable()
		{
			if (HasCustomBendHandlers)
				EnableBendOptions();

			ISheetMetalBehavior behavior;
			IPart foldedPart = GetCommonFoldedPart(out behavior);
			bool foldedPartSelected = foldedPart != null;
			optionsGroup.VeeDieWidthInput.Enabled = foldedPartSelected && createObjectType == CreateObjectType.Bend;
			optionsGroup.BendAllowanceInput.Enabled = foldedPartSelected;
			optionsGroup.BendDeductionInput.Enabled = foldedPartSelected;

			UpdateBendRadiusInput();
			if (!optionsGroup.Initialized)
			{
				// With no behavior or no bend table the list is empty and the combo is disabled.
				IList<string> veeDies = GetVeeDieWidthValues(behavior);
				if (veeDies.Count > 0)
				{
					using (new SetFlag(ignoreVeeDieWidthChanged, true, true))
						optionsGroup.VeeDieWidthInput.SetItems(veeDies, optionsGroup.VeeDieWidthInput.Value);
					optionsGroup.VeeDieWidthInput.Enabled = true;

					if (SheetMetalManager.DefaultBendTooling != null && !veeDieWidthChanged)
					{
						int index = NumericComboInput.GetItemIndex(optionsGroup.VeeDieWidthInput,
																   SheetMetalManager.DefaultBendTooling.VeeDieWidth);
						if (index != -1)
						{
							using (new SetFlag(ignoreVeeDieWidthChanged, true, true))
								optionsGroup.VeeDieWidthInput.SelectedIndex = index;
						}
					}
				}
				else
					optionsGroup.VeeDieWidthInput.Enabled = false;

				// The initializing call returns here and skips the custom-handler step; that step
				// only runs on later calls or when the defaults could not be computed.
				if (UpdateAllowanceAndDeductionDefaults())
				{
					optionsGroup.Initialized = true;
					UpdateBendObjects();
					return;
				}
			}
			if (HasCustomBendHandlers)
			{
				UpdateAllowanceAndDeductionDefaults();
				UpdatePanelWithCustomValues();
				updateBendObjects = true;
			}
		}

		private void UpdateBendRadiusInput()
		{
			ISheetMetalBehavior behavior;
			optionsGroup.BendRadiusInput.Update(GetCommonFoldedPart(out behavior),
												GetVeeDieWidthValue(optionsGroup.VeeDieWidthInput.Value));
		}

		private void UpdateBendObjects()
		{
			// don't update the ui objects if something in the  custom handlers was set. This
			// allows you to change the values afterwards without it always resetting
			if (createObjectType == CreateObjectType.Bend && HasCustomBendHandlers)
				if (bendObjects.Any(b => b.HasCustomValueOverride) && (bendObjects.Count > 1 || !updateBendObjects))
					return;

			// Reached when the skip above does not apply; for example, one overridden bend with
			// updateBendObjects true gets the panel values written over its custom ones. Beads
			// receive only angle and bead radius; vee die and allowance stay untouched.
			foreach (SmtBaseBendUIObject bendObject in bendObjects)
			{
				bendObject.Angle = optionsGroup.BendAngleInput.Value;
				if (createObjectType == CreateObjectType.Bead)
				{
					bendObject.Radius = optionsGroup.BeadRadiusInput.Value;
				}
				else
				{
					bendObject.Radius = GetEffectiveBendRadius();
					bendObject.VeeDieWidth = GetVeeDieWidthValue(optionsGroup.VeeDieWidthInput.Value);
					bendObject.BendAllowanceOverride = optionsGroup.BendAllowanceInput.Value;
				}
			}
		}

		/// <summary>
		/// Only for bends that include a custom override: the last bend's allowance override is
		/// shown in the panel and the deduction is derived from it.
		/// </summary>
		private void UpdatePanelWithCustomValues()
		{
			if (createObjectType != CreateObjectType.Bend) return;
			if (bendObjects.Count == 0 || !bendObjects.Any(b => b.HasCustomValueOverride)) return;

			// use the last bend
			SmtBaseBendUIObject bendObject = bendObjects.GetLastMember();
			if (bendObject.BendAllowanceOverride != null)
			{
				if (!Accuracy.EqualLengths(optionsGroup.BendAllowanceInput.Value, (double)bendObject.BendAllowanceOverride))
					optionsGroup.BendAllowanceInput.SetValue((double)bendObject.BendAllowanceOverride);
			}
			UpdateBendDeductionInput();
		}

		/// <summary>
		/// All bends must share one part; an unfold part is mapped to its folded part. Any other
		/// part type, or a folded part with no sheet-metal behavior, yields null with a null
		/// behavior.
		/// </summary>
		private IPart GetCommonFoldedPart(out ISheetMetalBehavior behavior)
		{
			behavior = null;
			IPart part;
			if (!bendObjects.TryGetCommonValue(bendObject => bendObject.Face.GetParent<IPart>(), out part))
				return null;

			IPart foldedPart;
			if (part.Type == PartType.SheetMetal)
				foldedPart = part;
			else if (part.Type == PartType.Unfold)
				foldedPart = SheetMetalUnfoldInfo.GetUnfoldInfo(part).FoldedPart;
			else
				return null;
			behavior = SheetMetalBehavior.GetBehavior(foldedPart);
			if (behavior == null)
				return null;
			return foldedPart;
		}

		/// <summary>
		/// Converts the radius input to an effective radius for the current angle and vee die
		/// width; bends, joggles and previews all use this value.
		/// </summary>
		private double GetEffectiveBendRadius()
		{
			return optionsGroup.BendRadiusInput.GetEffectiveValue(
				optionsGroup.BendAngleInput.Value, GetVeeDieWidthValue(optionsGroup.VeeDieWidthInput.Value));
		}

		/// <summary>
		/// Builds the combo items from the bend table for the sheet thickness, from compensation
		/// tables when present and from radius tables otherwise. A null width becomes an empty
		/// item, which GetVeeDieWidthValue turns back into null.
		/// </summary>
		private IList<string> GetVeeDieWidthValues(ISheetMetalBehavior behavior)
		{
			if (behavior == null || behavior.BendTable == null)
				return EmptyList<string>.Default;

			BendTable bendTable = BendTableDB.GetBendTable(behavior.BendTable);
			if (bendTable == null)
				return EmptyList<string>.Default;

			List<string> values = new List<string>();
			IEnumerable<double?> widths = bendTable.HasBendCompensationTables
											  ? bendTable.GetCompensationVeeDieWidths(
												  behavior.Thickness)
											  : bendTable.GetRadiusVeeDieWidths(
												  behavior.Thickness);
			foreach (double? width in widths)
			{
				// Widths are formatted in the active design context's units.
				values.Add(width == null
							   ? string.Empty
							   : Length.Format(width.Value,
											   Window.GetActiveContext<IDesignContext>()
												   .Units, false));
			}

			return values;
		}


		/// <summary>
		/// Sets only the inputs' default values, so non-default user entries stay. It returns false
		/// without a common folded part or when the computation fails.
		/// </summary>
		private bool UpdateAllowanceAndDeductionDefaults()
		{
			IPart part = GetCommonFoldedPart(out var behavior);
			if (part == null)
				return false;

			double? veeDieWidth = GetVeeDieWidthValue(optionsGroup.VeeDieWidthInput.Value);
			if (TryComputeAllowanceAndDeductionDefaults(behavior, veeDieWidth,
														out var bendAllowance,
														out var bendDeduction))
			{
				optionsGroup.BendAllowanceInput.DefaultValue = bendAllowance;
				optionsGroup.BendDeductionInput.DefaultValue = bendDeduction;
				return true;
			}
			return false;
		}

		/// <summary>
		/// An empty or unparsable string gives null, meaning no vee die width; parsing uses the
		/// root context's units.
		/// </summary>
		private double? GetVeeDieWidthValue(string veeDieWidthString)
		{
			if (!string.IsNullOrEmpty(veeDieWidthString))
			{
				if (!Length.Parse(veeDieWidthString, Window.RootContext.Units, out var tmp))
					return null;
				return tmp;
			}

			return null;
		}

		/// <summary>
		/// Uses the behavior's thickness, the panel angle and the effective radius, and hands both
		/// results back from one call.
		/// </summary>
		private bool TryComputeAllowanceAndDeductionDefaults(ISheetMetalBehavior behavior,
															 double? veeDieWidth,
															 out double bendAllowance,
															 out double bendDeduction)
		{
			double thickness = behavior.Thickness;
			double angle = optionsGroup.BendAngleInput.Value;
			double radius = GetEffectiveBendRadius();
			if (!SheetMetalBendGeometry.ComputeBendAllowance(behavior, angle, veeDieWidth, radius, thickness,
															 out bendAllowance, out bendDeduction))
				return false;
			return true;
		}

		private ICollection<SmtBaseBendUIObject> BendObjects
		{
			get { return bendObjects; }
		}

		/// <summary>
		/// Sketch curves in the current selection; every bend, joggle and cross-break command built
		/// here receives them.
		/// </summary>
		private ICollection<ISketchCurve> WrapCurves
		{
			get
			{
				return CurrentContext
					.FilterSelection<ISketchCurve>();
			}
		}

		/// <summary>
		/// A pick box is allowed only while selecting curves.
		/// </summary>
		public bool AllowPickbox
		{
			get { return mode == ToolMode.SelectCurves; }
		}

		/// <summary>
		/// True when the application has at least one custom sheet-metal bend handler; the last one
		/// registered is the one asked for options.
		/// </summary>
		public bool HasCustomBendHandlers
		{
			get
			{
				return ApplicationManager
					   .Application.CustomSheetMetalBendHandlers
					   .Any();
			}
		}

		/// <summary>
		/// Checked in priority order: curve and anchor modes first, then the first or second point
		/// of two-point placement, then the object type's progress.
		/// </summary>
		public override string Hint
		{
			get
			{
				if (mode == ToolMode.SelectCurves)
					return HintResources.SmtBendSelectCurves;
				if (mode == ToolMode.SelectAnchor)
					return HintResources.SmtBendSelectAnchor;
				if (SplitterType == SplitterType.LinearExtendPoints)
				{
					if (CurrentState == 0)
						return HintResources.SmtBendSelectFirstPoint;
					return HintResources.SmtBendSelectSecondPoint;
				}
				switch (createObjectType)
				{
					case CreateObjectType.Bend:
					case CreateObjectType.Bead:
						if (bendObjects != null && bendObjects.Count > 0)
							return HintResources.SmtBendComplete;
						return HintResources.SmtBendSelectEdge;
					case CreateObjectType.Joggle:
						if (bendObjects != null && !anchorSelection.IsEmpty)
							return HintResources.SmtBendJoggleComplete;
						if (mode == ToolMode.SelectJoggleSide)
							return HintResources.SmtBendSelectJoggleSide;
						return HintResources.SmtBendJoggleSelectEdge;
					case CreateObjectType.CrossBreak:
						if (bendObjects != null && bendObjects.Count > 1)
							return HintResources.SmtBendCrossBreakComplete;
						if (bendObjects.Count >= 1)
							return HintResources.SmtBendCrossBreakSecondLine;
						return HintResources.SmtBendCrossBreakFirstLine;
					default:
						return string.Empty;
				}
			}
		}

		/// <summary>
		/// Returns early when the value is unchanged, so the command handlers and events are never
		/// hooked twice. Disabling drops the bends and temporary bodies.
		/// </summary>
		public override bool IsEnabled
		{
			set
			{
				if (value == IsEnabled)
					return;

				base.IsEnabled = value;
				SetCommandHandlers(value);

				if (!value)
				{
					ClearBendObjects();
					ClearAnchorBodies();
					stickySplitterType = SplitterType;
				}

				if (value)
					Session.Current.Rolled += Session_Rolled;
				else
					Session.Current.Rolled -= Session_Rolled;

				if (value)
					Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
				else
					Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;
			}
		}

		/// <summary>
		/// Takes over preselection in the two face-picking modes. It sorts the hits and takes the
		/// first face that IsValid accepts for the current bends as the preselection; in
		/// SelectJoggleSide that face also becomes the joggle side, so the offset curves follow the
		/// cursor. The hit list is then emptied.
		/// </summary>
		private void Window_PreselectionHitListChanged(object sender,
													   PreselectionHitListEventArgs e)
		{
			// Reset on every event so a stale point from an earlier mode is never used.
			preselectionPoint = SelectionPoint.Empty;

			if (mode != ToolMode.SelectJoggleSide && mode != ToolMode.SelectAnchor)
				return;

			e.Hitlist.Sort();
			if (mode == ToolMode.SelectJoggleSide)
				joggleSideSelection = SelectionPoint.Empty;
			foreach (SelectionHit hit in e.Hitlist)
			{
				if (hit == null || hit.IsEmpty)
					continue;
				INominalFace nomFace = hit.TargetEvaluation as INominalFace;
				if (nomFace == null || !IsValid(nomFace, true))
					continue;

				preselectionPoint = new SelectionPoint(hit, null);
				if (mode != ToolMode.SelectJoggleSide)
					break;
				joggleSideSelection = preselectionPoint;
				break;
			}
			if (mode == ToolMode.SelectJoggleSide)
				UpdateOtherJoggleCurves();
			e.Hitlist.Clear();
		}

		/// <summary>
		/// After the session rolls, the cached curves, bodies and panel are rebuilt; the bodies
		/// depend on the curves, so the curves come first.
		/// </summary>
		protected virtual void Session_Rolled(object sender, EventArgs e)
		{
			UpdateOtherJoggleCurves();
			UpdateAnchorBodies();
			UpdateOptionsPanelBendTable();
		}

		/// <summary>
		/// Only while placing lines, and not while a dimension is being typed. A valid edge under
		/// the cursor becomes the current splitter preview and the bends are made unselectable so
		/// the click goes to the splitter; otherwise the preview is cleared and the bends become
		/// selectable again, so Click can pick a bend handle.
		/// </summary>
		protected override void UpdatePreview()
		{
			if (mode != ToolMode.PlaceLines)
				return;
			if (DimensionScheme.IsEnteringDimension())
				return;
			Point3D previewPosition;
			INominalEdge edge = TryGetEdge(CurrentContext.PreselectionHit, out previewPosition);
			if (edge != null)
			{
				// A vertex hit gets the position rendering style, and any other edge hit the
				// preview style.
				bool targetVertex = CurrentContext.PreselectionHit.TargetEvaluation is IEdgePoint;
				INominalFace nomFace;
				if (BendUpSheetMetalCommand.IsValidEdgePointForFolding(edge, null, out nomFace))
				{
					CurrentSplitter = SmtFaceSplitter.Instance(edge, previewPosition,
															   nomFace,
															   targetVertex
																   ? FaceSplitter.RenderingStyle
																		 .Position
																   : FaceSplitter.RenderingStyle
																		 .Preview);
					PreviewSplit();
					foreach (SmtBaseBendUIObject bendObject in this.bendObjects)
						bendObject.IsSelectable = false;
				}
			}
			else
			{
				CurrentSplitter = null;
				PreviewSplit();
				foreach (SmtBaseBendUIObject bendObject in this.bendObjects)
					bendObject.IsSelectable = true;
			}
		}

		/// <summary>
		/// Works only for a single planar face. In perpendicular-to-edge mode, joggles get the raw
		/// curves. Other types keep the curves that do not run along an edge of the face and then
		/// extend the bend line across every other face of the same body that is coplanar with the
		/// same normal. Two-point mode maps every curve into occurrence space. nomFaceOccToCurves
		/// receives the per-face results.
		/// </summary>
		protected override
			ICollection<ITrimmedCurve> CreatePreviewCurves(SplitterType splitterType,
														   FaceSplitter currentSplitter,
														   IList<FaceSplitter> storedSplitters,
														   IPart targetPart,
														   ICollection<INominalFace>
															   targetNomFaces)
		{
			// Cleared on every call so curves from an earlier hover are never applied by
			// ApplySplit.
			nomFaceOccToCurves.Clear();

			ICollection<ITrimmedCurve> workCurves = new List<ITrimmedCurve>();
			if (targetNomFaces.Count != 1)
				return EmptyCollection<ITrimmedCurve>.Default;

			INominalFace selectedNomFace = targetNomFaces.GetFirstMember();
			INominalFace selectedNomFaceMaster = selectedNomFace.GetMaster<INominalFace>();
			INominalBody selectedNomFaceMasterParent = selectedNomFaceMaster.Parent.GetMaster<INominalBody>();
			Direction prevailingDirection = ((IDesignFace)selectedNomFaceMaster).ModelerFace.Normal();
			IPlane selectedFacePln =
				((IDesignFace)selectedNomFaceMaster).ModelerFace.GetGeometry<IPlane>();
			if (selectedFacePln == null)
				return EmptyCollection<ITrimmedCurve>.Default;

			Matrix masterMat = TransformOcc.GetTransformFromMaster(selectedNomFace);
			switch (splitterType)
			{
				case SplitterType.LinearPerpendicularToEdge:
					{
						workCurves =
							SplitFaceCommandHelper.GetPreviewCurvesForOneEdgePerpendicular(currentSplitter,
																						   targetNomFaces,
																						   false,
																						   true,
																						   false);
						// Joggles skip the per-face map; their ApplySplit uses the split curves
						// directly.
						if (createObjectType == CreateObjectType.Joggle || workCurves.Count == 0)
							return workCurves;

						IList<ITrimmedCurve> nomFaceWorkCurves =
							new List<ITrimmedCurve>();
						foreach (ITrimmedCurve curve in workCurves)
						{
							if (
								!BendUpSheetMetalCommand.AreCoincidentWithEdgeOfFace(
									curve, ((IDesignFace)selectedNomFaceMaster).ModelerFace))
								nomFaceWorkCurves.Add(TrimmedCurve.Create(curve, masterMat));
						}
						// When every curve lies on an edge of the face, nothing is recorded and
						// the raw curves are returned.
						if (nomFaceWorkCurves.Count != 0)
							nomFaceOccToCurves.Add(selectedNomFace, nomFaceWorkCurves);
						else
							return workCurves;

						ILine line =
							workCurves.GetFirstMember().GetCurve<ILine>();

						if (line == null)
							return workCurves;

						// find all of the other planar faces which are parallel to the selected one and on the same line
						foreach (INominalFace schNomFaceMaster in
							selectedNomFaceMasterParent.Faces)
						{
							IPlane schNomFacePln =
								((IDesignFace)schNomFaceMaster).ModelerFace.GetGeometry<IPlane>();
							if (schNomFacePln != null && selectedNomFaceMaster != schNomFaceMaster)
							{
								if (
									GeometryComparisonHelper.CoincidentForms(schNomFacePln,
																			 selectedFacePln))
								{
									Direction schNomFaceNormal =
										((IDesignFace)schNomFaceMaster).ModelerFace.Normal();
									if (schNomFaceNormal.IsSameAs(prevailingDirection))
									{
										// Cutting plane through the bend line, with normal equal
										// to face normal × line direction. Example: normal +Z and
										// line along +X give +Y, a vertical plane containing the
										// line, which cuts each coplanar face along that same
										// line.
										Direction vecProject =
											Vector.Cross(schNomFaceNormal, line.Direction)
												  .Direction;
										if (!vecProject.IsZero)
										{
											IPlane vecPlane =
												new Plane(line.Origin,
														  vecProject);

											CurveList schNomFaceCurves =
												((ITrimmedSurface)((IDesignFace)schNomFaceMaster).
																	  ModelerFace)
													.IntersectSurface(vecPlane).IntersectionCurves;
											IList<ITrimmedCurve> nomFaceSchWorkCurves =
												new List<ITrimmedCurve>();

											// check if the surface intersection is coincident with the parallel line
											foreach (SurfaceIntersectionCurve surfIntCurve in
												schNomFaceCurves)
											{
												ITrimmedCurve modelerCurve =
													surfIntCurve.Curve;
												ILine modelerLine =
													modelerCurve.GetCurve<ILine>();
												// Only intersection lines coincident with the bend
												// line are kept, so a coplanar face elsewhere in the
												// plane adds nothing.
												if (modelerLine != null &&
													GeometryComparisonHelper
														.CoincidentForms(modelerLine, line))
												{
													workCurves.Add(modelerCurve);
													nomFaceSchWorkCurves.Add(
														TrimmedCurve.Create(
															modelerCurve,
															masterMat));
												}
											}

											if (nomFaceSchWorkCurves.Count != 0)
											{
												// The master face is mapped to the same occurrence
												// as the picked face so its bends land in the right
												// instance.
												INominalFace occFace =
													Occurrence
														.GetEquivalentOccurrence<
															INominalFace>(selectedNomFace,
																		  schNomFaceMaster);
												nomFaceOccToCurves.Add(occFace,
																	   nomFaceSchWorkCurves);
											}
										}
									}
								}
							}
						}
					}
					break;
				case SplitterType.LinearExtendPoints:
					{
						workCurves =
							SplitFaceCommandHelper.GetPreviewCurvesForTwoEdgesPlanarFace(currentSplitter,
																						 storedSplitters,
																						 targetNomFaces
																						 .GetFirstMember());

						ICollection<ITrimmedCurve> nomFaceWorkCurves =
							new List<ITrimmedCurve>();

						foreach (ITrimmedCurve curve in workCurves)
						{
							nomFaceWorkCurves.Add(TrimmedCurve.Create(curve, masterMat));
						}

						nomFaceOccToCurves.Add(selectedNomFace, nomFaceWorkCurves);
					}
					break;
			}

			return workCurves;
		}

		/// <summary>
		/// Returns to line placement and drops bends, bodies, offset curves and selections. The
		/// status message memory is cleared so the same message can be posted again. The options
		/// panel must exist at this point, since it is reset and refreshed.
		/// </summary>
		protected override void ResetState()
		{
			base.ResetState();
			mode = ToolMode.PlaceLines;
			ClearBendObjects();
			ClearAnchorBodies();
			otherJoggleCurves.Clear();
			anchorSelection = SelectionPoint.Empty;
			preselectionPoint = SelectionPoint.Empty;
			lastPostedStatusMessge = string.Empty;
			optionsGroup.ResetState();
			UpdateOptionsPanelBendTable();
		}

		/// <summary>
		/// A click on a bend handle advances that bend, with true when there is more than one bend,
		/// and consumes the click; otherwise the click is handled by mode.
		/// </summary>
		protected override void Click()
		{
			SmtBaseBendUIObject uiObject = ((CoreTool)Tool).SelectedHandle as SmtBaseBendUIObject;
			if (uiObject != null)
			{
				uiObject.Advance(bendObjects.Count > 1);
				return;
			}

			switch (mode)
			{
				case ToolMode.PlaceLines:
					base.Click();
					anchorSelection = SelectionPoint.Empty;
					// A placed joggle line goes on to choosing the joggle side, or straight to the
					// anchor when LegacyBehavior.IsLegacy returns true for the given value.
					if (createObjectType == CreateObjectType.Joggle && bendObjects.Count > 0)
					{
						if (LegacyBehavior.IsLegacy(1.253))
							mode = ToolMode.SelectAnchor;
						else
							mode = ToolMode.SelectJoggleSide;
					}
					break;
				case ToolMode.SelectJoggleSide:
					// A click that the helper handles, or one in empty space, ends the click here.
					if (HandleClickInSpace(preselectionPoint.Target))
						return;
					if (preselectionPoint.Target is INominalFace)
					{
						joggleSideSelection = preselectionPoint;
						mode = ToolMode.SelectAnchor;
						UpdateOtherJoggleCurves();
						UpdateAnchorBodies();
					}
					break;
				case ToolMode.SelectAnchor:
					if (HandleClickInSpace(preselectionPoint.Target))
						return;
					if (preselectionPoint.Target is INominalFace)
					{
						anchorSelection = preselectionPoint;
						suppressPreselectionHighlight = true;
					}
					break;
				case ToolMode.SelectCurves:
					Window.HandleSelection();
					break;
			}
			// The bends may have changed, so the enabled state of the bend inputs is checked
			// again.
			if (HasCustomBendHandlers)
				EnableBendOptions();
		}

		/// <summary>
		/// In PlaceLines mode valid targets are foldable edge points, imprinted edges and foldable
		/// sketch curves; in SelectCurves mode any sketch curve. In the face-picking modes a face
		/// is valid when it is next to a bend's edge or is a bend's face.
		/// </summary>
		public override bool IsValid(IEvaluation target, bool preselection)
		{
			switch (mode)
			{
				case ToolMode.PlaceLines:
					{
						INominalEdge edge = TryGetEdge(target);
						if (edge != null)
						{
							if (IsValidEdgePointForFolding(edge))
								return true;
							if (BendUpSheetMetalCommand.IsValidImprintedEdgeForFolding(edge))
								return true;
						}
						ISketchCurve curve = target as ISketchCurve;
						if (curve != null)
						{
							INominalFace nomFace;
							return (BendUpSheetMetalCommand.IsValidSketchCurveForFolding(curve,
								out nomFace));
						}
					}
					break;
				case ToolMode.SelectJoggleSide:
				case ToolMode.SelectAnchor:
					INominalFace face = target as INominalFace;
					if (face != null)
					{
						// For an edge-based bend only the edge's adjacent faces count; the
						// bend-face comparison below is reached only for bends without an edge.
						foreach (SmtBaseBendUIObject obj in bendObjects)
						{
							INominalEdge edge = obj.SplitSegment as INominalEdge;
							if (edge != null)
							{
								if (!edge.Faces.Contains(face))
									continue;
								return true; // chosen face is on the edge
							}
							if (face == obj.Face)
								return true; // chosen face is the bend face
						}
					}
					break;
				case ToolMode.SelectCurves:
					if (target is ISketchCurve)
						return true;
					return false;
			}
			return false;
		}


		/// <summary>
		/// Joggles replace any previous bends with one object per split curve on the target face.
		/// Other types use the split curves only as a gate and create one object per curve of every
		/// face in nomFaceOccToCurves, so coplanar faces each get their own bend. Bodies and panel
		/// are refreshed afterwards.
		/// </summary>
		protected override
			void ApplySplit(INominalFace targetNomFace,
							ICollection<ITrimmedCurve> splitCurves)
		{
			if (createObjectType == CreateObjectType.Joggle)
			{
				if (splitCurves.Count > 0 && createObjectType == CreateObjectType.Joggle)
					ClearBendObjects();
				foreach (ITrimmedCurve curve in splitCurves)
				{
					SmtBaseBendUIObject obj =
						new SmtBaseBendUIObject(Window.RootUIObject, targetNomFace,
												curve, BendUpSheetMetalCommand.BendDirection.Up,
												optionsGroup.BendAngleInput.Value,
												GetEffectiveBendRadius(),
												optionsGroup.BendAllowanceInput.Value,
												GetVeeDieWidthValue(
													optionsGroup.VeeDieWidthInput
														.Value),
												createObjectType);
					BendObjects.Add(obj);
				}
				// Entering side or anchor selection only from placement, and only when a joggle
				// line exists.
				if (mode == ToolMode.PlaceLines && !BendObjects.IsEmpty())
				{
					if (LegacyBehavior.IsLegacy(1.253))
						mode = ToolMode.SelectAnchor;
					else
						mode = ToolMode.SelectJoggleSide;
				}
			}
			else
			{
				if (splitCurves.Count > 0)
				{
					foreach (KeyValuePair<INominalFace, ICollection<ITrimmedCurve>> pair in nomFaceOccToCurves)
					{
						foreach (ITrimmedCurve curve in pair.Value)
						{
							SmtBaseBendUIObject obj =
								new SmtBaseBendUIObject(Window.RootUIObject, pair.Key,
														curve,
														BendUpSheetMetalCommand.BendDirection
															   .Up,
														optionsGroup.BendAngleInput.Value,
														createObjectType == CreateObjectType.Bead
															? optionsGroup.BeadRadiusInput.Value
															: GetEffectiveBendRadius(),
														optionsGroup.BendAllowanceInput.Value,
														GetVeeDieWidthValue(
															optionsGroup.VeeDieWidthInput
																.Value),
														createObjectType);
							BendObjects.Add(obj);
						}
					}
				}
			}

			UpdateAnchorBodies();
			UpdateOptionsPanelBendTable();
		}

		/// <summary>
		/// A joggle replaces earlier bends, and other types append. Bend objects get the effective
		/// radius and every non-bend type the bead radius. For bends, the last registered custom
		/// handler is asked for options using the master face and master curve or edge. Each value
		/// it returns is copied to the bend and the panel, flags the override and stops panel
		/// values from overwriting it.
		/// </summary>
		protected override void ApplySplit(INominalFace targetNomFace,
										   ISegment splitSegment)
		{
			SmtBaseBendUIObject obj;
			if (createObjectType == CreateObjectType.Joggle)
			{
				ClearBendObjects();
				obj = new SmtBaseBendUIObject(Window.RootUIObject, targetNomFace,
											  splitSegment,
											  BendUpSheetMetalCommand.BendDirection.Up,
											  optionsGroup.BendAngleInput.Value,
											  GetEffectiveBendRadius(),
											  optionsGroup.BendAllowanceInput.Value,
											  GetVeeDieWidthValue(
												  optionsGroup.VeeDieWidthInput.Value),
											  createObjectType);
				BendObjects.Add(obj);
			}
			else
			{
				obj = new SmtBaseBendUIObject(Window.RootUIObject, targetNomFace,
											  splitSegment,
											  BendUpSheetMetalCommand.BendDirection.Up,
											  optionsGroup.BendAngleInput.Value,
											  createObjectType == CreateObjectType.Bend
												  ? GetEffectiveBendRadius()
												  : optionsGroup.BeadRadiusInput.Value,
											  optionsGroup.BendAllowanceInput.Value,
											  GetVeeDieWidthValue(
												  optionsGroup.VeeDieWidthInput.Value),
											  createObjectType);
				BendObjects.Add(obj);
			}

			UpdateAnchorBodies();
			UpdateOptionsPanelBendTable();
			if (createObjectType == CreateObjectType.Bend)
			{
				if (HasCustomBendHandlers)
				{
					ICustomSheetMetalBendHandler activeHandler =
						ApplicationManager.Application
										  .CustomSheetMetalBendHandlers
										  .GetLastMember();
					IEvaluation curve = null;
					ISketchCurve sketchCurve =
						splitSegment as ISketchCurve;
					if (sketchCurve != null)
						curve = sketchCurve.GetMaster<ISketchCurve>();
					INominalEdge edge =
						splitSegment as INominalEdge;
					if (edge != null)
						curve = edge.GetMaster<INominalEdge>();
					// Segments that are neither sketch curves nor edges have no master curve, so
					// the handler is not asked.
					BendOptionsInternal bendOptions = curve != null
														  ? activeHandler.GetCustomBendOptions(
															  targetNomFace.GetMaster<INominalFace>(),
															  curve)
														  : null;
					if (bendOptions != null)
					{
						switch (bendOptions.Direction)
						{
							// Down only marks the override; Up also advances the object once.
							case BendOptionsInternal.BendDirectionInternal.Down:
								obj.HasCustomValueOverride = true;
								break;
							case BendOptionsInternal.BendDirectionInternal.Up:
								obj.HasCustomValueOverride = true;
								obj.Advance(false);
								break;
						}
						if (bendOptions.Angle != null)
						{
							obj.Angle = (double)bendOptions.Angle;
							obj.HasCustomValueOverride = true;
							updateBendObjects = false;
							optionsGroup.BendAngleInput.SetValue(obj.Angle);
						}
						// A vee die width from the handler is applied only when the combo offers
						// items to match it.
						if (bendOptions.VeeDieWidth != null && optionsGroup.VeeDieWidthInput.Items.Any())
						{
							obj.VeeDieWidth =
								(double)bendOptions.VeeDieWidth;
							obj.HasCustomValueOverride = true;
							updateBendObjects = false;

							// update combo
							int index = NumericComboInput.GetItemIndex(optionsGroup.VeeDieWidthInput,
													 (double)bendOptions.VeeDieWidth);
							if (index != -1)
							{
								// Suppressed so this selection is not recorded as the user's vee
								// die choice.
								using (new SetFlag(ignoreVeeDieWidthChanged, true, true))
									optionsGroup.VeeDieWidthInput.SelectedIndex = index;
							}
						}
						if (bendOptions.Radius != null)
						{
							obj.Radius = (double)bendOptions.Radius;
							obj.HasCustomValueOverride = true;
							updateBendObjects = false;
							optionsGroup.BendRadiusInput.SetInitialValue(obj.Radius);
						}
						if (bendOptions.BendAllowance != null)
						{
							obj.BendAllowanceOverride = bendOptions.BendAllowance;
							obj.HasCustomValueOverride = true;
							updateBendObjects = false;
						}
						else
							obj.BendAllowanceOverride = null;

						// Refreshed again so the panel shows the custom values just applied.
						UpdateOptionsPanelBendTable();
					}
				}
			}
		}

		/// <summary>
		/// In two-point mode the second pick, with CurrentState at 1, must lie on a face adjacent
		/// to the first pick's edge; splitter types other than the two linear ones are rejected.
		/// </summary>
		private bool IsValidEdgePointForFolding(INominalEdge nomEdge)
		{
			INominalFace nomFace;
			if (!BendUpSheetMetalCommand.IsValidEdgePointForFolding(nomEdge, null, out nomFace))
				return false;

			switch (SplitterType)
			{
				case SplitterType.LinearPerpendicularToEdge:
					return true;
				case SplitterType.LinearExtendPoints:
					if (CurrentState == 1)
					{
						INominalEdge edge = Splitters[0].Edge;
						return edge != null && edge.Faces.Contains(nomFace);
					}
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// False when there is no active design context or no current part.
		/// </summary>
		private bool IsUnFoldedSheetMetalPart
		{
			get
			{
				IDesignContext context = Window.GetActiveContext<IDesignContext>();
				if (context != null)
				{
					IPart part = context.CurrentPart;
					if (part != null)
						return SheetMetalHelper.IsUnfoldedSheetMetalPart(part);
				}
				return false;
			}
		}

		/// <summary>
		/// Joggles need a bend and an anchor, plus a joggle side unless LegacyBehavior.IsLegacy
		/// returns true for the given value; every other type needs only one bend.
		/// </summary>
		private bool CanComplete
		{
			get
			{
				switch (createObjectType)
				{
					case CreateObjectType.Bend:
						return bendObjects.Count > 0;
					case CreateObjectType.Joggle:
						if (LegacyBehavior.IsLegacy(1.253))
							return bendObjects.Count > 0 && !anchorSelection.IsEmpty;
						return bendObjects.Count > 0 && !joggleSideSelection.IsEmpty &&
						       !anchorSelection.IsEmpty;
					case CreateObjectType.Bead:
						return bendObjects.Count > 0;
					case CreateObjectType.CrossBreak:
						return bendObjects.Count > 0;
					default:
						return false;
				}
			}
		}

		/// <summary>
		/// The same command list is used for registering (add true) and removing (add false), so
		/// both stay symmetric.
		/// </summary>
		private void SetCommandHandlers(bool add)
		{
			UICommandHelper.SetCommandHandlers("SmtBendUpCreateBend",
											   SmtBendUpCreateBend_Execute,
											   SmtBendUpCreateBend_Update, add);
			UICommandHelper.SetCommandHandlers("SmtBendUpCreateJoggle",
											   SmtBendUpCreateJoggle_Execute,
											   SmtBendUpCreateJoggle_Update, add);
			UICommandHelper.SetCommandHandlers("SmtBendUpCreateBead",
											   SmtBendUpCreateBead_Execute,
											   SmtBendUpCreateBead_Update, add);
			UICommandHelper.SetCommandHandlers("SmtBendUpCreateCrossBreak",
											   SmtBendUpCreateCrossBreak_Execute,
											   SmtBendUpCreateCrossBreak_Update, add);
			UICommandHelper.SetCommandHandlers("ToolGuideSmtBendUpOneEdge",
											   toolGuideSmtBendUpOneEdge_Execute,
											   toolGuideSmtBendUpOneEdge_Update, add);
			UICommandHelper.SetCommandHandlers("ToolGuideSmtBendUpTwoEdges",
											   toolGuideSmtBendUpTwoEdges_Execute,
											   toolGuideSmtBendUpTwoEdges_Update, add);
			UICommandHelper.SetCommandHandlers("ToolGuideSmtBendUpSelectCurves",
											   toolGuideSmtBendUpSelectCurves_Execute,
											   toolGuideSmtBendUpSelectCurves_Update, add);
			UICommandHelper.SetCommandHandlers("ToolGuideSmtBendUpSelectAnchor",
											   toolGuideSmtBendUpSelectAnchor_Execute,
											   toolGuideSmtBendUpSelectAnchor_Update, add);
			UICommandHelper.SetCommandHandlers("ToolGuideSmtBendUpComplete",
											   toolGuideSmtBendUpComplete_Execute,
											   toolGuideSmtBendUpComplete_Update, add);
		}

		/// <summary>
		/// Picking the current type again does nothing; switching types updates the panel and then
		/// discards all placed lines.
		/// </summary>
		private void ExecuteCreateObjectType(CreateObjectType objectType)
		{
			if (!IsActive)
				return;
			if (createObjectType == objectType)
				return;
			createObjectType = objectType;
			EnableOptionsPanelControls();
			ResetState();
		}

		/// <summary>
		/// Checked marks the command that matches the current type.
		/// </summary>
		private void UpdateCreateObjectType(object sender, CreateObjectType objectType,
											bool enabled)
		{
			if (!IsActive)
				return;
			((UICommand)sender).Enabled = enabled;
			((UICommand)sender).Checked = createObjectType == objectType;
		}

		private void SmtBendUpCreateBend_Execute(object sender,
												 UICommandEventArgs e)
		{
			ExecuteCreateObjectType(CreateObjectType.Bend);
		}

		private void SmtBendUpCreateBend_Update(object sender, EventArgs e)
		{
			UpdateCreateObjectType(sender, CreateObjectType.Bend, true);
		}

		private void SmtBendUpCreateJoggle_Execute(object sender,
												   UICommandEventArgs e)
		{
			ExecuteCreateObjectType(CreateObjectType.Joggle);
		}

		/// <summary>
		/// Joggles, beads and cross breaks are not offered on an unfolded part.
		/// </summary>
		private void SmtBendUpCreateJoggle_Update(object sender, EventArgs e)
		{
			UpdateCreateObjectType(sender, CreateObjectType.Joggle,
								   !IsUnFoldedSheetMetalPart);
		}

		private void SmtBendUpCreateBead_Execute(object sender,
												 UICommandEventArgs e)
		{
			ExecuteCreateObjectType(CreateObjectType.Bead);
		}

		private void SmtBendUpCreateBead_Update(object sender, EventArgs e)
		{
			UpdateCreateObjectType(sender, CreateObjectType.Bead,
								   !IsUnFoldedSheetMetalPart);
		}

		private void SmtBendUpCreateCrossBreak_Execute(object sender,
													   UICommandEventArgs e)
		{
			ExecuteCreateObjectType(CreateObjectType.CrossBreak);
		}

		private void SmtBendUpCreateCrossBreak_Update(object sender, EventArgs e)
		{
			UpdateCreateObjectType(sender, CreateObjectType.CrossBreak,
								   !IsUnFoldedSheetMetalPart);
		}

		/// <summary>
		/// Returns to line placement with the splitter that runs perpendicular to one edge.
		/// </summary>
		private void toolGuideSmtBendUpOneEdge_Execute(object sender,
													   UICommandEventArgs e)
		{
			if (!IsActive)
				return;
			mode = ToolMode.PlaceLines;
			SplitterType = SplitterType.LinearPerpendicularToEdge;
		}

		/// <summary>
		/// Also shown as checked while the joggle side is chosen, since the lines are still being
		/// placed.
		/// </summary>
		private void toolGuideSmtBendUpOneEdge_Update(object sender, EventArgs e)
		{
			if (!IsActive)
				return;
			((UICommand)sender).Enabled = true;
			((UICommand)sender).Checked = (mode == ToolMode.PlaceLines || mode == ToolMode.SelectJoggleSide) &&
				SplitterType == SplitterType.LinearPerpendicularToEdge;
		}

		private void toolGuideSmtBendUpTwoEdges_Execute(object sender,
														UICommandEventArgs e)
		{
			if (!IsActive)
				return;
			mode = ToolMode.PlaceLines;
			SplitterType = SplitterType.LinearExtendPoints;
		}

		private void toolGuideSmtBendUpTwoEdges_Update(object sender, EventArgs e)
		{
			if (!IsActive)
				return;
			((UICommand)sender).Enabled = true;
			((UICommand)sender).Checked = (mode == ToolMode.PlaceLines || mode == ToolMode.SelectJoggleSide) &&
				SplitterType == SplitterType.LinearExtendPoints;
		}

		private void toolGuideSmtBendUpSelectCurves_Execute(object sender,
															UICommandEventArgs e)
		{
			if (!IsActive)
				return;
			mode = ToolMode.SelectCurves;
		}

		/// <summary>
		/// Curve selection is offered for bends, and for joggles once an anchor is chosen.
		/// </summary>
		private void toolGuideSmtBendUpSelectCurves_Update(object sender, EventArgs e)
		{
			if (!IsActive)
				return;
			UICommand cmd = ((UICommand)sender);
			cmd.Enabled = bendObjects.Count > 0;
			bool enabled;
			switch (createObjectType)
			{
				case CreateObjectType.Bend:
					enabled = bendObjects.Count > 0;
					break;
				case CreateObjectType.Joggle:
					enabled = bendObjects.Count > 0 && !anchorSelection.IsEmpty;
					break;
				case CreateObjectType.Bead:
				case CreateObjectType.CrossBreak:
					enabled = false;
					break;
				default:
					enabled = false;
					break;
			}
			cmd.Enabled = enabled;

			cmd.Checked = mode == ToolMode.SelectCurves;
		}

		private void toolGuideSmtBendUpSelectAnchor_Execute(object sender,
															UICommandEventArgs e)
		{
			if (!IsActive)
				return;
			mode = ToolMode.SelectAnchor;
		}

		/// <summary>
		/// Anchor selection is offered for bends, and for joggles once a side is chosen.
		/// </summary>
		private void toolGuideSmtBendUpSelectAnchor_Update(object sender, EventArgs e)
		{
			if (!IsActive)
				return;
			UICommand cmd = ((UICommand)sender);
			cmd.Enabled = bendObjects.Count > 0;
			bool enabled;
			switch (createObjectType)
			{
				case CreateObjectType.Bend:
					enabled = bendObjects.Count > 0;
					break;
				case CreateObjectType.Joggle:
					enabled = bendObjects.Count > 0 && !joggleSideSelection.IsEmpty;
					break;
				case CreateObjectType.Bead:
				case CreateObjectType.CrossBreak:
					enabled = false;
					break;
				default:
					enabled = false;
					break;
			}
			cmd.Enabled = enabled;
			cmd.Checked = mode == ToolMode.SelectAnchor;
		}

		/// <summary>
		/// Every line's part must resolve to a sheet-metal behavior, directly or through its unfold
		/// info; an empty list is rejected.
		/// </summary>
		private bool AreBendableParts(ICollection<BendUpSheetMetalCommand.BendLine> bendLines)
		{
			if (bendLines.Count == 0)
				return false;
			foreach (BendUpSheetMetalCommand.BendLine line in bendLines)
			{
				IPart part = line.Face.GetParent<IPart>();
				if (part == null)
					return false;
				ISheetMetalBehavior behavior = null;
				if (part.Type == PartType.SheetMetal)
				{
					behavior = SheetMetalBehavior.GetBehavior(part);
				}
				else if (part.Type == PartType.Unfold)
				{
					ISheetMetalUnfoldInfo unfoldInfo =
						SheetMetalUnfoldInfo.GetUnfoldInfo(part);
					if (unfoldInfo != null)
						behavior = SheetMetalBehavior.GetBehavior(unfoldInfo.FoldedPart);
				}
				if (behavior == null)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Builds lines from the bends, skipping those with no direction; a line carries the bend
		/// axis only when it has no split segment. The allowance is passed as an override only when
		/// it is not the default. The snapshot is taken before the command runs; the staged
		/// completion resets the handler and records an undo step from that snapshot to the new
		/// state.
		/// </summary>
		private void toolGuideSmtBendUpComplete_Execute(object sender,
														UICommandEventArgs e)
		{
			if (!IsActive)
				return;

			GeometryCommandOptions commandOptions = new GeometryCommandOptions(false, false,
																			   false,
																			   false);
			List<BendUpSheetMetalCommand.BendLine> bendLines =
				new List<BendUpSheetMetalCommand.BendLine>();
			foreach (SmtBaseBendUIObject obj in bendObjects)
			{
				if (obj.Direction == BendUpSheetMetalCommand.BendDirection.None)
					continue;

				BendUpSheetMetalCommand.BendLine line =
					new BendUpSheetMetalCommand.BendLine
						{
							Face = obj.Face,
							TrimmedCurve =
								obj.SplitSegment == null ? obj.BendAxis : null,
							SplitSegment = obj.SplitSegment,
							Direction = obj.BendDirection,
							BendUiObj = obj
						};
				bendLines.Add(line);
			}

			// With no bends, nothing is executed even though the lines were built.
			if (bendObjects.Count == 0)
				return;
			if (!AreBendableParts(bendLines))
				return;

			// pull the existing curves up
			PullResults results = new PullResults();

			double angle = optionsGroup.BendAngleInput.Value;
			double radius = createObjectType == CreateObjectType.Bead
								? optionsGroup.BeadRadiusInput.Value
								: GetEffectiveBendRadius();
			double? veeDieWidth =
				GetVeeDieWidthValue(optionsGroup.VeeDieWidthInput.Value);
			double? bendAllowanceOverride = null;
			if (!optionsGroup.BendAllowanceInput.IsDefault)
				bendAllowanceOverride = optionsGroup.BendAllowanceInput.Value;

			ICommand command = GetCommand(bendLines, commandOptions, angle, radius,
										  veeDieWidth, bendAllowanceOverride,
										  anchorSelection, results);
			SmtBendUpHandler.HandlerUndoState oldState = GetState();
			Session.Current.ExecuteCommandInStages(command, () =>
																{
																	ResetState();
																	this.AddUIStateUndoAction(
																		oldState, GetState());
																	return true;
																});
		}

		private void toolGuideSmtBendUpComplete_Update(object sender, EventArgs e)
		{
			if (!IsActive)
				return;
			((UICommand)sender).Enabled = CanComplete;
		}

		/// <summary>
		/// Looks for a different occurrence of the same master part already in parts. Example: with
		/// instance A seen and instance B of the same master now processed, exactPart is A.
		/// </summary>
		private bool SameMasterPart(ICollection<IPart> parts, IPart partOcc,
									out IPart exactPart)
		{
			exactPart = null;
			foreach (IPart part in parts)
			{
				if (part != partOcc && part.GetMaster<IPart>() == partOcc.GetMaster<IPart>())
				{
					exactPart = part;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Groups bend lines by part. A line on a further occurrence of a master part already
		/// present is re-expressed on the first occurrence found: curves are moved back to master
		/// and then into that occurrence, and faces and edges are swapped for their equivalents
		/// there. The anchor point and anchor face are moved the same way, so each master part is
		/// bent only once.
		/// </summary>
		private IMultiValueDictionary<IPart, BendUpSheetMetalCommand.BendLine> SortBendLines(
			ICollection<BendUpSheetMetalCommand.BendLine> bendLines, INominalFace anchorFace,
			Point3D? anchorPoint, out INominalFace newAnchorFace, out Point3D? newAnchorPoint)
		{
			newAnchorFace = anchorFace;
			newAnchorPoint = anchorPoint;
			MultiValueDictionary<IPart, BendUpSheetMetalCommand.BendLine> partNomBendUpsMap =
				new MultiValueDictionary<IPart, BendUpSheetMetalCommand.BendLine>();
			foreach (BendUpSheetMetalCommand.BendLine nomBendUp in bendLines)
			{
				IPart part = nomBendUp.Face.GetParent<IPart>();
				IPart targetPart;
				if (SameMasterPart(partNomBendUpsMap.Keys, part, out targetPart))
				{
					// Occurrence-to-master matrix; combined below as transformToFolded * tfm, so
					// tfm acts first.
					Matrix tfm = TransformOcc.GetTransformFromMaster(part).Inverse;
					Matrix transformToFolded =
						TransformOcc.GetTransformFromMaster(targetPart);
					INominalFace transformedFace =
						Occurrence.GetEquivalentOccurrence<INominalFace>(targetPart,
																		 nomBendUp.Face.GetMaster
																			 <INominalFace>());
					ITrimmedCurve transformedCurve = null;
					ISegment transformedSegment = null;
					if (nomBendUp.TrimmedCurve != null)
						transformedCurve = TrimmedCurve.Create(nomBendUp.TrimmedCurve,
							transformToFolded * tfm);
					if (nomBendUp.SplitSegment != null)
					{
						INominalEdge nomEdge = nomBendUp.SplitSegment as INominalEdge;
						if (nomEdge != null)
							transformedSegment =
								Occurrence
									.GetEquivalentOccurrence<INominalEdge>(
										targetPart, nomEdge.GetMaster<INominalEdge>());
						else
						{
							ITrimmedCurve curve;
							if (nomBendUp.SplitSegment.TryGetTrimmedCurve(out curve))
								transformedCurve =
									TrimmedCurve.Create(curve,
										transformToFolded * tfm);
						}
					}
					BendUpSheetMetalCommand.BendLine tfoBendLine =
						new BendUpSheetMetalCommand.BendLine
							{
								Face = transformedFace,
								TrimmedCurve = transformedCurve,
								SplitSegment = transformedSegment,
								Direction = nomBendUp.Direction,
								BendUiObj = nomBendUp.BendUiObj
							};
					partNomBendUpsMap.Add(targetPart, tfoBendLine);
					// The anchor point is moved only when it lies on this line's face.
					if (anchorPoint != null &&
						nomBendUp.Face.ContainsPoint(anchorPoint.Value))
						newAnchorPoint = transformToFolded * tfm * anchorPoint.Value;
					if (anchorFace != null &&
						anchorFace.GetParent<IPart>() == part)
						newAnchorFace =
							Occurrence.GetEquivalentOccurrence<INominalFace>(
								targetPart, anchorFace.GetMaster<INominalFace>());
				}
				else
					partNomBendUpsMap.Add(part, nomBendUp);
			}
			return partNomBendUpsMap;
		}

		/// <summary>
		/// False for a null point; true when any line's face contains it.
		/// </summary>
		private bool ContainsAnchorPoint(ICollection<BendUpSheetMetalCommand.BendLine> bendLines,
										 Point3D? anchorPoint)
		{
			if (anchorPoint == null)
				return false;
			foreach (BendUpSheetMetalCommand.BendLine line in bendLines)
			{
				if (line.Face.ContainsPoint(anchorPoint.Value))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Builds the command for the current object type; null is returned for a joggle without a
		/// usable anchor or side selection, and for unknown types.
		/// </summary>
		protected virtual ICommand GetCommand(
			ICollection<BendUpSheetMetalCommand.BendLine> bendLines,
			GeometryCommandOptions commandOptions,
			double bendAngle, double bendRadius, double? veeDieWidth,
			double? bendAllowanceOverride,
			SelectionPoint curAnchorSelection,
			PullResults results)
		{
			CreateObjectType objType = createObjectType;
			switch (objType)
			{
				case CreateObjectType.Bend:
					INominalFace face = curAnchorSelection.Target as INominalFace;
					BendParams bendParams = new BendParams(bendAngle, bendRadius,
														   bendAllowanceOverride,
														   veeDieWidth);

					// With custom handlers, more than one bend and at least one override, each
					// part's lines are split into groups sharing face, direction, a collinear
					// axis, angle, radius and allowance override. One bend command is built per
					// group from the first member's values, with the anchor given only to the part
					// that holds it.
					if (HasCustomBendHandlers && bendObjects.Count > 1)
					{
						if (bendLines.Any(b => ((SmtBaseBendUIObject)b.BendUiObj).HasCustomValueOverride))
						{
							INominalFace anchorFace;

							Point3D? anchorPoint;
							IMultiValueDictionary<IPart, BendUpSheetMetalCommand.BendLine>
								partMap = SortBendLines(bendLines, face,
														curAnchorSelection.RefinedPoint,
														out anchorFace,
														out anchorPoint);
							List<ICommand> commands = new List<ICommand>();
							foreach (KeyValuePair<IPart, ICollection<BendUpSheetMetalCommand.BendLine>>
								 part in partMap)
							{
								IPart p = part.Key;
								ICollection<BendUpSheetMetalCommand.BendLine> pbendLines = part.Value;

								bool legit = ContainsAnchorPoint(pbendLines, anchorPoint);

								List<ICollection<BendUpSheetMetalCommand.BendLine>> grouped = new List<ICollection<BendUpSheetMetalCommand.BendLine>>();
								ICollection<BendUpSheetMetalCommand.BendLine> linesToGroup = new List<BendUpSheetMetalCommand.BendLine>();
								// Each pass starts a group with the first ungrouped line, adds
								// matching lines and closes the group at the last line. Example: A
								// and B collinear with equal values, C different; the first pass
								// gives {A,B}, the second {C}, and the count 3 then ends the loop.
								while (grouped.SelectMany(b => b).Count() != pbendLines.Count)
								{
									foreach (var obj in pbendLines)
									{
										// make sure not in a group already
										if (!grouped.SelectMany(b => b).Contains(obj))
										{
											// see if in linestogroup already so at least has 1
											if (!linesToGroup.Any())
											{
												linesToGroup.Add(obj);
											}
											else
											{
												BendUpSheetMetalCommand.BendLine temp = linesToGroup.First();
												SmtBaseBendUIObject uiFirstLine = (SmtBaseBendUIObject)temp.BendUiObj;
												SmtBaseBendUIObject uiCurLine = (SmtBaseBendUIObject)obj.BendUiObj;

												ILine firstLine = (uiFirstLine.BendAxis.Curve as ILine);
												ILine curLine = (uiCurLine.BendAxis.Curve as ILine);
												if (obj.Face == temp.Face && obj.Direction== temp.Direction )
												{
													var vec = curLine.Direction;
													if (vec.IsParallelTo(firstLine.Direction) && firstLine.ContainsPoint(curLine.Origin))
													{
														if (uiCurLine.Angle.Equals(uiFirstLine.Angle))
														{
															if (uiCurLine.Radius.Equals(uiFirstLine.Radius))
															{
																if (uiCurLine.BendAllowanceOverride == uiFirstLine.BendAllowanceOverride)
																{
																	linesToGroup.Add(obj);
																}
															}
														}
													}
												}
											}
										}
										if (pbendLines.Last().Equals(obj) && linesToGroup.Any())
										{
											grouped.Add(linesToGroup);
											linesToGroup = new List<BendUpSheetMetalCommand.BendLine>();
										}
									}
								}

								foreach (var group in grouped)
								{
									SmtBaseBendUIObject bUiobj = (SmtBaseBendUIObject)group.First().BendUiObj;
									BendParams bParams = new BendParams(bUiobj.Angle,
																		bUiobj.Radius,
																		bUiobj.BendAllowanceOverride,
																		veeDieWidth);

									BendUpSheetMetalCommand command =
										new BendUpSheetMetalCommand(Window.RootContext,
																	commandOptions,
																	anchorFace != null && anchorFace.GetParent<IPart>() == p ? anchorFace : null,
																	legit ? anchorPoint : null,
																	group, WrapCurves,
																	bParams,
																	true,
																	results);
									commands.Add(command);
								}
							}
							return CommandArrayCommand.MakeCommandFromCommands(commands, null);
						}
					}

					// Without custom grouping, a single part gets one command with all lines;
					// several parts get one command each, combined into one.
					INominalFace anchorFaceNotCustom;
					Point3D? anchorPointNotCustom;
					IMultiValueDictionary<IPart, BendUpSheetMetalCommand.BendLine>
						partMapNotCustom = SortBendLines(bendLines, face,
												curAnchorSelection.RefinedPoint,
												out anchorFaceNotCustom,
												out anchorPointNotCustom);
					if (partMapNotCustom.KeyCount == 1)
						return new BendUpSheetMetalCommand(Window.RootContext, commandOptions,
														   anchorFaceNotCustom,
														   anchorPointNotCustom,
														   partMapNotCustom.Values, WrapCurves,
														   bendParams, true, results);
					else
					{
						List<ICommand> commands = new List<ICommand>();
						foreach (KeyValuePair<IPart, ICollection<BendUpSheetMetalCommand.BendLine>>
							pair in partMapNotCustom)
						{
							IPart p = pair.Key;
							bool legit = ContainsAnchorPoint(pair.Value, anchorPointNotCustom);
							BendUpSheetMetalCommand command =
								new BendUpSheetMetalCommand(Window.RootContext, commandOptions,
															anchorFaceNotCustom != null && anchorFaceNotCustom.GetParent<IPart>() == p ? anchorFaceNotCustom : null,
															legit ? anchorPointNotCustom : null,
															pair.Value, WrapCurves,
															bendParams, true, results);
							commands.Add(command);
						}
						return CommandArrayCommand.MakeCommandFromCommands(commands, null);
					}
				// Each joggle line is given a trimmed curve, taken from its edge or its segment,
				// when it lacks one.
				case CreateObjectType.Joggle:
					List<BendUpSheetMetalCommand.BendLine> joggleBendLines =
						new List<BendUpSheetMetalCommand.BendLine>();
					foreach (BendUpSheetMetalCommand.BendLine line in bendLines)
					{
						BendUpSheetMetalCommand.BendLine modLine = line;
						if (modLine.TrimmedCurve == null)
						{
							INominalEdge edge = modLine.SplitSegment as INominalEdge;
							if (edge != null)
								modLine.TrimmedCurve = TrimmedCurve.Create(edge.ModelerEdge,
																		   Matrix.Identity);
							else
							{
								ITrimmedCurve curve;
								if (modLine.SplitSegment.TryGetTrimmedCurve(out curve))
									modLine.TrimmedCurve = curve;
							}
						}
						joggleBendLines.Add(modLine);
					}

					INominalFace nomFace;
					Point3D point;
					if (!TryGetFaceAndPointFromSelection(curAnchorSelection, out nomFace, 
														 out point))
						return null;

					// The joggle-side point is required unless LegacyBehavior.IsLegacy returns
					// true for the given value, in which case none is passed.
					Point3D? joggleSideAnchorPoint;
					if (LegacyBehavior.IsLegacy(1.253))
						joggleSideAnchorPoint = null;
					else
					{
						INominalFace jsAnchorFace;
						Point3D jsAnchorPoint;
						if (!TryGetFaceAndPointFromSelection(joggleSideSelection,
															 out jsAnchorFace,
															 out jsAnchorPoint))
							return null;
						joggleSideAnchorPoint = jsAnchorPoint;
					}

					JoggleParams joggleParams = new JoggleParams(bendAngle, bendRadius,
																 bendAllowanceOverride,
																 optionsGroup.JoggleHeightInput
																	 .Value,
																 point,
																 nomFace,
																 joggleSideAnchorPoint,
																 joggleBendLines);

					return new CreateSheetMetalJoggleCommand(Window.RootContext, joggleParams,
															 WrapCurves, commandOptions,
															 results);
				// Up maps to inward and every other direction to outward. The path comes from the
				// line's curve, the master edge or the segment's curve, and lines without a path
				// are skipped. Both the ledge and the radius take the bead radius input.
				case CreateObjectType.Bead:
					MultiValueDictionary<INominalFace, BeadCurve> nomFaceToCurveMap =
						new MultiValueDictionary<INominalFace, BeadCurve>();
					foreach (BendUpSheetMetalCommand.BendLine line in bendLines)
					{
						if (line.Direction == BendUpSheetMetalCommand.BendDirection.None)
							continue;
						BeadCurve curve = new BeadCurve
							{
								Direction = line.Direction ==
											BendUpSheetMetalCommand.BendDirection.Up
												? BeadDirection.Inward
												: BeadDirection.Outward
							};
						if (line.TrimmedCurve == null)
						{
							if (line.SplitSegment == null)
								continue;
							INominalEdge edge = line.SplitSegment as INominalEdge;
							if (edge != null)
								curve.Path = edge.GetMaster<INominalEdge>().ModelerEdge;
							else
							{
								ITrimmedCurve tmpCurve;
								if (!line.SplitSegment.TryGetTrimmedCurve(out tmpCurve))
									continue;
								curve.Path = tmpCurve;
							}
						}
						else
							curve.Path = line.TrimmedCurve;
						nomFaceToCurveMap.Add(line.Face, curve);
					}
					double ledge = optionsGroup.BeadRadiusInput.Value;
					double radius = ledge;
					double roundRadius = optionsGroup.BeadRoundRadiusInput.Value;
					return new CreateSheetMetalBeadCommand(Window,
														   nomFaceToCurveMap,
														   BeadStyle.Round, ledge,
														   radius,
														   roundRadius);
				case CreateObjectType.CrossBreak:
					return new CreateSheetMetalCrossBreakCommand(Window.RootContext, commandOptions,
																 bendLines);
				default:
					return null;
			}
		}

		/// <summary>
		/// Fails, with null face and origin point, when the selection is empty, not a face, or has
		/// no refined point.
		/// </summary>
		private static bool TryGetFaceAndPointFromSelection(SelectionPoint selectionPoint,
															out INominalFace nomFace,
															out Point3D point)
		{
			nomFace = null;
			point = Point3D.Origin;
			if (selectionPoint.IsEmpty)
				return false;
			nomFace = selectionPoint.Target as INominalFace;
			if (nomFace == null)
				return false;
			if (selectionPoint.RefinedPoint == null)
				return false;
			point = selectionPoint.RefinedPoint.Value;
			return true;
		}

		/// <summary>
		/// Once the panel is initialized, the panel's vee die and allowance are used. Before that,
		/// the folded part's behavior supplies the first listed vee die width, or none for joggles.
		/// A CommandException posts its message once, and any failure drops the bends and returns
		/// false.
		/// </summary>
		private bool ComputeDefaultBendAllowance(INominalFace nomFace,
												 out double? veeDieWidth,
												 out double bendAllowance)
		{
			veeDieWidth = null;
			bendAllowance = 0.0;
			if (nomFace == null)
				return false;
			if (optionsGroup.Initialized)
			{
				veeDieWidth = GetVeeDieWidthValue(optionsGroup.VeeDieWidthInput.Value);
				bendAllowance = optionsGroup.BendAllowanceInput.Value;
				return true;
			}
			IPart part = nomFace.GetParent<IPart>();
			if (part.Type == PartType.Unfold)
				part = SheetMetalUnfoldInfo.GetUnfoldInfo(part).FoldedPart;
			ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(part);
			if (behavior == null)
				return false;

			IList<string> veeDieWidths = GetVeeDieWidthValues(behavior);
			if (veeDieWidths.Count > 0)
			{
				veeDieWidth =
					GetVeeDieWidthValue(createObjectType == CreateObjectType.Joggle
											? string.Empty
											: veeDieWidths[0]);
			}

			double bendDeduction;
			try
			{
				if (SheetMetalBendGeometry.ComputeBendAllowance(behavior, optionsGroup.BendAngleInput.Value,
																veeDieWidth,
																GetEffectiveBendRadius(),
																behavior.Thickness,
																out bendAllowance,
																out bendDeduction))
					return true;
			}
			catch (CommandException commandException)
			{
				PostUniqueStatusMesssage(commandException.Message);
			}
			ClearBendObjects();
			return false;
		}

		/// <summary>
		/// Curves are mapped back to master space only to test them against the master face; those
		/// along its edges are not drawn. Each drawn curve gets a wide translucent white halo under
		/// a thinner dark line, plus bend-extent boundaries for every type except cross breaks.
		/// </summary>
		private void DrawLines(IGraphics graphics, INominalFace nomFace,
							   ICollection<ITrimmedCurve> trimmedCurves)
		{
			Matrix inv = TransformOcc.GetTransformFromMaster(nomFace).Inverse;
			double? veeDieWidth;
			double bendAllowance;
			if (!ComputeDefaultBendAllowance(nomFace, out veeDieWidth, out bendAllowance))
				return;

			foreach (ITrimmedCurve curve in trimmedCurves)
			{
				if (
					!BendUpSheetMetalCommand.AreCoincidentWithEdgeOfFace(
						inv.IsIdentity ? curve : TrimmedCurve.Create(curve, inv),
						nomFace.GetMaster<INominalFace>().ModelerFace))
				{
					Point3D[] polyline =
						curve.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality);
					graphics.DrawLine(polyline, 5f,
									  Color.FromArgb(75, Color.White), false);
					graphics.DrawLine(polyline, 3f,
									  Color.FromArgb(100, Color.Black), false);

					// Planar preview
					if (nomFace != null && createObjectType != CreateObjectType.CrossBreak)
					{
						foreach (ITrimmedCurve boundaryCurve in
							SmtBaseBendUIObject.GetBoundaryCurves(nomFace, curve,
																  BendUpSheetMetalCommand
																	  .BendDirection.Up,
																  optionsGroup.BendAngleInput
																	  .Value,
																  createObjectType ==
																  CreateObjectType.Bead
																	  ? optionsGroup.BeadRadiusInput
																							.Value
																	  : GetEffectiveBendRadius(),
																  veeDieWidth,
																  bendAllowance, createObjectType))
						{
							Point3D[] borderPolyline =
								boundaryCurve.GetPolyline(
									(PolylineAccuracy)GraphicsSceneContext.TessellationQuality);
							graphics.DrawLine(borderPolyline, 3f,
											  Color.FromArgb(75,
															 Color.White),
											  false);
							graphics.DrawLine(borderPolyline,
											  LineAppearance
												  .SheetMetalBendExtentLineInner);
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws from the per-face map when it has entries, so coplanar faces show their bends too;
		/// joggles and an empty map draw only the given curves on the target face.
		/// </summary>
		protected override void RenderSplitCurves(IGraphics graphics, double pixelSize,
												   bool highLight,
												   INominalFace targetNomFace,
												   ICollection<ITrimmedCurve> trimmedCurves)
		{
			if (nomFaceOccToCurves.Count == 0 || createObjectType == CreateObjectType.Joggle)
			{
				DrawLines(graphics, targetNomFace, trimmedCurves);
				return;
			}

			foreach (KeyValuePair<INominalFace, ICollection<ITrimmedCurve>> pair in nomFaceOccToCurves)
			{
				DrawLines(graphics, pair.Key, pair.Value);
			}
		}

		/// <summary>
		/// The one-edge and two-edge buttons form a horizontal group, followed by curve selection,
		/// anchor selection and complete.
		/// </summary>
		public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
		{
			List<UICommand> cmds =
				new List<UICommand>
					{
						UICommandManager.Instance.GetUICommand("ToolGuideSmtBendUpOneEdge"),
						UICommandManager.Instance.GetUICommand("ToolGuideSmtBendUpTwoEdges")
					};
			dialog.AddButtonGroup(cmds, ButtonGroupAlignment.Horizontal);
			dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSmtBendUpSelectCurves"));
			dialog.AddButton(
				UICommandManager.Instance
								.GetUICommand("ToolGuideSmtBendUpSelectAnchor"));
			dialog.AddButton(
				UICommandManager.Instance.GetUICommand("ToolGuideSmtBendUpComplete"));
		}

		string lastPostedStatusMessge;

		/// <summary>
		/// Posts only when the message differs, ignoring case, from the last one posted, so
		/// repeated failures during hovering are reported once.
		/// </summary>
		private void PostUniqueStatusMesssage(string msg)
		{
			if (string.Compare(lastPostedStatusMessge, msg, true) != 0)
			{
				lastPostedStatusMessge = msg;
				Session.Current.StatusQueue.ReportStatus(msg);
			}
		}

		/// <summary>
		/// The list is cleared first, so every early exit leaves no offset curves. A joggle with
		/// bends, a side pick and one shared part with a behavior is required. Each bend with a
		/// direction adds its offset curves from the side point; a bend without an axis stops the
		/// loop, keeping curves already added. A CommandException posts its message and drops the
		/// bends.
		/// </summary>
		private void UpdateOtherJoggleCurves()
		{
			otherJoggleCurves.Clear();
			if (createObjectType != CreateObjectType.Joggle)
				return;

			// Not enough to compute on
			if (BendObjects.Count == 0 || joggleSideSelection.IsEmpty)
				return;

			IPart part;
			if (!BendObjects.TryGetCommonValue(bendObject => bendObject.Face.GetParent<IPart>(), out part))
				return;
			ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(part);
			if (behavior == null)
				return;

			double angle = optionsGroup.BendAngleInput.Value;
			double radius = GetEffectiveBendRadius();
			double height = optionsGroup.JoggleHeightInput.Value;
			double? bendAllowanceOverride = null;
			if (optionsGroup.Initialized && !optionsGroup.BendAllowanceInput.IsDefault)
				bendAllowanceOverride = optionsGroup.BendAllowanceInput.Value;

			INominalFace nomFace;
			Point3D point;
			if (!TryGetFaceAndPointFromSelection(joggleSideSelection, out nomFace, out point))
				return;

			try
			{
				foreach (SmtBaseBendUIObject bendObject in BendObjects)
				{
					if (bendObject.Direction != BendUpSheetMetalCommand.BendDirection.None)
					{
						if (bendObject.BendAxis == null)
							return;

						List<ITrimmedCurve> unusedCurves1 = new List<ITrimmedCurve>();
						List<ITrimmedCurve> joggleCurves = new List<ITrimmedCurve>();
						bool isCorrectSide;
						double yInset;
						if (CreateSheetMetalJoggleCommand.ComputeOffsetLine(behavior,
							new BendParams(angle, radius, bendAllowanceOverride),
							height, point, nomFace, bendObject.BendAxis, true,
							unusedCurves1, joggleCurves,
							out isCorrectSide, out yInset))
						{
							otherJoggleCurves.AddRange(joggleCurves);
						}
					}
				}
			}
			catch (CommandException commandException)
			{
				PostUniqueStatusMesssage(commandException.Message);
				ClearBendObjects();
			}
		}

		/// <summary>
		/// No further selection bucket follows this one.
		/// </summary>
		public SelectionBucket NextSelectionBucket
		{
			get { return null; }
		}

		/// <summary>
		/// Selection is controlled only while selecting curves.
		/// </summary>
		public bool? ControlSelection
		{
			get { return mode == ToolMode.SelectCurves; }
		}

		/// <summary>
		/// The BendObjects setter clones the list, so the snapshot holds no live objects.
		/// </summary>
		public HandlerUndoState GetState()
		{
			return new HandlerUndoState
			{
				BendObjects = bendObjects,
				AnchorSelection = anchorSelection,
				JoggleSideSelection = joggleSideSelection,
				Mode = mode
			};
		}

		/// <summary>
		/// Clones again when restoring so the same snapshot can be applied more than once. The
		/// selections are assigned after ClearBendObjects, which would otherwise empty the joggle
		/// side.
		/// </summary>
		public void RestoreState(HandlerUndoState state)
		{
			ClearBendObjects();
			foreach (var bendObject in state.BendObjects)
			{
				var clone = bendObject.Clone();
				AddBendObject(clone);
			}

			anchorSelection = state.AnchorSelection;
			joggleSideSelection = state.JoggleSideSelection;
			mode = state.Mode;
		}

		/// <summary>
		/// Adds the object both to the window's UI tree and to this handler's list.
		/// </summary>
		private void AddBendObject(SmtBaseBendUIObject bendObject)
		{
			Window.RootUIObject.Add(bendObject);
			bendObjects.Add(bendObject);
		}

		/// <summary>
		/// Removes each bend from the UI tree, disposes it and empties the list. The joggle side is
		/// dropped and the anchor bodies are rebuilt, and with no bends left no body is built.
		/// </summary>
		protected void ClearBendObjects()
		{
			foreach (SmtBaseBendUIObject bendObject in bendObjects)
			{
				Window.RootUIObject.Remove(bendObject);
				bendObject.Dispose();
			}
			bendObjects.Clear();
			joggleSideSelection = SelectionPoint.Empty;

			UpdateAnchorBodies();
		}

		public SmtBendUpHandler(SmtBaseSplitTool tool) : base(tool)
		{
		}

		/// <summary>
		/// Seeds the persistent option values before any handler enables its panel.
		/// </summary>
		static SmtBendUpHandler()
		{
			persistentBendAngle = DefaultBendAngle;
			persistentBendRadius = DefaultBendRadius;
			persistentBeadRadius = 0.002;
			persistentBeadRoundRadius = DefaultBendRadius;
		}
	}
}
