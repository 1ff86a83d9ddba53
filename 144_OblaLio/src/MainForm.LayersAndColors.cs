/*
 * Builds and drives the ribbon layer bar: a color button, a layer combo and line style and line
 * weight combos, each bound to a UI command, plus journal actions that carry color, opacity, line
 * style and line weight changes. InitializeLayerBar must run before
 * AddELMEVIKLineFormatComboBoxes, because that step resizes and places combos it creates.
 * UpdateLayerButtons scans the current selection, folds every selected object's color, fill
 * material, opacity, layer, line style and line weight into "single value or mixed" flags, and
 * pushes the result into the controls. The Execute methods turn picks into string arguments for
 * the journal actions and then invoke ValidateAttributeTableCommand.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.Ribbon;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
	public partial class MainForm : IMainForm
	{
		/// <summary>
		/// Returns early unless suppress is enabled or IsAIM is set, and unless the user setting
		/// allows the popup. suppressForPhysicsPopupShownOnce limits it to one showing per form.
		/// The popup is parented to the embedded window when there is one, and the cursor's screen
		/// position is converted into that parent's client coordinates.
		/// </summary>
		void IMainForm.ShowSuppressPopup(bool drawPointer)
		{
			if (!ApplicationHelper.Instance.EnableSuppress && !ApplicationHelper.Instance.IsAIM)
				return;
			if (!UserSettings.Default.ShowSuppressPopup || suppressForPhysicsPopupShownOnce)
				return;
			var parentWindow = ApplicationHelper.Instance.IsEmbedded && ApplicationHelper.Instance.EmbeddedWindow != null
				? ApplicationHelper.Instance.EmbeddedWindow
				: (Control)this;
			var screenPos = Cursor.Position;
			var clientPos = parentWindow.PointToClient(screenPos);
			SuppressForPhysicsPopup.Show(parentWindow, clientPos, drawPointer);
			// The flag is set only after Show returns, so a showing that throws is not counted.
			suppressForPhysicsPopupShownOnce = true;
		}

		/// <summary>
		/// Inserts the color button at index 0 so it comes before the container's other sub-items.
		/// It then hooks the "Color" command's Update event to UpdateLayerButtons and its
		/// ComponentAdded event to re-arm that update, and binds the button to the command.
		/// </summary>
		private void InitializeLayerBarColorButton()
		{
			colorButton = new ColorButton();
			colorButtonItemContainer.SubItems.Insert(0, colorButton);

			//Registering colorButton to the "Color" command to get change events
			UICommand colorCommand = UICommandManager.Instance.GetUICommand("Color");
			colorCommand.Update += UpdateLayerButtons;
			colorCommand.ComponentAdded += ColorCommand_ComponentAdded;

			UICommandManager.Instance.SetUICommand(colorButton, colorCommand);
		}

		private void InitializeLayerBar()
		{
			layerComboBox = new LayerComboBox();
			layerComboBox.Name = "layerComboBox";
			// The layer combo is as wide as the line style and line weight combos together, at the
			// same 22 pixel height.
			layerComboBox.FixedSize = new Size(lineStyleComboWidth + lineWeightComboWidth, 22);
			layerComboItemContainer.SubItems.Add(layerComboBox);

			//update the layerComboBox when the layer changed
			UICommand layerCommand = UICommandManager.Instance.GetUICommand("Layer");
			layerCommand.Update += UpdateLayerButtons;

			UICommandManager.Instance.SetUICommand(layerComboBox, layerCommand);

			#region Color journalactions
			// Each journal action is registered under its name with the journal action manager and
			// dispatches to the matching command's static JournalExecute. The Execute methods
			// below call OnExecute on these fields, so they must exist before any pick arrives.
			setColorJournalAction = new JournalExecutableAction("SetColorCommand", false);
			setColorJournalAction.Execute += SetColorCommand.JournalExecute;
			JournalManager.Instance.JournalActionManager.Add(setColorJournalAction);

			setColorTexturedJournalAction = new JournalExecutableAction("SetColorTexturedCommand", false);
			setColorTexturedJournalAction.Execute += SetColorTexturedCommand.JournalExecute;
			JournalManager.Instance.JournalActionManager.Add(setColorTexturedJournalAction);

			setOpacityJournalAction = new JournalExecutableAction("SetOpacityCommand", false);
			setOpacityJournalAction.Execute += SetOpacityCommand.JournalExecute;
			JournalManager.Instance.JournalActionManager.Add(setOpacityJournalAction);

			removeFaceColorOverrideJournalAction = new JournalExecutableAction("RemoveFaceColorOverrideCommand", false);
			removeFaceColorOverrideJournalAction.Execute += RemoveFaceColorOverrideCommand.JournalExecute;
			JournalManager.Instance.JournalActionManager.Add(removeFaceColorOverrideJournalAction);

			removeEdgeColorOverrideJournalAction = new JournalExecutableAction("RemoveEdgeColorOverrideCommand", false);
			removeEdgeColorOverrideJournalAction.Execute += RemoveEdgeColorOverrideCommand.JournalExecute;
			JournalManager.Instance.JournalActionManager.Add(removeEdgeColorOverrideJournalAction);
			#endregion

			//create the linestyle combo box
			lineStyleCombo = new LineStyleCombo(LineStyleCombo.MainImageCache, LineStyleCombo.MainOverridenImageCache);
			lineStyleCombo.FixedSize = new Size(lineStyleComboWidth, 22);
			lineStyleCombo.Name = "lineStyleComboBox";
			lineStyleCombo.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
			lineStyleCombo.ShowSameAs = true;
			lineStyleComboContainer.SubItems.Add(lineStyleCombo);
			// Binding is by command name here, while the color button and layer combo are bound to
			// UICommand objects fetched first.
			UICommandManager.Instance.SetUICommand(lineStyleCombo, "LineStyle");

			setLineStyleJournalAction = new JournalExecutableAction("SetLineStyleCommand", false);
			setLineStyleJournalAction.Execute += SetLineStyleCommand.JournalExecute;
			JournalManager.Instance.JournalActionManager.Add(setLineStyleJournalAction);

			//create the lineweight combo box
			lineWeightCombo = new LineWeightCombo(LineWeightCombo.MainImageCache, LineWeightCombo.MainOverridenImageCache);
			lineWeightCombo.FixedSize = new Size(lineWeightComboWidth, 22);
			lineWeightCombo.Name = "lineWeightComboBox";
			lineWeightCombo.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
			lineWeightCombo.ShowSameAs = true;
			lineWeightComboContainer.SubItems.Add(lineWeightCombo);
			UICommandManager.Instance.SetUICommand(lineWeightCombo, "ChangeLineWeight");

			setLineWeightJournalAction = new JournalExecutableAction("SetLineWeightCommand", false);
			setLineWeightJournalAction.Execute += SetLineWeightCommand.JournalExecute;
			JournalManager.Instance.JournalActionManager.Add(setLineWeightJournalAction);
			// Runs last because it resizes and may re-place lineStyleCombo and lineWeightCombo,
			// which must already exist.
			AddELMEVIKLineFormatComboBoxes();
		}

		private void AddELMEVIKLineFormatComboBoxes()
		{
			// Reduced licenses shrink both combos to a fixed 130 by 22 and activate the ELMEVIK
			// design tab.
			if (License.Instance.IsReducedELMEVIK)
			{
				int reducedComboWidth = 130;
				int reducedComboHeight = 22;
				lineStyleCombo.FixedSize = new Size(reducedComboWidth, reducedComboHeight);
				lineWeightCombo.FixedSize = new Size(reducedComboWidth, reducedComboHeight);

				// Reduced ELMEVIK licenses put the combos into the ELMEVIK design container instead; the
				// Count check keeps them from being added twice.
				if (RibbonManager.Instance.FindRibbonItem("elmevikDesignLaserParameterContainer2") is DevComponents.DotNetBar.ItemContainer elmevikDesignContainer2 &&
					//protection from adding LineStyleCombo twice. Does not happen due to current code design
					elmevikDesignContainer2.SubItems.Count == 0)
				{
					elmevikDesignContainer2.SubItems.Add(lineStyleCombo);
					elmevikDesignContainer2.SubItems.Add(lineWeightCombo);
				}
				// The tab is activated whether or not the design container was found.
				RibbonManager.Instance.ActivateRibbonTab(commandContainer.elmevikDesignTabCommand, true, true, false);
			}
			// Full ELMEVIK licenses keep the standard combo widths and the standard containers.
			if (License.Instance.IsELMEVIK && !License.Instance.IsReducedELMEVIK)
			{
				lineStyleCombo.FixedSize = new Size(lineStyleComboWidth, 22);
				lineWeightCombo.FixedSize = new Size(lineWeightComboWidth, 22);

				//protection from adding LineStyleCombo and LineWeightCombo twice. Does not happen due to current code design
				if (lineStyleComboContainer.SubItems.Count == 0)
					lineStyleComboContainer.SubItems.Add(lineStyleCombo);
				if (lineWeightComboContainer.SubItems.Count == 0)
					lineWeightComboContainer.SubItems.Add(lineWeightCombo);
			}
		}

		/// <summary>
		/// Enables or disables the layer and color commands and both line combos together. The
		/// color button follows the color command.
		/// </summary>
		private void EnableLayerCommands(bool enabled)
		{
			commandContainer.layerCommand.Enabled = enabled;
			commandContainer.colorCommand.Enabled = enabled;
			lineStyleCombo.Enabled = enabled;
			lineWeightCombo.Enabled = enabled;
		}

		/// <summary>
		/// Runs only while updateLayerButtons is set, and clears the flag on entry;
		/// ColorCommand_ComponentAdded sets it back. The sender is cast to the UICommand that
		/// raised Update. Each selected object's master is examined, and for every property the
		/// first value seen is kept until a differing one marks it mixed. The gathered state is
		/// then written to the layer text, the line combos and every ColorButton bound to the
		/// "Color" command.
		/// </summary>
		private void UpdateLayerButtons(object sender, EventArgs args)
		{
			if (!updateLayerButtons)
				return;
			updateLayerButtons = false;
			UICommand colorCommand = (UICommand)sender;
			IInteractionWindow window = ActiveWindow;

			// With no active window the color command and both combos are disabled, and the method
			// returns without touching the color button's state.
			if (window == null)
			{
				colorCommand.Enabled = false;

				// This prevents a NRE on exit
				if (lineStyleCombo != null)
				{
					lineStyleCombo.Enabled = false;
					lineWeightCombo.Enabled = false;
					lineWeightCombo.UpdateContents();
				}
				return;
			}

			IRootContext rootContext = ActiveRootContext;
			// The flag stays cleared when there is no root context, and no control is updated.
			if (rootContext == null)
				return;
			IHasVisualOverride styleContext = window.VisualOverrides;

			lineWeightCombo.UpdateContents();

			ISurfaceColor faceMaterial = null;
			ISurfaceColor originalFaceColor = null;
			ILayer parentLayer = rootContext.CurrentLayer;
			Color originalColor = parentLayer.Color;
			Color originalColorOverride = Color.Empty;
			bool objectOverride = false;
			bool parentOverrideMixed = false;
			Color? parentColor = null;
			Color? faceParentColor = null;
			ISurfaceColor faceParentFillMaterial = null;
			bool showRemoveOverride = false;
			bool faceOverride = false;
			bool edgeOverride = false;
			bool anyLayerSelected = false;
			// UpdateOpacity folds each color's alpha into this value: -2 until the first color,
			// then that alpha, or -1 once two alphas differ.
			int opacity = -2; //-2: first color, -1: mixed color
			bool colorMixed = false;
			bool parentOverride = false;
			bool parentColorMixed = false;
			bool faceParentColorMixed = false;
			bool colorOverridden = false;
			bool firstLineStyleOverride = false;
			bool lineStyleOverridden = false;
			bool lineWeightOverridden = false;
			bool firstLayerMixed = false;
			string firstLayerName = string.Empty;
			bool firstLineWeightOverride = false;
			Color firstColorValue = Color.Empty;
			ILayer firstLayer = null;

			ILineStyle currentLineStyle = null;
			LineWeight currentLineWeight = LineWeight.None;
			bool firstColor = true;
			bool firstLineStyle = true;
			bool lineStyleReadOnly = true;
			bool lineWeightReadOnly = true;
			bool canChangeLayer = !License.Instance.IsViewOnly;
			// When nothing layered is selected, the current layer's color is what the color button
			// shows.
			Color colorWithoutSelection = originalColor;
			var rootWindow = window as IHostWindow;
			var part = CurrentPartHelper.GetRootPart(rootWindow);
			IAbstractView appropriateView = rootWindow.ActiveView.GetAppropriateView(part);
			// The render list is built only when an appropriate view exists; without it the
			// render-list face and edge override checks are skipped.
			RenderList renderList = null;
			if (appropriateView != null)
			{
				RenderListBuildData buildData = new RenderListBuildData(appropriateView, rootWindow);
				renderList = appropriateView.GetRenderList(buildData);
			}

			foreach (IEvaluation eval in rootContext.Selection)
			{
				IEvaluation master = Occurrence.GetMaster<IEvaluation>(eval);
				// A selected component or part forces color and layer to count as mixed and shows
				// the remove override option.
				if (master is IComponent || master is IPart)
				{
					colorMixed = true;
					firstLayerMixed = true;
					anyLayerSelected = true;
					colorOverridden = true;
					showRemoveOverride = true;
				}
				ISurfaceColor objectFillMaterial = null;
				ISurfaceColor originalFillMaterial = null;

				IHasLayer parent;
				Color? colorOverride = null;
				IHasParentColorOverride hasParentColor = master as IHasParentColorOverride;
				// For objects whose color can come from a parent, the override is read through the
				// style context and the layered parent is their Parent. Fill materials are
				// compared against the first one seen: a red material followed by a blue one
				// clears faceMaterial and marks the color mixed.
				if (hasParentColor != null)
				{
					colorOverride = hasParentColor.GetOverrideColor(styleContext);
					parent = hasParentColor.Parent as IHasLayer;
					if (SurfaceColor.TryGetSurfaceColor(master, out objectFillMaterial))
					{
						UpdateOpacity(ref opacity, objectFillMaterial.Color);
						if (!colorMixed)
						{
							if (faceMaterial == null || objectFillMaterial.Equals(faceMaterial))
								faceMaterial = objectFillMaterial;
							else
							{
								faceMaterial = null;
								colorMixed = true;
							}
						}
					}
					// Parent fill materials are compared the same way. A mismatch sets
					// parentOverride, which later blanks OriginalColor and OriginalColorMaterial,
					// and it also stops this check for later objects.
					if (!parentOverride && SurfaceColor.TryGetSurfaceColor(parent, out originalFillMaterial))
					{
						if (originalFaceColor == null || originalFillMaterial.Equals(originalFaceColor))
							originalFaceColor = originalFillMaterial;
						else
						{
							originalFaceColor = null;
							parentOverride = true;
						}
					}
				}
				else
				{
					parent = master.GetParentOrSelf<IHasLayer>();
				}
				// Only objects with a parent that has a layer add color, layer and line values;
				// other objects can only contribute through the component and part case.
				if (parent != null && parent.Layer != null)
				{
					IHasColor hasColor = parent as IHasColor;
					anyLayerSelected = true;

					if (hasColor != null)
					{
						Color color;
						// if colorOverride is not Empty, then it should replace color
						if (colorOverride != null)
						{
							objectOverride = true;
							color = (Color)colorOverride;
							colorOverridden = true;
							showRemoveOverride = true;
						}
						else
						{
							color = AppearanceHelper.GetColor(hasColor, styleContext);
						}

						// For bodies and meshes, the parent's own fill material is read only if
						// the object itself gave none and the color is not yet mixed.
						if (parent is INominalBody || parent is IMesh)
						{
							// Bodies and meshes give their own fill material only when no fill
							// material was found on this object and the color is not yet mixed,
							// so a material seen earlier on the object takes priority.
							if (!colorMixed && objectFillMaterial == null && SurfaceColor.TryGetSurfaceColor(parent, out objectFillMaterial))
							{
								UpdateOpacity(ref opacity, objectFillMaterial.Color);
								if (!colorMixed)
								{
									if (faceMaterial == null || objectFillMaterial.Equals(faceMaterial))
										faceMaterial = objectFillMaterial;
									else
									{
										faceMaterial = null;
										colorMixed = true;
									}
								}
							}
							// For design bodies, face and edge overrides come from the render
							// list. faceParentColor and faceParentFillMaterial track the color and
							// material of overridden bodies, and a second differing value clears
							// both and marks them mixed.
							var designBody = eval as IDesignBody;
							if (designBody != null)
							{
								if (renderList != null)
								{
									if (renderList.HasFaceColorOverride(designBody))
										faceOverride = true;
									if (renderList.HasEdgeColorOverride(designBody))
										edgeOverride = true;
									if ((faceOverride || edgeOverride) && !faceParentColorMixed)
									{
										if (faceParentColor == null)
											faceParentColor = color;
										else if (faceParentColor.Value != color)
										{
											faceParentColorMixed = true;
											faceParentColor = null;
											faceParentFillMaterial = null;
										}
										if (!faceParentColorMixed && faceMaterial != null)
										{
											if (faceParentFillMaterial == null)
												faceParentFillMaterial = faceMaterial;
											else if (!faceMaterial.Equals(faceParentFillMaterial))
											{
												faceParentColor = null;
												faceParentColorMixed = true;
												faceParentFillMaterial = null;
											}
										}
									}
								}
								IDictionary<Modeler.IFace, IColor> overridenFaces;
								// A non-empty face color override table also marks a face
								// override, and it assigns faceParentColor directly without the
								// mixed check.
								if (styleContext != null && styleContext.TryGetBodyFaceColorOverrideTable(parent, out overridenFaces) && overridenFaces.Count > 0)
								{
									faceOverride = true;
									faceParentColor = color;
								}
							}
							else if (eval is IMesh mesh)
							{
								if (mesh.FacetColor != null)
								{
									faceOverride = true;
									faceParentColor = color;
								}
							}
						}

						IMeshPoint meshPoint = eval as IMeshPoint;
						// A mesh point override with a color replaces the color. An override
						// without a color turns this into an empty override that marks the color
						// mixed.
						if (meshPoint != null && meshPoint.HasColorOverride(out var overrideColor))
						{
							if (overrideColor != null)
							{
								colorOverride = color = (Color)overrideColor;
							}
							else
							{
								colorOverride = Color.Empty;
								firstColor = false;
								colorMixed = true;
								faceMaterial = null;
							}
							objectOverride = true;
							colorOverridden = true;
							showRemoveOverride = true;
						}

						// A non-null override means the color is set explicitly. When the selected
						// object is not the color holder, the explicit color comes from a parent,
						// and parentOverrideMixed is set. Otherwise the layer color is the
						// reference.
						Color? originalColorWithOverride = AppearanceHelper.GetColorOverride(hasColor, styleContext);
						if (originalColorWithOverride != null) // need to show if explicit color comes from parent
						{
							colorOverridden = true;
							showRemoveOverride = true;
							if (master != hasColor)
								parentOverrideMixed = true;
						}
						else
						{
							originalColorWithOverride = parent.Layer.Color;
						}
						if (master != hasColor) // this is "apply to..." case!
						{
							// originalColorOverride keeps the first reference color; a later
							// different one sets parentOverride.
							if (colorOverride != null && !parentOverride)
							{
								if (originalColorOverride.IsEmpty)
									originalColorOverride = (Color)originalColorWithOverride;
								else
								{
									if (originalColorOverride != (Color)originalColorWithOverride)
										parentOverride = true;
								}
							}
							// parentColor records the color that parents carry without the style
							// context, falling back to the layer color. A mismatch sets it to
							// Color.Empty rather than null and stops further checks.
							if (!parentColorMixed)
							{
								Color? originalLayerColor;
								if (styleContext == null)
									originalLayerColor = parent.Layer.Color;
								else
								{
									originalLayerColor = AppearanceHelper.GetColorOverride(hasColor);
									if (originalLayerColor == null)
										originalLayerColor = parent.Layer.Color;
								}
								if (parentColor == null)
									parentColor = (Color)originalLayerColor;
								else if (parentColor.Value != (Color)originalLayerColor)
								{
									parentColorMixed = true;
									parentColor = Color.Empty;
								}
							}
						}
						else
						{
							// Here the selected object holds its own color. Its original color is
							// the override read without the style context, unless that is missing
							// or equal to the style-context result, in which case the layer color
							// is used.
							objectOverride = true;
							if (!parentOverride)
							{
								Color? originalColorSave;
								if (styleContext == null)
									originalColorSave = parent.Layer.Color;
								else
								{
									originalColorSave = AppearanceHelper.GetColorOverride(hasColor);
									if (originalColorSave == null || originalColorSave == originalColorWithOverride)
										originalColorSave = parent.Layer.Color;
								}
								if (originalColorOverride.IsEmpty)
									originalColorOverride = (Color)originalColorSave;
								else
								{
									if (originalColorOverride != (Color)originalColorSave)
										parentOverride = true;
								}
							}
						}

						UpdateOpacity(ref opacity, color);
						if (firstColor)
						{
							firstColorValue = color;
							firstColor = false;
						}
						else if (!colorMixed)
						{
							// Colors are compared by ARGB value, so Color.Red and
							// Color.FromArgb(255, 255, 0, 0) count as equal. A face material that
							// differs from this object's fill material also marks the color mixed.
							if (firstColorValue.ToArgb() != color.ToArgb()
								|| (faceMaterial != null && !faceMaterial.Equals(objectFillMaterial)))
							{
								colorMixed = true;
								faceMaterial = null;
							}
						}
					}

					// Objects on different layers that share a name keep that name; otherwise the
					// name becomes empty, so the layer text shows blank.
					if (firstLayer == null)
					{
						firstLayer = parent.Layer;
						firstLayerName = ((IHasName)firstLayer).Name;
					}
					else if (firstLayer != parent.Layer)
					{
						firstLayerMixed = true;
						if (firstLayerName != ((IHasName)parent.Layer).Name)
							firstLayerName = string.Empty;
					}
					// Line style and weight are taken from the first layered parent. Any later
					// difference sets the first*Override flags, which make the combos show no
					// style (null) or LineWeight.None.
					if (firstLineStyle)
					{
						currentLineStyle = AppearanceHelper.GetLineStyle(parent, styleContext);
						currentLineWeight = AppearanceHelper.GetLineWeight(parent, styleContext, true);
						firstLineStyle = false;
					}

					if (!firstLineStyleOverride && AppearanceHelper.GetLineStyle(parent, styleContext) != currentLineStyle)
						firstLineStyleOverride = true;
					// The line style combo becomes editable once any writable parent is found, and
					// lineStyleOverridden is checked only until then. Line weight is checked on
					// every writable parent.
					if (lineStyleReadOnly)
					{
						if (parent is IHasLineStyle hasLineStyle
							&& !hasLineStyle.IsReadOnly)
						{
							if (hasLineStyle.OverrideLineStyle != null)
								lineStyleOverridden = true;
							lineStyleReadOnly = false;
						}
					}

					if (!firstLineWeightOverride && AppearanceHelper.GetLineWeight(parent, styleContext, true) != currentLineWeight)
						firstLineWeightOverride = true;

					if (parent is IHasLineWeight hasLineWeight && !hasLineWeight.IsReadOnly)
					{
						LineWeight overrideLineWeight = hasLineWeight.OverrideLineWeight;

						if (overrideLineWeight.IsValid)
							lineWeightOverridden = true;

						lineWeightReadOnly = false;
					}
				}
			}

			if (anyLayerSelected)
			{
				if (colorMixed)
					colorWithoutSelection = Color.Empty;
				else
					colorWithoutSelection = firstColorValue;

				// firstLayer is null here only when components or parts were selected without any
				// layered parent. The layer commands are then disabled while the line combos still
				// follow canChangeLayer.
				if (firstLayer == null)
				{
					EnableLayerCommands(false);
					lineStyleCombo.Enabled = lineWeightCombo.Enabled = canChangeLayer;
				}
				else
				{
					EnableLayerCommands(canChangeLayer);
					// The layer text can still show the first layer's name when firstLayerMixed
					// was forced by a component or part, because firstLayerName was not cleared.
					commandContainer.layerCommand.Text = firstLayerMixed ? firstLayerName : ((IHasName)firstLayer).Name;

					ILineStyle lineStyleArg = firstLineStyleOverride ? null : currentLineStyle;
					lineStyleCombo.UpdateImage(lineStyleArg, lineStyleOverridden);
					lineStyleCombo.Enabled = !lineStyleReadOnly && canChangeLayer;

					LineWeight lineWeightArg = firstLineWeightOverride ? LineWeight.None : currentLineWeight;
					lineWeightCombo.UpdateImage(lineWeightArg, lineWeightOverridden);
					lineWeightCombo.Enabled = !lineWeightReadOnly && canChangeLayer;
				}
			}
			else
			{
				// With nothing layered selected, the controls reflect the current layer. A
				// SelectedColor that is not empty and differs from the layer color is treated as
				// an override.
				originalColorOverride = originalColor;
				lineStyleCombo.Enabled = lineWeightCombo.Enabled = canChangeLayer;
				EnableLayerCommands(canChangeLayer);
				commandContainer.layerCommand.Text = parentLayer.Name;

				currentLineStyle = AppearanceHelper.GetLineStyle(parentLayer, styleContext);
				lineStyleCombo.SelectedItem = currentLineStyle;
				lineStyleCombo.UpdateImage(currentLineStyle, false);

				currentLineWeight = AppearanceHelper.GetLineWeight(parentLayer, styleContext, true);
				lineWeightCombo.SelectedItem = currentLineWeight;
				lineWeightCombo.UpdateImage(currentLineWeight, false);
				if (!rootContext.SelectedColor.IsEmpty && rootContext.SelectedColor != originalColor)
				{
					colorWithoutSelection = rootContext.SelectedColor;
					showRemoveOverride = true;
					colorOverridden = true;
					UpdateOpacity(ref opacity, colorWithoutSelection);
				}
				else
					UpdateOpacity(ref opacity, originalColor);
			}

			// In view-only mode the color button's opacity and top color are left unchanged. A
			// single shared face material takes precedence over the plain color.
			if (canChangeLayer)
			{
				colorButton.CurrentOpacity = opacity;
				if (faceMaterial != null)
					colorButton.ChangeTopColor(faceMaterial.ColorMaterial);
				else
					colorButton.ChangeTopColor(colorWithoutSelection, !colorOverridden);
			}

			// The color target is shown only when exactly one of edge mode and face mode applies;
			// both or neither hides it.
			SelectionByType selection = rootWindow.Selected;
			bool outlineMode = selection.ContainsKey(typeof(NominalEdge));
			bool faceMode = selection.ContainsKey(typeof(NominalFace)) || selection.ContainsKey(typeof(MeshPoint)) || selection.ContainsKey(typeof(PersistentMeshPoint));
			if (outlineMode && !faceMode || !outlineMode && faceMode)
				colorButton.ShowTarget(outlineMode, faceMode);
			else
				colorButton.ShowTarget(false, false);

			colorButton.ShowRemoveOverride = showRemoveOverride;
			colorButton.ShowRemoveFaceOverride = faceOverride;
			colorButton.ShowRemoveEdgeOverride = edgeOverride;

			// A parent mismatch blanks both original values, so the button offers no single
			// original to return to.
			colorButton.OriginalColorMaterial = parentOverride || originalFaceColor == null ? null : originalFaceColor.ColorMaterial;
			colorButton.OriginalColor = parentOverride ? Color.Empty : originalColorOverride;
			colorButton.ParentOverride = parentOverrideMixed;
			colorButton.ParentColor = parentColor;
			colorButton.FaceParentColor = faceParentColor;
			colorButton.FaceParentColorMaterial = faceParentFillMaterial == null ? null : faceParentFillMaterial.ColorMaterial;
			colorButton.ObjectOverride = objectOverride;

			// Every other ColorButton bound to the "Color" command copies the main button's state,
			// so all color buttons show the same selection.
			UICommand colorCommand2 = UICommandManager.Instance.GetUICommand("Color");
			colorCommand2.Enabled = canChangeLayer;
			foreach (System.ComponentModel.IComponent comp in colorCommand2.Components)
			{
				ColorButton cbtn = comp as ColorButton;
				if (cbtn != null && cbtn != colorButton)
				{
					cbtn.CurrentOpacity = colorButton.CurrentOpacity;
					cbtn.ShowRemoveOverride = colorButton.ShowRemoveOverride;
					cbtn.ShowRemoveFaceOverride = colorButton.ShowRemoveFaceOverride;
					cbtn.ShowRemoveEdgeOverride = colorButton.ShowRemoveEdgeOverride;
					cbtn.ShowTarget(colorButton.ShowTargetEdge, colorButton.ShowTargetFace);
					cbtn.OriginalColorMaterial = colorButton.OriginalColorMaterial;
					cbtn.OriginalColor = colorButton.OriginalColor;
					cbtn.ParentOverride = colorButton.ParentOverride;
					cbtn.ParentColor = colorButton.ParentColor;
					cbtn.FaceParentColor = colorButton.FaceParentColor;
					cbtn.FaceParentColorMaterial = colorButton.FaceParentColorMaterial;
					cbtn.ObjectOverride = colorButton.ObjectOverride;
					if (faceMaterial != null)
						cbtn.ChangeTopColor(faceMaterial.ColorMaterial);
					else
						cbtn.ChangeTopColor(colorWithoutSelection, !colorOverridden);
				}
			}
		}

		/// <summary>
		/// Re-arms UpdateLayerButtons, which clears updateLayerButtons each time it runs.
		/// </summary>
		private void ColorCommand_ComponentAdded(object sender, UICommandEventArgs e)
		{
			updateLayerButtons = true;
		}

		#region update pic

		/// <summary>
		/// For alphas 255 then 255, opacity goes -2, 255, 255; for 255 then 128 it becomes -1, and
		/// it stays -1 for any later color.
		/// </summary>
		private void UpdateOpacity(ref int opacity, Color color)
		{
			if (opacity == -1) //mixed color, - do nothing
				return;
			if (opacity == -2) //first color
				opacity = color.A;
			else if (opacity != color.A)
				opacity = -1; //found different alpha, mark it as a mixed color
		}

		#endregion //update pic

		#region public commands

		public void ExecuteLineWeightPicked(object sender, ItemPickedEventArgs<LineWeight> e)
		{
			// A weight with no invariant string is journaled as the Empty resource string instead
			// of null.
			string val = LineWeight.GetLineWeightInvariantString(e.ItemValue);
			if(val == null)
				val = Properties.Resources.Empty;
			setLineWeightJournalAction.OnExecute(val);
		}

		public void ExecuteLineStylePicked(object sender, ItemPickedEventArgs<ILineStyle> e)
		{
			ILineStyle ls = e.ItemValue;
			// A null line style is journaled as LineStyle.EmptyType; any other style is journaled
			// by its canonical name.
			if(ls == null)
			{
				setLineStyleJournalAction.OnExecute(LineStyle.EmptyType);
				return;
			}

			string val = LineStyle.GetCanonicLineStyleName(ls.Name);
			setLineStyleJournalAction.OnExecute(val);
		}

		/// <summary>
		/// Call this to execute the "remove color override and color target" command.
		/// </summary>
		public void ExecuteRemoveColorOverride(FaceColorTarget faceColorTarget, EdgeColorTarget edgeColorTarget)
		{
			// Passes the literal "null" for all four ARGB components and "false" in the flag
			// position, whereas ExecuteCustomColorPicked passes "true". Both targets are journaled
			// as their enum names.
			setColorJournalAction.OnExecute("null", "null", "null", "null", "false", faceColorTarget.ToString(), edgeColorTarget.ToString());
			ValidateAttributeTableCommand.Invoke();
		}

		/// <summary>
		/// Call this to execute the "remove face color override" command.
		/// </summary>
		public void ExecuteRemoveFaceColorOverride()
		{
			removeFaceColorOverrideJournalAction.OnExecute();
			ValidateAttributeTableCommand.Invoke();
		}

		/// <summary>
		/// Call this to execute the "remove edge color override" command.
		/// </summary>
		public void ExecuteRemoveEdgeColorOverride()
		{
			removeEdgeColorOverrideJournalAction.OnExecute();
			ValidateAttributeTableCommand.Invoke();
		}

		/// <summary>
		/// Call this to execute the "apply color to" and "remove parent color override" commands.
		/// </summary>
		/// <param name="a">Alpha component of the color</param>
		/// <param name="r">Red component of the color</param>
		/// <param name="g">Green component of the color</param>
		/// <param name="b">Blue component of the color</param>
		/// <param name="faceColorTarget">If empty, do not change this setting</param>
		/// <param name="edgeColorTarget">If empty, do not change this setting</param>
		public void ExecuteCustomColorPicked(int a, int r, int g, int b, FaceColorTarget faceColorTarget = FaceColorTarget.None, EdgeColorTarget edgeColorTarget = EdgeColorTarget.None)
		{
			// Without targets the five-argument form is journaled. If only one target is given,
			// the other is filled from the Session's current target, so the seven-argument form
			// always carries both.
			if (faceColorTarget == FaceColorTarget.None && edgeColorTarget == EdgeColorTarget.None)
			{
				setColorJournalAction.OnExecute(a.ToString(), r.ToString(), g.ToString(), b.ToString(), "true");
			}
			else
			{
				if (faceColorTarget == FaceColorTarget.None)
				{
					faceColorTarget = Session.FaceColorTarget;
				}
				if (edgeColorTarget == EdgeColorTarget.None)
				{
					edgeColorTarget = Session.EdgeColorTarget;
				}
				setColorJournalAction.OnExecute(a.ToString(), r.ToString(), g.ToString(), b.ToString(), "true", faceColorTarget.ToString(), edgeColorTarget.ToString());
			}
			ValidateAttributeTableCommand.Invoke();
			// After validation, the fill style commands are refreshed for the active window's root
			// context.
			CoreCommandContainer.UpdateFillStyleCommands(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext);
		}
		#endregion
	}
}
