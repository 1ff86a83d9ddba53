/*
 * Lets the user pick faces or whole bodies in an interaction window and shows their surface
 * normals, either as arrows or by colouring front and back sides. While enabled, the tool acts as
 * the window's selection post filter and listens to selection and session changes; each change
 * rebuilds a per-body table of draw info (faces, normal origins, directions, transform flags) in
 * UpdateFacesList and asks the window to redraw. The render callbacks draw that table using the
 * current options object, which InitializeToolOptions creates either as a WPF options group or
 * from the shared options panel. Click and the nested pickbox plugin both replace a picked body
 * with its faces before the selection is stored.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.UICommands;


using Point3D = OblaLio.Geometry.Point3D;
using Direction = OblaLio.Geometry.Direction;


#endregion

namespace OblaLio.UserInterface
{
    /// <summary>
    /// AnalysisNormalTool class.
    /// </summary>
    public class AnalysisNormalTool : WindowTool, IHasHudViewModelInfo,
	IHasToolOptions, ISelectionPostFilter, ICustomRender,
	ICustomRenderAfterSelection, IContextMenu,
	IAnalysisTool, IHasToolHints
    {
        /// <summary>
        /// HUD option group; it exists only between InitializeExtendedOptions(..., true) and (...,
        /// false), and the HUD event handlers below read it without a null check.
        /// </summary>
        private HudAnalysisNormalToolOptionsGroup hudAnaylsisNormalOptionGroup;
		#region Member Variables

		/// <summary>
		/// Null until InitializeToolOptions is called with enable set; both render callbacks draw
		/// nothing while it is null.
		/// </summary>
		private IAnalysisNormalOptions options;
		/// <summary>
		/// Draw info per body: for a selected face the key is the face's parent body, for a
		/// selected body it is that body. Cleared on every rebuild and when the tool is disabled.
		/// </summary>
		private readonly Dictionary<INominalBody, IAnalysisNormalFaceDrawInfo> faces;
		private readonly AnalysisNormalToolHandler handler;
		/// <summary>
		/// Recomputed by UpdateFacesList; false when nothing is selected or when any selected
		/// body's master form body is closed.
		/// </summary>
		private bool canReverseFaces;

		public AnalysisNormalTool(IInteractionWindow window)
			: base(window)
		{
			faces = new Dictionary<INominalBody, IAnalysisNormalFaceDrawInfo>();
			// The handler is switched on and off together with the tool in IsEnabled.
			handler = new AnalysisNormalToolHandler(window, this);
		}

		#endregion

		#region IMultiCommandTool Members

		/// <summary>
		/// Gets the command name.
		/// </summary>
		/// <value>The command name.</value>
		public string CommandName
		{
			get { return "AnalysisNormal"; }
		}

		/// <summary>
		/// Gets the tool state.
		/// </summary>
		/// <value>The tool state.</value>
		public string ToolState
		{
			get { return string.Empty; }
		}

		#endregion

		#region IHasToolHints Members

		/// <summary>
		/// Gets the gesture hints.
		/// </summary>
		/// <value>The gesture hints.</value>
		public IList<UICommand> GestureHints
		{
			// A new empty list is built on every read.
			get { return EmptyCollection<UICommand>.Default.ToList(); }
		}

		#endregion

		#region IHasToolOptions Members

        /// <summary>
        /// The false branch unsubscribes from and disposes the group made by the true branch, so a
        /// call with false must follow a call with true.
        /// </summary>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                hudAnaylsisNormalOptionGroup = new HudAnalysisNormalToolOptionsGroup(extended);
                hudAnaylsisNormalOptionGroup.AddInputControls(extended, this);
                hudAnaylsisNormalOptionGroup.CommandNormalArrow.Execute += HudAnalysisNormalToolArrow_Execute;
                hudAnaylsisNormalOptionGroup.CommandNormalColor.Execute += HudAnalysisNormalToolColor_Execute;
                // Both colour options share one handler, which tells them apart by the sender.
                hudAnaylsisNormalOptionGroup.hudNormalFrontColor.ValueChanged += this.HudColor_ValueChanged;
                hudAnaylsisNormalOptionGroup.hudNormalBackColor.ValueChanged += this.HudColor_ValueChanged;
            }
            else
            {
                hudAnaylsisNormalOptionGroup.CommandNormalArrow.Execute -= HudAnalysisNormalToolArrow_Execute;
                hudAnaylsisNormalOptionGroup.CommandNormalColor.Execute -= HudAnalysisNormalToolColor_Execute;
                hudAnaylsisNormalOptionGroup.hudNormalFrontColor.ValueChanged -= this.HudColor_ValueChanged;
                hudAnaylsisNormalOptionGroup.hudNormalBackColor.ValueChanged -= this.HudColor_ValueChanged;

                hudAnaylsisNormalOptionGroup.Dispose();
                hudAnaylsisNormalOptionGroup = null;
            }
        }

        private void HudColor_ValueChanged(object sender, EventArgs e)
        {
           // True only when the sender is the front colour option; any other sender is treated as
           // the back colour option.
           var showFaceColorOption = hudAnaylsisNormalOptionGroup.hudNormalFrontColor == sender as IColorOption;

           // HUD colours are copied only when the options are the WPF group; with the panel
           // options the cast gives null and the change is not passed on.
           AnalysisNormalToolOptionsGroup group = this.NormalOptionGroup as AnalysisNormalToolOptionsGroup;

            if (group !=null)
           {
               if (showFaceColorOption)
               {
                   group.FrontSideColor = hudAnaylsisNormalOptionGroup.hudNormalFrontColor.Value; 
               }
               else
               {
                   group.BackSideColor = hudAnaylsisNormalOptionGroup.hudNormalBackColor.Value;
               }
           }
        }

        private void HudAnalysisNormalToolArrow_Execute(object sender, UICommandEventArgs e)
        {
             // Arrow display has no use for side colours, so the colour group is greyed out; the
             // colour command turns it back on.
             hudAnaylsisNormalOptionGroup.HudColorOptionGroup.Enabled = false;
             
        }

        private void HudAnalysisNormalToolColor_Execute(object sender, UICommandEventArgs e)
        {
            hudAnaylsisNormalOptionGroup.HudColorOptionGroup.Enabled = true;
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
           
        }

        /// <summary>
        /// Gets a value indicating if the NormalOptionGroup is valid to use as the normal option group parameter
        /// for FaceGeometry.NormalResult.
        /// </summary>
        /// <value><c>true</c> if the normal option group is valid; otherwise, <c>false</c>.</value>
        public IAnalysisNormalOptions NormalOptionGroup
        {
            get { return options; }
        }

        /// <summary>
        /// Gets the tools options panel to be displayed to add in tools options
        /// </summary>
        /// <value>The tools options panel.</value>
        public System.Windows.Forms.UserControl OptionsPanel
        {
            // Null whenever options is the WPF group or has not been created, because only the
            // panel type is a UserControl.
            get { return options as AnalysisToolsOptionsPanel; }
        }

        /// <summary>
        /// Gets the Options panels display name to be used as the title bar for the section of the tool options panel.
        /// </summary>
        /// <value>The Options panel's name.</value>
        public string OptionsPanelName
        {
            get { return Properties.Resources.AnalysisToolsOptionsTitle; }
        }

        /// <summary>
        /// Occurs when panel is changed.
        /// </summary>
        public event EventHandler PanelChanged;

        /// <summary>
        /// Raises the <see cref="PanelChanged"/> event.
        /// </summary>
        protected virtual void OnPanelChanged()
        {
            // The field is read only once before the invocation, so the check and the call see the
            // same delegate.
            if (PanelChanged != null)
                PanelChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Initializes the tool options
        /// </summary>
        /// <param name="optionsPanel">The options panel.</param>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
			{
				// Each enable creates or refreshes options; the WPF group gets a new instance,
				// while the panel path reuses the shared instance after updating it with this
				// window and tool.
				if (IncubatorOptions.UseWPFToolOptions)
				{
					options = new AnalysisNormalToolOptionsGroup(optionsPanel, this, this.Window);
				}
				else
				{
					AnalysisToolsOptionsPanel panel = AnalysisToolsOptionsPanel.Instance;
					panel.Update(Window, this);
					options = panel;
				}
			}
			else if (options is AnalysisNormalToolOptionsGroup)
			{
				AnalysisNormalToolOptionsGroup group = (AnalysisNormalToolOptionsGroup)options;
				group.Dispose();
				options = null;
			}
		}

		/// <summary>
		/// Gets whether or not reverse commands should be enabled for given selection.
		/// </summary>
		/// <value><c>true</c> if reverse commands can be used for current selection; otherwise, <c>false</c>.</value>
		public bool CanReverseFaces
		{
			get { return canReverseFaces; }
		}

		/// <summary>
		/// Gets the bodies with drawinfo.
		/// </summary>
		/// <value>The bodies.</value>
		public ICollection<INominalBody> Bodies
		{
			// The dictionary's key collection, so it reflects the contents as of the latest
			// rebuild.
			get {return faces.Keys; }
		}




		#endregion

		#region IMultiCommandTool Members



		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="AnalysisNormalTool"/> is enabled.
		/// </summary>
		/// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
		public override bool IsEnabled
		{
			get { return base.IsEnabled; }
			set
			{
				// Returning on an unchanged value keeps the subscriptions and the filter push from
				// being applied twice or removed twice.
				if (value == IsEnabled)
					return;
				base.IsEnabled = value;
				base.EnableHandler(handler, value);
				IInteractionWindow window = Window;
				if (value)
				{
					// The face table is filled from the current selection before the events are
					// attached, so the normals appear at once when the tool turns on.
					UpdateFacesList();
					window.PushSelectionPostFilter(this, true);
					window.SelectionChanged += SelectionChanged;
					Session.Current.Updated += SessionUpdated;
				}
				else
				{
					// Disabling undoes the enable steps: the table is emptied, both events are
					// detached and the filter pushed at enable time is popped.
					faces.Clear();
					window.SelectionChanged -= SelectionChanged;
					Session.Current.Updated -= SessionUpdated;
					window.PopSelectionPostFilter(this, true);
				}
			}
		}


        /// <summary>
        /// Gets a value indicating whether the tool require a result section.
        /// </summary>
        /// <value>
        /// <c>true</c> if tool require result section; otherwise, <c>false</c>.
        /// </value>
		public override ToolSectionRequirement SectionRequirement
		{
			get { return ToolSectionRequirement.ResultsSectionRequired; }
		}

		#endregion

		#region ISelectionPostFilter Members

		/// <summary>
		/// Determines whether the specified target object is valid.
		/// </summary>
		/// <param name="target">The target.</param>
		/// <param name="preselection"><c>true</c> if this is for preselection, <c>false</c> otherwise.</param>
		/// <returns>
		/// 	<c>true</c> if the specified target is valid; otherwise, <c>false</c>.
		/// </returns>
		public virtual bool IsValid(IEvaluation target, bool preselection)
		{
            // Only faces and bodies pass, both for preselection and final selection; anything else
            // cannot be picked while the tool is active.
            return target is INominalFace || target is INominalBody;

		}

		#endregion

		#region ICustomRender Members



        /// <summary>
        /// Arrow mode is drawn in the normal render pass, and ColorFaces mode in
        /// RenderAfterSelection, so each mode is drawn in exactly one pass. Both callbacks return
        /// true in every case.
        /// </summary>
        bool ICustomRender.Render(IGraphics graphics, double pixelSize, bool highLight)
        {
			base.Render(graphics, pixelSize, highLight);
            if (options != null && faces.Count > 0)
            {
                if (options.ShowFaceNormalAs == AnalysisNormalShowFaceNormalAs.Arrow)
                {
                    (graphics as GraphicsScene).DrawAnalysisNormal(faces, options);
                }
            }
			return true;
		}
        #endregion

		#region ICustomRenderAfterSelection Members

		bool ICustomRenderAfterSelection.RenderAfterSelection(IGraphics graphics, double pixelSize, bool highLight)
		{
			if (options != null && faces.Count > 0)
			{
				if (options.ShowFaceNormalAs == AnalysisNormalShowFaceNormalAs.ColorFaces)
				{
					(graphics as GraphicsScene).DrawAnalysisNormal(faces, options);
				}
			}
			return true;
		}

		#endregion

		#region Public Methods



		/// <summary>
		/// Clicks this instance.
		/// </summary>
		public void Click()
        {
            // When a body is preselected, its faces are added through
            // SelectionHelper.IncrementSelection (with the window's control-selection flag)
            // instead of the body itself; any other preselection goes to the window's usual
            // selection handling.
            INominalBody nominalBody = CurrentContext.Preselection as INominalBody;

            if (nominalBody != null)
            {
                bool modified;
                ICollection<SelectionPoint> newselection = SelectionHelper.IncrementSelection(CurrentContext.SelectionPoints, Window.ControlSelection,
                    new CollectionConverter<INominalFace, IEvaluation>(nominalBody.Faces), out modified);
                CurrentContext.SelectionPoints = newselection;
            }
            else
            {
                Window.HandleSelection(CurrentContext);
            }
				
		}
		#endregion

		#region Private Methods

		void SelectionChanged(object sender, SelectionEventArgs e)
		{
			// Read before the rebuild because UpdateFacesList clears the table. For example, going
			// from two selected faces to none makes UpdateFacesList return false with hadFaces
			// true, so one redraw removes the old normals; going from none to none causes no
			// redraw.
			bool hadFaces = faces.Count > 0;
			if (UpdateFacesList())
			{
				Window.UpdateScenes(UpdateSceneType.History);
			}
			else if (hadFaces)
			{
				faces.Clear();
				Window.UpdateScenes(UpdateSceneType.History);
			}
		}
		void SessionUpdated(object sender, EventArgs eventArgs)
		{
			// Rebuilds and redraws on every session update, even when the selection itself is
			// unchanged.
			UpdateFacesList();
			Window.UpdateScenes(UpdateSceneType.History);
		}

		/// <summary>
		/// Returns true whenever the selection is non-empty, even if no target adds an entry.
		/// canReverseFaces starts true in that case and turns false when a body is first entered
		/// whose master form body is closed; for example, a face on an open sheet plus a face on a
		/// closed solid gives false.
		/// </summary>
		private bool UpdateFacesList()
		{
			canReverseFaces = false;
			faces.Clear();
			if (CurrentContext.SelectionPoints.Count > 0)
			{
				canReverseFaces = true;

				using (new SetWaitCursor())
				{
					// build a collection of faces (down to modeler level)
					foreach (SelectionPoint selectionPoint in CurrentContext.SelectionPoints)
					{
						// The four lists of one entry grow together: each face selection adds one
						// face and one origin, direction and flag, and each body selection adds
						// one set per body face, so index i in every list belongs to the same
						// face.
						IAnalysisNormalFaceDrawInfo drawInfo;
						if (selectionPoint.Target is INominalFace)
						{
							INominalFace face = (INominalFace)selectionPoint.Target;
							INominalBody body = face.Parent;
							// Further faces of the same body go into the same entry; the
							// closed-body test runs only when the entry is created.
							if (!faces.TryGetValue(body, out drawInfo))
							{
								drawInfo = new FaceDrawInfo();
								faces[body] = drawInfo;
							    if (body.GetMaster().Form.Body.IsClosedBody)
									canReverseFaces = false;
							}
							// The master face is stored, but the normal is taken from the selected
							// face object itself.
							drawInfo.Faces.Add((IDesignFace)face.GetMaster());


							// With a refined pick point, the normal is evaluated at that point and
							// flagged false; without one, the face's own normal line is used and
							// flagged true.
							if (selectionPoint.RefinedPoint.HasValue)
							{
								Direction nor = ((IDesignFace)face).ModelerFace.Normal(selectionPoint.RefinedPoint.Value);

								drawInfo.Origins.Add(selectionPoint.RefinedPoint.Value);
								drawInfo.Directions.Add(nor);
								drawInfo.AddTransform.Add(false);
							}
							else
							{
								ILine fnorm = ((IDesignFace)face).ModelerFace.NormalLine();
								drawInfo.Origins.Add(fnorm.Origin);
								drawInfo.Directions.Add(fnorm.Direction);
								drawInfo.AddTransform.Add(true);
							}
						}
						else if (selectionPoint.Target is INominalBody)
						{
							INominalBody nominalBody = ((INominalBody)selectionPoint.Target);
							INominalBody body = nominalBody.GetMaster();
							// Faces are listed from the master body while the key stays the
							// selected body; selecting the same body twice adds its faces to the
							// entry a second time.
							if (!faces.TryGetValue(nominalBody, out drawInfo))
							{
								drawInfo = new FaceDrawInfo();
								faces[nominalBody] = drawInfo;
								if (body.Form.Body.IsClosedBody)
									canReverseFaces = false;
							}

							foreach (INominalFace face in body.Faces)
							{
								ILine fnorm = ((IDesignFace)face).ModelerFace.NormalLine();
								drawInfo.Faces.Add((IDesignFace)face);
								drawInfo.Origins.Add(fnorm.Origin);
								drawInfo.Directions.Add(fnorm.Direction);
								drawInfo.AddTransform.Add(true);
							}
						}
					}
				}
				return true;
			}

			return false;
		}

		#endregion

		#region Handler Implementation

        /// <summary>
        /// Plain container whose lists are handed out directly; UpdateFacesList fills them through
        /// the getters.
        /// </summary>
        private class FaceDrawInfo : IAnalysisNormalFaceDrawInfo
		{
			private readonly List<IDesignFace> faces;
			private readonly IList<bool> addTransform;
			private readonly List<Point3D> origins;
			private readonly List<Direction> directions;

			internal FaceDrawInfo()
			{
				faces = new List<IDesignFace>();
				addTransform = new List<bool>();
				origins = new List<Point3D>();
				directions = new List<Direction>();
			}

			#region IAnalysisNormalFaceDrawInfo Members

			public IList<IDesignFace> Faces
			{
				get { return faces; }
			}

			public IList<bool> AddTransform
			{
				get { return addTransform; }
			}

			public IList<Point3D> Origins
			{
				get { return origins; }
			}

			public IList<Direction> Directions
			{
				get { return directions; }
			}

			#endregion
		}

		private class NormalPickboxPlugin : PickboxPlugin
		{
			private readonly AnalysisNormalTool tool;

			public NormalPickboxPlugin(AnalysisNormalTool tool, PickBoxFilter pickBoxFilter,
				ShowPickboxDelegate showDelegate)
				: base(tool, pickBoxFilter, showDelegate, true)
			{
				this.tool = tool;
			}


            protected override void Select(IPickBox pickBox,
                ICollection<SelectionPoint> originalSelection,
                ICollection<SelectionPoint> pickboxSelection)
			{
				// Bodies hit by the pickbox are replaced by all their faces, faces are kept, and
				// empty points and other targets are dropped.
				List<IEvaluation> nfaces = new List<IEvaluation>();
				foreach (SelectionPoint selectionPoint in pickboxSelection)
				{
					if (!selectionPoint.IsEmpty)
					{
						IEvaluation evaluation = selectionPoint.Target;
                        if (evaluation is INominalBody)
						{
                            INominalBody nominalBody = evaluation as INominalBody;
							nfaces.AddRange(new CollectionConverter<INominalFace, IEvaluation>(nominalBody.Faces));
						}
						else
						{
							if (evaluation is INominalFace)
							{
								nfaces.Add(evaluation as INominalFace);
							}
						}
					}
				}
				// The expanded faces are merged with the selection that existed before the pickbox
				// drag and become the tool's new selection.
				tool.CurrentContext.SelectionPoints = MergeSelection(originalSelection,
				                                                     SelectionPoint.CreateCollection(nfaces, null));
			}
		}

		#endregion

        public void MenuOpening(MenuEventArgs e)
		{
			// The reverse-normal item appears only when the table has entries; it is placed at the
			// top, followed by a separator at position 1.
			if (faces.Count > 0)
			{
				int index = 0;
				e.InsertMenuItem(index++, "ReverseFaceNormal");

				e.InsertMenuSeparator(index);
			}
		}
		string IHasToolHints.Hint
		{
			get
			{
				return Properties.HintResources.AnalysisNormalSelectFace;
			}
		}

		/// <summary>
		/// Always true for this tool.
		/// </summary>
		bool IAnalysisTool.DrawSelected { get { return true; } }
	}
}
