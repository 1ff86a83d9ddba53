/*
 * Provides the analysis options panel's per-tool settings: which option group is shown for the
 * active tool, the colour pickers for face normals, curvature, dihedral and draft, and the sliders
 * and text box that set scales, densities, the draft angle and the colour transition. Most
 * handlers store the new value in a field and then ask the active window to redraw its graphics;
 * the read-only properties hand those fields to the analysis interfaces the class implements. Each
 * colour picker uses a popup-open flag, and the draft angle slider uses an inside-set flag, so
 * that values the code writes into a control are not read back as user edits. A colour's "default"
 * state pairs Color.Empty with a true IsDefault flag, and picking a colour clears that flag.
 */
namespace OblaLio.UserInterface
{
	using DevComponents.DotNetBar;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	using OblaLio.Collections;
	using OblaLio.Commands;
	using OblaLio.Numeric;
	using OblaLio.UICommands;

	public partial class AnalysisToolsOptionsPanel : BaseToolOptionsPanel, IAnalysisDeviationOptions, IAnalysisOptions,
		IAnalysisFaceCurvatureOptions, IAnalysisEdgeCurvatureOptions, IAnalysisGridOptions, IAnalysisDraftOptions, IAnalysisNormalOptions,
		IAnalysisDihedralOptions, IAnalysisReflectionOptions
	{
		public Color DraftNegativeColor
		{
			get { return draftNegativeColor; }
		}
		
		public static AnalysisToolsOptionsPanel Instance
		{
			get
			{
				return Singleton<AnalysisToolsOptionsPanel>.Instance;
			}
		}
		
		/// <summary>
		/// Puts a small 3x6 spacer label in front of every AnalysisHeaderLabelItem in each explorer
		/// bar group. The loop body runs once, and break ends it.
		/// </summary>
		private void InsertHeaderLabelSpacers()
		{
			for (;;)
			{
				foreach (ExplorerBarGroupItem item in this.explorerBar1.Groups)
				{
					// Header positions are collected first and only then used for inserts, because
					// inserting while scanning would shift the items still to be visited.
					List<int> headerIndices = new List<int>();
					for (int i = 0; i < item.SubItems.Count; i++)
					{
						AnalysisHeaderLabelItem analysisHeaderLabelItem = item.SubItems[i] as AnalysisHeaderLabelItem;
						if (analysisHeaderLabelItem != null)
						{
							headerIndices.Add(i);
						}
					}
					// Inserting from the highest index down keeps the lower indices valid: with
					// headers at 0 and 3, inserting at 3 and then at 0 puts a spacer before each,
					// while going forward would move the second header to 4 and put its spacer
					// after it.
					foreach (int index in Walk.InReverse<int>(headerIndices))
					{
						LabelItem labelItem = new LabelItem();
						labelItem.Width = 3;
						labelItem.Height = 6;
						item.SubItems.Insert(index, labelItem);
					}
				}
				break;
			}
		}
		
		/// <summary>
		/// Command update handler that keeps the command's check mark in step with
		/// computeDraftCurves.
		/// </summary>
		private void AnalysisDraftComputeCurveUpdate(object sender, EventArgs e)
		{
			UICommand uicommand = sender as UICommand;
			uicommand.Checked = this.computeDraftCurves;
		}
		
		/// <summary>
		/// Flips draft curve computation, rebuilds the draft curves and redraws the active window.
		/// </summary>
		public void AnalysisDraftComputeCurveExecute(object sender, UICommandEventArgs e)
		{
			this.computeDraftCurves = !this.computeDraftCurves;
			this.UpdateDraftCurves();
			((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
		}
		
		/// <summary>
		/// Shows only the option group that belongs to the given tool. Calls for any window other
		/// than the active one are ignored.
		/// </summary>
		public void Update(IInteractionWindow window, WindowTool tool)
		{
			for (;;)
			{
				bool notActiveWindow = window != InteractionWindow.ActiveWindow;
				if (!notActiveWindow)
				{
					// Invalidated first so the bar repaints once the group visibility below has
					// changed.
					this.explorerBar1.Invalidate();
					AnalysisNormalTool analysisNormalTool = tool as AnalysisNormalTool;
					bool isNormalTool = analysisNormalTool != null;
					if (isNormalTool)
					{
						this.analysisCurvatureGroupItem.Visible = false;
						this.analysisDihedralGroupItem.Visible = false;
						this.analysisDraftGroupItem.Visible = false;
						this.analysisUVGridGroupItem.Visible = false;
						this.analysisReflectionGroupItem.Visible = false;
						this.analysisDeviationGroupItem.Visible = false;
						this.analysisNormalGroupItem.Visible = true;
					}
					else
					{
						AnalysisCurvatureTool analysisCurvatureTool = tool as AnalysisCurvatureTool;
						bool isCurvatureTool = analysisCurvatureTool != null;
						if (isCurvatureTool)
						{
							this.analysisNormalGroupItem.Visible = false;
							this.analysisDihedralGroupItem.Visible = false;
							this.analysisDraftGroupItem.Visible = false;
							this.analysisUVGridGroupItem.Visible = false;
							this.analysisReflectionGroupItem.Visible = false;
							this.analysisDeviationGroupItem.Visible = false;
							this.analysisCurvatureGroupItem.Visible = true;
						}
						else
						{
							AnalysisDihedralTool analysisDihedralTool = tool as AnalysisDihedralTool;
							bool isDihedralTool = analysisDihedralTool != null;
							if (isDihedralTool)
							{
								this.analysisNormalGroupItem.Visible = false;
								this.analysisCurvatureGroupItem.Visible = false;
								this.analysisDraftGroupItem.Visible = false;
								this.analysisUVGridGroupItem.Visible = false;
								this.analysisReflectionGroupItem.Visible = false;
								this.analysisDeviationGroupItem.Visible = false;
								this.analysisDihedralGroupItem.Visible = true;
							}
							else
							{
								AnalysisDraftTool analysisDraftTool = tool as AnalysisDraftTool;
								bool isDraftTool = analysisDraftTool != null;
								if (isDraftTool)
								{
									this.analysisNormalGroupItem.Visible = false;
									this.analysisCurvatureGroupItem.Visible = false;
									this.analysisDihedralGroupItem.Visible = false;
									this.analysisUVGridGroupItem.Visible = false;
									this.analysisReflectionGroupItem.Visible = false;
									this.analysisDeviationGroupItem.Visible = false;
									this.analysisDraftGroupItem.Visible = true;
								}
								else
								{
									AnalysisGridTool analysisGridTool = tool as AnalysisGridTool;
									bool isGridTool = analysisGridTool != null;
									if (isGridTool)
									{
										this.analysisNormalGroupItem.Visible = false;
										this.analysisCurvatureGroupItem.Visible = false;
										this.analysisDihedralGroupItem.Visible = false;
										this.analysisDraftGroupItem.Visible = false;
										this.analysisReflectionGroupItem.Visible = false;
										this.analysisDeviationGroupItem.Visible = false;
										this.analysisUVGridGroupItem.Visible = true;
									}
									else
									{
										AnalysisReflectionTool analysisReflectionTool = tool as AnalysisReflectionTool;
										bool isReflectionTool = analysisReflectionTool != null;
										if (isReflectionTool)
										{
											this.analysisNormalGroupItem.Visible = false;
											this.analysisCurvatureGroupItem.Visible = false;
											this.analysisDihedralGroupItem.Visible = false;
											this.analysisDraftGroupItem.Visible = false;
											this.analysisUVGridGroupItem.Visible = false;
											this.analysisDeviationGroupItem.Visible = false;
											this.analysisReflectionGroupItem.Visible = true;
										}
										else
										{
											AnalysisDeviationTool analysisDeviationTool = tool as AnalysisDeviationTool;
											bool isDeviationTool = analysisDeviationTool != null;
											if (isDeviationTool)
											{
												this.analysisNormalGroupItem.Visible = false;
												this.analysisCurvatureGroupItem.Visible = false;
												this.analysisDihedralGroupItem.Visible = false;
												this.analysisDraftGroupItem.Visible = false;
												this.analysisUVGridGroupItem.Visible = false;
												this.analysisReflectionGroupItem.Visible = false;
												this.analysisDeviationGroupItem.Visible = true;
											}
											else
											{
												// The mesh clearance tool hides every group listed
												// here and shows none of them. A tool that matches
												// no branch leaves visibility as it was.
												AnalysisMeshClearanceTool analysisMeshClearanceTool = tool as AnalysisMeshClearanceTool;
												bool isMeshClearanceTool = analysisMeshClearanceTool != null;
												if (isMeshClearanceTool)
												{
													this.analysisNormalGroupItem.Visible = false;
													this.analysisCurvatureGroupItem.Visible = false;
													this.analysisDihedralGroupItem.Visible = false;
													this.analysisDraftGroupItem.Visible = false;
													this.analysisUVGridGroupItem.Visible = false;
													this.analysisReflectionGroupItem.Visible = false;
													this.analysisDeviationGroupItem.Visible = false;
												}
											}
										}
									}
								}
							}
						}
					}
					// Layout is recalculated after the visibility changes so hidden groups give up
					// their space.
					this.ExplorerBar.RecalcLayout();
				}
				break;
			}
		}
		
		/// <summary>
		/// Derives the face normal display mode from the arrow check box and enables the front and
		/// back colour controls only in line mode, then redraws. The click and colour handlers
		/// below all end here.
		/// </summary>
		protected void UpdateControls()
		{
			bool colorsEnabled;
			bool showArrows = this.arrowCheckBoxItem.Checked;
			if (showArrows)
			{
				this.showFaceNormalAs = AnalysisNormalShowFaceNormalAs.Arrows;
				colorsEnabled = false;
			}
			else
			{
				this.showFaceNormalAs = AnalysisNormalShowFaceNormalAs.Lines;
				colorsEnabled = true;
			}
			this.frontLabelItem.Enabled = colorsEnabled;
			this.backLabelItem.Enabled = colorsEnabled;
			this.frontColorPickerDropDown.Enabled = colorsEnabled;
			this.backColorPickerDropDown.Enabled = colorsEnabled;
			((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
		}
		
		/// <summary>
		/// Repaints a colour swatch image in place: a solid fill of the colour with a one-pixel
		/// dark gray border.
		/// </summary>
		private void UpdateImage(Image image, Color color)
		{
			for (;;)
			{
				using (Graphics graphics = Graphics.FromImage(image))
				{
					using (SolidBrush solidBrush = new SolidBrush(color))
					{
						using (Pen pen = new Pen(Color.DarkGray))
						{
							graphics.FillRectangle(solidBrush, 0, 0, image.Width, image.Height);
							// The border uses width and height minus one because DrawRectangle's
							// outline reaches one pixel beyond the given size, which would put the
							// right and bottom edges outside the image.
							graphics.DrawRectangle(pen, 0, 0, image.Width - 1, image.Height - 1);
						}
					}
				}
				break;
			}
		}
		
		private void arrowCheckBoxItem_Click(object sender, EventArgs e)
		{
			this.UpdateControls();
		}
		
		private void colorCheckBoxItem_Click(object sender, EventArgs e)
		{
			this.UpdateControls();
		}
		
		/// <summary>
		/// Takes the user's front side colour, marks it as not default, repaints the front swatch,
		/// closes the popup and refreshes the controls.
		/// </summary>
		private void frontColorPickerDropDown_SelectedColorChanged(object sender, EventArgs e)
		{
			for (;;)
			{
				// The flag is set only while frontColorPickerDropDown_PopupOpen writes the stored
				// colour into the picker, so that write is not treated as a user choice.
				bool popupClosed = !this.frontColorPickerDropDownPopupOpen;
				if (popupClosed)
				{
					ColorPickerDropDownEx colorPickerDropDownEx = sender as ColorPickerDropDownEx;
					this.frontSideColor = colorPickerDropDownEx.SelectedColor;
					this.isDefaultFrontSideColor = false;
					using (Graphics graphics = Graphics.FromImage(this.frontDropDownImage))
					{
						using (SolidBrush solidBrush = new SolidBrush(this.frontSideColor))
						{
							using (Pen pen = new Pen(Color.DarkGray))
							{
								graphics.FillRectangle(solidBrush, 0, 0, this.backDropDownImage.Width, this.backDropDownImage.Height);
								graphics.DrawRectangle(pen, 0, 0, this.backDropDownImage.Width - 1, this.backDropDownImage.Height - 1);
							}
						}
					}
					this.frontColorPickerDropDown.Image = this.frontDropDownImage;
					colorPickerDropDownEx.ClosePopup();
					this.UpdateControls();
				}
				break;
			}
		}
		
		/// <summary>
		/// Back side counterpart of the front colour handler: stores the colour, clears the default
		/// flag, repaints the back swatch and closes the popup.
		/// </summary>
		private void backColorPickerDropDown_SelectedColorChanged(object sender, EventArgs e)
		{
			for (;;)
			{
				// Skips changes raised by backColorPickerDropDown_PopupOpen, which sets this flag
				// around its own assignment.
				bool popupClosed = !this.backColorPickerDropDownPopupOpen;
				if (popupClosed)
				{
					ColorPickerDropDownEx colorPickerDropDownEx = sender as ColorPickerDropDownEx;
					this.backSideColor = colorPickerDropDownEx.SelectedColor;
					this.isDefaultBackSideColor = false;
					using (Graphics graphics = Graphics.FromImage(this.backDropDownImage))
					{
						using (SolidBrush solidBrush = new SolidBrush(this.backSideColor))
						{
							using (Pen pen = new Pen(Color.DarkGray))
							{
								graphics.FillRectangle(solidBrush, 0, 0, this.backDropDownImage.Width, this.backDropDownImage.Height);
								graphics.DrawRectangle(pen, 0, 0, this.backDropDownImage.Width - 1, this.backDropDownImage.Height - 1);
							}
						}
					}
					this.backColorPickerDropDown.Image = this.backDropDownImage;
					colorPickerDropDownEx.ClosePopup();
					this.UpdateControls();
				}
				break;
			}
		}
		
		/// <summary>
		/// Value set by UpdateControls from the arrow check box.
		/// </summary>
		public AnalysisNormalShowFaceNormalAs ShowFaceNormalAs
		{
			get { return showFaceNormalAs; }
		}
		
		public bool IsDefaultFrontSideColor
		{
			get { return isDefaultFrontSideColor; }
		}
		
		public Color FrontSideColor
		{
			get { return frontSideColor; }
		}
		
		public bool IsDefaultBackSideColor
		{
			get { return isDefaultBackSideColor; }
		}
		
		public Color BackSideColor
		{
			get { return backSideColor; }
		}

		public bool IsDefaultEdgeCurvatureColor
		{
			get
			{
				return isEdgeDefaultCurvatureColor;
			}
			set
			{
			}
		}
		
		public Color EdgeCurvatureColor
		{
			get
			{
				return edgeCurvatureColor;
			}
			set
			{
			}
		}

		public bool IsDefaultEdgeDihedralColor
		{
			get { return isEdgeDefaultDihedralColor; }
		}
		
		public Color EdgeDihedralColor
		{
			get { return edgeDihedralColor; }
		}
		
		public float ReflectionDensity
		{
			get { return reflectionDensity; }
		}

		public bool ShowGrid
		{
			get { return true; }
			set { }
		}

		public AnalysisGridShowFaceGridAs ShowFaceGridAs
		{
			get { return showFaceGridAs; }
			set { }
		}

		public AnalysisGridShowFaceGridShadingAs ShowFaceGridShadingAs
		{
			get { return showFaceGridShadingAs; }
			set { }
		}

		public bool IsDefaultGridColor
		{
			get { return true; }
			set { }
		}

		public Color GridColor
		{
			get { return Color.Empty; }
			set { }
		}
		
		/// <summary>
		/// Texture scale for grid shading. A negative stored value means "not derived yet": the
		/// first read with an active window and a selected view works it out from the view's pixel
		/// size and caches it, and setting a negative value makes the next read derive it again.
		/// </summary>
		public float FaceGridShadingTextureScale
		{
			get
			{
				for (;;)
				{
					bool notDerived = this.faceGridShadingTextureScale < 0f;
					if (notDerived)
					{
						IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
						bool noWindow = activeWindow == null;
						if (noWindow)
						{
							// Without a window or view the getter returns 1 and caches nothing, so
							// a later read tries the derivation again.
							return 1f;
						}
						GraphicsScene selectedView = ((IHostWindow)activeWindow).SelectedView;
						bool noView = selectedView == null;
						if (noView)
						{
							return 1f;
						}
						// Example: PixelSize 0.01 gives 100, then x = 100 / 15 ≈ 6.667, which is
						// cached as the scale.
						double pixelSize = 1.0 / selectedView.PixelSize;
						double x = pixelSize / 15.0;
						this.faceGridShadingTextureScale = (float)x;
						// The slider position is the base-2 log of the scale times 50, rounded
						// half away from zero and negated: log2(6.667) ≈ 2.737, times 50 ≈ 136.8,
						// which rounds to 137, so the slider value is -137.
						x = Math.Log(x, 2.0) * 50.0;
						this.faceGridShadingScaleSliderItemValue = -(x > 0.0 ? ((int)(x + 0.5)) : ((int)(x - 0.5)));
						this.scaleDropButtonItem.Value = this.faceGridShadingScaleSliderItemValue;
					}
					return this.faceGridShadingTextureScale;
				}
			}
			set { this.faceGridShadingTextureScale = value; }
		}
		
		/// <summary>
		/// Resets the front side colour to default: Color.Empty, the default flag and the default
		/// swatch image.
		/// </summary>
		private void FrontColorPickerDropDown_OnDefaultButtonClick(object sender, EventArgs e)
		{
			this.frontSideColor = Color.Empty;
			this.isDefaultFrontSideColor = true;
			this.frontColorPickerDropDown.Image = this.defaultFrontDropDownImage;
			this.UpdateControls();
		}
		
		/// <summary>
		/// Resets the back side colour to default in the same way as the front.
		/// </summary>
		private void BackColorPickerDropDown_OnDefaultButtonClick(object sender, EventArgs e)
		{
			this.backSideColor = Color.Empty;
			this.isDefaultBackSideColor = true;
			this.backColorPickerDropDown.Image = this.defaultBackDropDownImage;
			this.UpdateControls();
		}
		
		/// <summary>
		/// Loads the stored front colour into the picker as the popup opens. The flag is set around
		/// the assignment so the SelectedColorChanged event it may raise is ignored.
		/// </summary>
		private void frontColorPickerDropDown_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			ColorPickerDropDownEx colorPickerDropDownEx = sender as ColorPickerDropDownEx;
			this.frontColorPickerDropDownPopupOpen = true;
			colorPickerDropDownEx.SelectedColor = this.frontSideColor;
			this.frontColorPickerDropDownPopupOpen = false;
		}
		
		/// <summary>
		/// Same guarded load of the stored colour for the back side picker.
		/// </summary>
		private void backColorPickerDropDown_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			ColorPickerDropDownEx colorPickerDropDownEx = sender as ColorPickerDropDownEx;
			this.backColorPickerDropDownPopupOpen = true;
			colorPickerDropDownEx.SelectedColor = this.backSideColor;
			this.backColorPickerDropDownPopupOpen = false;
		}
		
		/// <summary>
		/// Puts the edge curvature colour back to default and redraws with it.
		/// </summary>
		private void EdgeCurvatureColorPickerDropDown_OnDefaultButtonClick(object sender, EventArgs e)
		{
			this.edgeCurvatureColor = Color.Empty;
			this.isEdgeDefaultCurvatureColor = true;
			this.edgeCurvatureColorPickerDropDown.Image = this.defaultEdgeCurvatureDropDownImage;
			((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
		}
		
		/// <summary>
		/// Maps the slider exponentially around the value 50: 50 gives 2^0 = 1, 70 gives 2, 30
		/// gives 0.5, and each 20 steps doubles or halves the scale.
		/// </summary>
		private void edgeCurvatureScaleSliderItem_ValueChanged(object sender, EventArgs e)
		{
			for (;;)
			{
				SliderItem sliderItem = sender as SliderItem;
				this.edgeCurvatureScale = Math.Pow(2.0, ((double)sliderItem.Value - 50.0) / 20.0);
				((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
				break;
			}
		}
		
		/// <summary>
		/// Guarded load of the stored edge curvature colour, so the change event it may raise is
		/// ignored.
		/// </summary>
		private void edgeCurvatureColorPickerDropDown_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			this.edgeCurvatureColorPickerDropDownPopupOpen = true;
			this.edgeCurvatureColorPickerDropDown.SelectedColor = this.edgeCurvatureColor;
			this.edgeCurvatureColorPickerDropDownPopupOpen = false;
		}
		
		/// <summary>
		/// Stores a user-picked edge curvature colour, repaints its swatch through UpdateImage,
		/// closes the popup and redraws.
		/// </summary>
		private void edgeCurvatureColorPickerDropDown_SelectedColorChanged(object sender, EventArgs e)
		{
			for (;;)
			{
				bool popupClosed = !this.edgeCurvatureColorPickerDropDownPopupOpen;
				if (popupClosed)
				{
					this.edgeCurvatureColor = this.edgeCurvatureColorPickerDropDown.SelectedColor;
					this.isEdgeDefaultCurvatureColor = false;
					this.UpdateImage(this.edgeCurvatureDropDownImage, this.edgeCurvatureColor);
					this.edgeCurvatureColorPickerDropDown.Image = this.edgeCurvatureDropDownImage;
					this.edgeCurvatureColorPickerDropDown.ClosePopup();
					((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
				}
				break;
			}
		}
		
		/// <summary>
		/// Puts the minimum face curvature colour back to default and redraws.
		/// </summary>
		private void FaceCurvMinColorPickerDropDown_OnDefaultButtonClick(object sender, EventArgs e)
		{
			this.faceCurvMinColor = Color.Empty;
			this.isDefaultFaceCurvMinColor = true;
			this.faceCurvMinColorPickerDropDown.Image = this.defaultfaceCurvMinColorDropDownImage;
			((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
		}
		
		/// <summary>
		/// Puts the maximum face curvature colour back to default and redraws.
		/// </summary>
		private void FaceCurvMaxColorPickerDropDown_OnDefaultButtonClick(object sender, EventArgs e)
		{
			this.faceCurvMaxColor = Color.Empty;
			this.isDefaultFaceCurvMaxColor = true;
			this.faceCurvMaxColorPickerDropDown.Image = this.defaultfaceCurvMaxColorDropDownImage;
			((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
		}
		
		/// <summary>
		/// Guarded load of the stored minimum face curvature colour into its picker.
		/// </summary>
		private void faceCurvMinColorPickerDropDown_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			ColorPickerDropDownEx colorPickerDropDownEx = sender as ColorPickerDropDownEx;
			this.faceCurvMinColorPickerDropDownPopupOpen = true;
			colorPickerDropDownEx.SelectedColor = this.faceCurvMinColor;
			this.faceCurvMinColorPickerDropDownPopupOpen = false;
		}
		
		/// <summary>
		/// Accepts a user-picked minimum face curvature colour once the popup-open guard is clear.
		/// </summary>
		private void faceCurvMinColorPickerDropDown_SelectedColorChanged(object sender, EventArgs e)
		{
			for (;;)
			{
				bool popupClosed = !this.faceCurvMinColorPickerDropDownPopupOpen;
				if (popupClosed)
				{
					ColorPickerDropDownEx colorPickerDropDownEx = sender as ColorPickerDropDownEx;
					this.faceCurvMinColor = colorPickerDropDownEx.SelectedColor;
					this.isDefaultFaceCurvMinColor = false;
					this.UpdateImage(this.faceCurvMinColorDropDownImage, this.faceCurvMinColor);
					this.faceCurvMinColorPickerDropDown.Image = this.faceCurvMinColorDropDownImage;
					colorPickerDropDownEx.ClosePopup();
					((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
				}
				break;
			}
		}
		
		/// <summary>
		/// Guarded load of the stored maximum face curvature colour into its picker.
		/// </summary>
		private void faceCurvMaxColorPickerDropDown_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			ColorPickerDropDownEx colorPickerDropDownEx = sender as ColorPickerDropDownEx;
			this.faceCurvMaxColorPickerDropDownPopupOpen = true;
			colorPickerDropDownEx.SelectedColor = this.faceCurvMaxColor;
			this.faceCurvMaxColorPickerDropDownPopupOpen = false;
		}
		
		/// <summary>
		/// Accepts a user-picked maximum face curvature colour once the popup-open guard is clear.
		/// </summary>
		private void faceCurvMaxColorPickerDropDown_SelectedColorChanged(object sender, EventArgs e)
		{
			for (;;)
			{
				bool popupClosed = !this.faceCurvMaxColorPickerDropDownPopupOpen;
				if (popupClosed)
				{
					ColorPickerDropDownEx colorPickerDropDownEx = sender as ColorPickerDropDownEx;
					this.faceCurvMaxColor = colorPickerDropDownEx.SelectedColor;
					this.isDefaultFaceCurvMaxColor = false;
					this.UpdateImage(this.faceCurvMaxColorDropDownImage, this.faceCurvMaxColor);
					this.faceCurvMaxColorPickerDropDown.Image = this.faceCurvMaxColorDropDownImage;
					colorPickerDropDownEx.ClosePopup();
					((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
				}
				break;
			}
		}
		
		/// <summary>
		/// Density to slider position, the inverse of the ValueChanged mapping: density 1 gives
		/// 100, 2 gives 98 and 51 gives 0, so a higher slider value means a lower density number.
		/// </summary>
		private void SetEdgeCurvatureDensitySliderItem()
		{
			int value = 100 - (this.edgeCurvatureDensity - 1) * 2;
			this.edgeCurvatureDensitySliderItem.Value = value;
		}
		
		/// <summary>
		/// Slider position to density using integer division: 98 gives 1 + 1 = 2, and 99 gives 1 +
		/// 0 = 1, so odd positions round toward the next higher slider value's density.
		/// </summary>
		private void edgeCurvatureDensitySliderItem_ValueChanged(object sender, EventArgs e)
		{
			SliderItem sliderItem = sender as SliderItem;
			this.edgeCurvatureDensity = 1 + (100 - sliderItem.Value) / 2;
			((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
		}
		
		private void faceCurvatureWireDensitySliderItem_ValueChanged(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// Puts the edge dihedral colour back to default and redraws.
		/// </summary>
		private void EdgeDihedralColorPickerDropDown_OnDefaultButtonClick(object sender, EventArgs e)
		{
			this.edgeDihedralColor = Color.Empty;
			this.isEdgeDefaultDihedralColor = true;
			this.edgeDihedralColorPickerDropDown.Image = this.defaultEdgeDihedralDropDownImage;
			((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
		}
		
		/// <summary>
		/// Uses the same base-2 mapping as the curvature scale: slider 50 gives 1, and each 20
		/// steps doubles or halves the scale.
		/// </summary>
		private void edgeDihedralScaleSliderItem_ValueChanged(object sender, EventArgs e)
		{
			for (;;)
			{
				SliderItem sliderItem = sender as SliderItem;
				this.edgeDihedralScale = Math.Pow(2.0, ((double)sliderItem.Value - 50.0) / 20.0);
				((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
				break;
			}
		}
		
		/// <summary>
		/// Guarded load of the stored dihedral colour, so the change event it may raise is ignored.
		/// </summary>
		private void edgeDihedralColorPickerDropDown_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			this.edgeDihedralColorPickerDropDownPopupOpen = true;
			this.edgeDihedralColorPickerDropDown.SelectedColor = this.edgeDihedralColor;
			this.edgeDihedralColorPickerDropDownPopupOpen = false;
		}
		
		/// <summary>
		/// Stores a user-picked dihedral colour, repaints its swatch, closes the popup and redraws.
		/// </summary>
		private void edgeDihedralColorPickerDropDown_SelectedColorChanged(object sender, EventArgs e)
		{
			for (;;)
			{
				bool popupClosed = !this.edgeDihedralColorPickerDropDownPopupOpen;
				if (popupClosed)
				{
					this.edgeDihedralColor = this.edgeDihedralColorPickerDropDown.SelectedColor;
					this.isEdgeDefaultDihedralColor = false;
					this.UpdateImage(this.edgeDihedralDropDownImage, this.edgeDihedralColor);
					this.edgeDihedralColorPickerDropDown.Image = this.edgeDihedralDropDownImage;
					this.edgeDihedralColorPickerDropDown.ClosePopup();
					((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
				}
				break;
			}
		}
		
		/// <summary>
		/// Dihedral density to slider position. Same mapping as for edge curvature: density 1 gives
		/// 100, and each density step is 2 slider steps lower.
		/// </summary>
		private void SetEdgeDihedralDensitySliderItem()
		{
			int value = 100 - (this.edgeDihedralDensity - 1) * 2;
			this.edgeDihedralDensitySliderItem.Value = value;
		}
		
		/// <summary>
		/// Unlike the curvature density handler, this one also tells an active dihedral tool to
		/// drop its cached draw information and refreshes the main form's properties before
		/// redrawing, so the new density is used at once.
		/// </summary>
		private void edgeDihedralDensitySliderItem_ValueChanged(object sender, EventArgs e)
		{
			for (;;)
			{
				SliderItem sliderItem = sender as SliderItem;
				this.edgeDihedralDensity = 1 + (100 - sliderItem.Value) / 2;
				AnalysisDihedralTool analysisDihedralTool = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool as AnalysisDihedralTool;
				bool hasDihedralTool = analysisDihedralTool != null;
				if (hasDihedralTool)
				{
					analysisDihedralTool.InvalidateDrawInfo();
				}
				MainForm.Instance.RefreshProperties();
				((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
				break;
			}
		}
		
		/// <summary>
		/// Switches the draft direction to one way only. Nothing happens when one-way is already
		/// set; otherwise the check box is forced on, the curves are rebuilt and the view is
		/// redrawn.
		/// </summary>
		private void directionOneCheckBoxItem_Click(object sender, EventArgs e)
		{
			bool wasBoth = this.draftDirectionBoth;
			if (wasBoth)
			{
				this.draftDirectionBoth = false;
				this.directionOneCheckBoxItem.Checked = true;
				this.UpdateDraftCurves();
				((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
			}
		}
		
		/// <summary>
		/// Switches the draft direction to both ways. Nothing happens when both-way is already set.
		/// </summary>
		private void directionBothCheckBoxItem_Click(object sender, EventArgs e)
		{
			bool wasOne = !this.draftDirectionBoth;
			if (wasOne)
			{
				this.draftDirectionBoth = true;
				this.directionBothCheckBoxItem.Checked = true;
				this.UpdateDraftCurves();
				((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
			}
		}
		
		/// <summary>
		/// Commits the typed draft angle only when Enter is pressed.
		/// </summary>
		private void directionAngleTextBoxItem_KeyPress(object sender, KeyPressEventArgs e)
		{
			for (;;)
			{
				bool notEnter = e.KeyChar != '\r';
				if (!notEnter)
				{
					TextBox textBox = this.directionAngleTextBoxItem.TextBox;
					double angle;
					// Accepted only if the text parses, the angle lies within ±π/2 radians (±90°)
					// and it differs from the current angle, so an unchanged value triggers no
					// rebuild.
					bool accepted = Angle.Parse(textBox.Text, out angle) && angle >= -1.5707963267948966 && angle <= 1.5707963267948966 && this.draftDirectionAngle != angle;
					if (accepted)
					{
						this.draftDirectionAngle = angle;
						this.SetDirectionAngleSliderItemValue(angle);
						this.UpdateDraftCurves();
						((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
					}
					// The text is always rewritten from the stored angle, so rejected or
					// out-of-range input returns to the last valid value in the current units.
					textBox.Text = Angle.Format(this.draftDirectionAngle, SetUnitsCommand.GetUnits(InteractionWindow.ActiveWindow));
				}
				break;
			}
		}
		
		/// <summary>
		/// Same commit and reformat as for Enter, run when the text box loses focus.
		/// </summary>
		private void directionAngleTextBoxItem_LostFocus(object sender, EventArgs e)
		{
			for (;;)
			{
				TextBox textBox = this.directionAngleTextBoxItem.TextBox;
				double angle;
				bool accepted = Angle.Parse(textBox.Text, out angle) && angle >= -1.5707963267948966 && angle <= 1.5707963267948966 && this.draftDirectionAngle != angle;
				if (accepted)
				{
					this.draftDirectionAngle = angle;
					this.SetDirectionAngleSliderItemValue(angle);
					this.UpdateDraftCurves();
					((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
				}
				textBox.Text = Angle.Format(this.draftDirectionAngle, SetUnitsCommand.GetUnits(InteractionWindow.ActiveWindow));
				break;
			}
		}
		
		/// <summary>
		/// Moves the degree slider to match a radian angle. The flag stops
		/// directionAngleSliderItem_ValueChanged from setting the angle to the rounded degree
		/// value.
		/// </summary>
		private void SetDirectionAngleSliderItemValue(double angle)
		{
			for (;;)
			{
				this.insideSetDirectionAngleSliderItemValue = true;
				// Radians to whole degrees: π/4 gives 45 + 0.5 = 45.5, which truncates to 45.
				this.directionAngleSliderItem.Value = (int)(angle / 3.141592653589793 * 180.0 + 0.5);
				this.insideSetDirectionAngleSliderItemValue = false;
				break;
			}
		}
		
		/// <summary>
		/// Slider changes made by the user set the angle from whole degrees (30 gives about 0.5236
		/// rad), update the text box and rebuild the draft curves.
		/// </summary>
		private void directionAngleSliderItem_ValueChanged(object sender, EventArgs e)
		{
			for (;;)
			{
				bool notSettingSlider = !this.insideSetDirectionAngleSliderItemValue;
				if (notSettingSlider)
				{
					double degrees = (double)this.directionAngleSliderItem.Value;
					this.draftDirectionAngle = degrees / 180.0 * 3.141592653589793;
					this.directionAngleTextBoxItem.TextBox.Text = Angle.Format(this.draftDirectionAngle, SetUnitsCommand.GetUnits(InteractionWindow.ActiveWindow));
					this.UpdateDraftCurves();
					((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
				}
				break;
			}
		}
		
		/// <summary>
		/// Slider position divided by 200 gives the colour transition, so 100 gives 0.5. Changes
		/// are ignored while insideSetDraftColorTransition is set.
		/// </summary>
		private void colorTransitionSliderItem_ValueChanged(object sender, EventArgs e)
		{
			bool notSettingTransition = !this.insideSetDraftColorTransition;
			if (notSettingTransition)
			{
				float sliderValue = (float)this.colorTransitionSliderItem.Value;
				this.draftColorTransition = sliderValue / 200f;
				((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
			}
		}
		
		/// <summary>
		/// Puts the positive draft colour back to default and redraws.
		/// </summary>
		private void DraftPositiveColorPickerDropDown_OnDefaultButtonClick(object sender, EventArgs e)
		{
			this.draftPositiveColor = Color.Empty;
			this.isDefaultDraftPositiveColor = true;
			this.draftPositiveColorPickerDropDown.Image = this.defaultDraftPositiveDropDownImage;
			((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
		}
		
		/// <summary>
		/// Puts the negative draft colour back to default and redraws.
		/// </summary>
		private void DraftNegativeColorPickerDropDown_OnDefaultButtonClick(object sender, EventArgs e)
		{
			this.draftNegativeColor = Color.Empty;
			this.isDefaultDraftNegativeColor = true;
			this.draftNegativeColorPickerDropDown.Image = this.defaultDraftNegativeDropDownImage;
			((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.Graphics, false, false);
		}
	}
}
