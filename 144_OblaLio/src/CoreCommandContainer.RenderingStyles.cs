/*
 * Handlers for a group of interactive commands. Each Execute handler runs when its command fires,
 * and the paired Update handler recomputes the command's Checked and Enabled state from the active
 * window, the active tool and UpdateInfo. Tool commands build a tool for the active window and
 * hand it to SetToolCommand, mostly with SetToolOperation.Begin. Fill and rendering-style handlers
 * apply a change through MainForm or SetRenderingStyleCommand, then most of them call
 * UpdateFillStyleCommands so the style buttons match the new state. Color-target handlers share
 * state through static Session properties that their Update handlers read back. Escape handling
 * tries a chain of handlers in a fixed order, and AddOptionsFormCommands registers the category
 * and Resources-page commands the options dialog reads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using OblaLio.AddIns;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using Categories = OblaLio.ApplicationOptionsForm.OptionsFormCategories;

namespace OblaLio
{
	/// <summary>
	/// Container class for core interactive commands.
	/// </summary>
	public partial class CoreCommandContainer : System.ComponentModel.Component
	{
		/// <summary>
		/// Fallback command used by selectCommand_Execute when it is called with a null sender. Its
		/// Text is then the text passed to SetToolCommand.
		/// </summary>
		internal UICommand selectCommand = new UICommand { CommandName = "Select" };

		#region Line based creation Commands

		private void loftCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand) sender;
			// A new tool is built for the active window and begun through SetToolCommand, with the
			// command's Text passed along. The other tool-launching handlers in this file follow
			// the same pattern.
			SetToolCommand.Execute( this.ActiveWindow, new LoftTool( this.ActiveWindow ), command.Text, SetToolOperation.Begin );
		}

		private void loftCommand_Update(object sender, System.EventArgs e)
		{
			UICommand command = (UICommand) sender;

			// Checked is refreshed only while a window is open. With no window it keeps its last
			// value, while Enabled below is still recomputed.
			if (this.ActiveWindow != null)
			{
				command.Checked = this.ActiveTool is LoftTool;
			}
			// Enabled depends only on whether there is any geometry, not on a window being
			// present.
			command.Enabled = !this.UpdateInfo.IsGeometryEmpty;
		}

		public void parameterizeCommand_Execute(object sender, UICommandEventArgs e)
		{
			IInteractionWindow window = this.ActiveWindow;
			// The context defaults to the window's root context. When a current part exists, it is
			// wrapped in a ConvertingContext for that part, and the selections below are read
			// through the wrapper.
			IInteractionContext context = window.RootContext;
			IPart part = CurrentPartHelper.GetCurrentPart( window );
			if (part != null)
			{
				context = new ConvertingContext( window.RootContext, part );
			}
			// Primary and secondary selection counts are summed, so one non-empty list is enough.
			// For example, 0 + 2 proceeds, while 0 + 0 leaves the handler doing nothing.
			if (context.Selection.Count + context.SecondarySelection.Count > 0)
			{
				// The group command runs through Session.Current.ExecuteCommand. Its Result is
				// read only after that call returns.
				var command = new CreateNamedSelectionGroupCommand( window, context, true, false );
				Session.Current.ExecuteCommand( command );
				// The upgrade runs only when three things hold: the AdvancedParameters option is
				// on, the group result is still alive, and the result has a ToolProxy. If any of
				// them fails, only the group is made.
				if( IncubatorOptions.AdvancedParameters && command.Result.IsAlive() && command.Result.ToolProxy != null )
				{
					var cmd = new UpgradeToAdvancedParameterCommand( window, command.Result.ToolProxy, true );
					// Any exception from the upgrade is caught and not rethrown, so the handler
					// returns normally after the group command.
					try
					{
						Session.Current.ExecuteCommand( cmd );
					}
					catch
					{
						// The UI for Named Selection Group should show the error message, so ignore error here
					}
				}
			}
		}

		internal void parameterizeCommand_Update( object sender, System.EventArgs e )
		{
			UICommand command = (UICommand) sender;

			if (this.ActiveWindow != null)
			{
				PullTool pullTool = this.ActiveTool as PullTool;
				// Checked requires an active PullTool whose IsSrEnclosureEdit flag is false. Any
				// other tool, or that flag set, leaves it unchecked.
				command.Checked = (pullTool != null && !pullTool.IsSrEnclosureEdit);
			}
			command.Enabled = !this.UpdateInfo.IsGeometryEmpty;
		}


		private void OnRenameSketchCurve( object sender, UICommandEventArgs e )
		{
			UICommand command = (UICommand) sender;
			// This reads InteractionWindow.ActiveWindow rather than this.ActiveWindow. It returns
			// early when there is no window or when no sketch curve is selected or preselected.
			IInteractionWindow window = InteractionWindow.ActiveWindow;
			if (window == null)
				return;
			ICollection<ISketchCurve> curves = SketchPopupHelper.GetSelectedAndPreselectedSketchCurves( window, false );
			if (curves.Count == 0)
				return;

			// All captions are created inside one session command named after the UICommand's
			// CommandName, with the work done by the delegate.
			Session.Current.ExecuteCommand(
				command.CommandName,
				delegate()
				{
					// Occurrences are mapped to their master curves, so each caption goes on the
					// master. Generated curves are skipped, and so are curves that already have a
					// caption, so running the command twice adds no second caption.
					foreach (ISketchCurve curve in Occurrence.GetMasters<ISketchCurve>( curves ))
						if (curve.IsGeneratedCurve == false)
						{
							if (curve.GetCaption() == null)
							{
								Caption.Create( Presentation.GetPresentation( curve ), curve,
									OblaLio.Properties.Resources.Curve );
							}
						}
				} );

			// The structure tree is refreshed and the curve highlighted only when exactly one
			// curve was chosen. For two or more curves the tree is left as it is.
			if (MainForm.StructureDockItem != null)
			{
				if (MainForm.StructureDockItem.StructureViewPanel != null)
				{
					if (curves.Count == 1)
					{
						MainForm.StructureDockItem.StructureViewPanel.UpdateTree( false );
						MainForm.StructureDockItem.StructureViewPanel.HighlightObject( curves.GetSingleMember() );
					}
				}
			}
		}

		private static void UpdateRenameSketchCurve( object sender, System.EventArgs e )
		{
			UICommand command = (UICommand) sender;
			IInteractionWindow window = InteractionWindow.ActiveWindow;
			// This runs the same query, with the same window source and the same false argument,
			// as OnRenameSketchCurve. The command is therefore enabled exactly when that handler
			// would find at least one curve.
			command.Enabled = window != null && SketchPopupHelper.GetSelectedAndPreselectedSketchCurves( window, false ).Count > 0;
		}

		private void ExecuteProjectToSolidTool(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand) sender;
			SetToolCommand.Execute( this.ActiveWindow, new ProjectToSolidTool( this.ActiveWindow ), command.Text, SetToolOperation.Begin );
		}

		private void UpdateProjectToSolidTool(object sender, System.EventArgs e)
		{
			UICommand command = (UICommand) sender;
			command.Checked = this.ActiveTool is ProjectToSolidTool;
			// Enabled needs geometry and an active part of one of the flagged types, combined with
			// bitwise OR: normal, folded sheet metal or sketch-only.
			command.Enabled = !this.UpdateInfo.IsGeometryEmpty && this.UpdateInfo.IsCommandEnabledForActivePart( UpdatePartType.Normal | UpdatePartType.SheetMetalFolded | UpdatePartType.SketchOnly );
		}

		private void OnSplitFace(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand) sender;
			SetToolCommand.Execute( this.ActiveWindow, new SplitFaceTool( this.ActiveWindow ), command.Text, SetToolOperation.Begin );
		}

		private void UpdateSplitFace(object sender, System.EventArgs e)
		{
			UICommand command = (UICommand) sender;
			command.Checked = this.ActiveTool is SplitFaceTool;
			// Split face allows normal and folded sheet metal parts. Unlike project-to-solid,
			// sketch-only parts are not in its allowed set.
			command.Enabled = !this.UpdateInfo.IsGeometryEmpty && this.UpdateInfo.IsCommandEnabledForActivePart( UpdatePartType.Normal | UpdatePartType.SheetMetalFolded );
		}
		#endregion

		#region ViewSettings commands

		private static void recalculateShadingCommand_Execute(object sender, UICommandEventArgs e)
		{
			// The recalculation runs through the static RecalculateRenderingCommand, without a
			// window or selection argument.
			RecalculateRenderingCommand.Execute();
		}

		private static void resetShadingCommand_Execute(object sender, UICommandEventArgs e)
		{
		}
		#endregion

		#region Help Commands
		private static void resourcesGetModelsCommand_Execute(object sender, UICommandEventArgs e)
		{
			// Process.Start is given the resource URL string, so the shell opens it.
			Process.Start( OblaLio.Properties.Resources.GetModelsUrl );
		}

		private static void resourcesGetUpdatesCommand_Execute(object sender, UICommandEventArgs e)
		{
			// Any exception from the update check or from closing forms is caught and discarded,
			// so this command never shows an error of its own.
			try
			{
				// The check is passed the UI culture name. When it returns false the handler
				// stops, and the forms below stay open.
				if( Updates.UpdateManager.Instance.CheckUpdates( Application.Instance.UICultureName ) == false )
					return;

				// close these forms, if open--needed because these forms can't be hosted modally
				// For example, if user started to download in FutureFile, we need to let her cancel
				// to access the download progress window
				foreach( Form form in
							CollectionHelper.ConvertAll<string, Form>(
								CollectionHelper.Create<string>( "OptionsForm", "FutureFileForm" ),
								delegate( string name )
								{
									// The OpenForms indexer looks a form up by its Name and yields
									// null when none by that name is open. The results then pass
									// through Filter<Form>() before each form is closed.
									return System.Windows.Forms.Application.OpenForms[name];
								} ).Filter<Form>() )
					form.Close();
			}
			catch (Exception) { }
		}
		
		private static void resourcesContactUsCommand_Execute(object sender, UICommandEventArgs e)
		{
			// The license flags are tested in this order and only the first match opens a page.
			// With none set, the general contact page is opened. Only the Discovery, PELRAVEXBasic and
			// default pages pass through AdjustContactUsLink.
			if( License.Instance.Discovery )
				Process.Start( OEMConfig.Instance.AdjustContactUsLink( OblaLio.Properties.Resources.ContactUsUrlDiscovery ) );
			else if( License.Instance.PELRAVEXBasic )
				Process.Start( OEMConfig.Instance.AdjustContactUsLink( OblaLio.Properties.Resources.ContactUsUrlMelmedex ) );
			else if( License.Instance.IsFlow )
				Process.Start( OblaLio.Properties.Resources.ContactUsUrlFlow );
			else if( License.Instance.IsPELSAREX )
				Process.Start( OblaLio.Properties.Resources.ContactUsUrlPELSAREX );
			else if( License.Instance.IsOblaVel )
				Process.Start( OblaLio.Properties.Resources.ContactUsUrlOblaVel );
			else if( License.Instance.IsTRUMPF )
				Process.Start( OblaLio.Properties.Resources.ContactUsUrlVALDANO );
			else if( License.Instance.IsGALVONIX )
				Process.Start( OblaLio.Properties.Resources.ContactUsUrlGALVONIX );
			else if( License.Instance.IsSyreVex )
				Process.Start( OblaLio.Properties.Resources.ContactUsUrlSyrevex );
			else if( License.Instance.IsELLEVIA )
				Process.Start( OblaLio.Properties.Resources.ContactUsUrlELLEVIA );
			else if( License.Instance.IsVallalia )
			{
				// Only this license branch depends on culture: an Asian UI culture gets one page,
				// and every other culture gets the English page.
				if( Application.Instance.IsAsianCulture )
					Process.Start( OblaLio.Properties.Resources.ContactUsUrlVallalia );
				else
					Process.Start( OblaLio.Properties.Resources.ContactUsUrlVallaliaEnglish );
			}
			else
				Process.Start( OEMConfig.Instance.AdjustContactUsLink( OblaLio.Properties.Resources.ContactUsUrl ) );
		}

		private void resourcesAboutCommand_Execute(object sender, UICommandEventArgs e)
		{
			// The About form is shown modally, owned by the top window. The using block disposes
			// it once the dialog closes.
			using (AboutForm form = new AboutForm())
			{
				form.ShowDialog( ApplicationHelper.Instance.TopWindow );
			}
		}

		private static void resourcesGetMaterialsCommand_Execute(object sender, UICommandEventArgs e)
		{
			// The materials page URL comes from resources and is opened the same way as the other
			// resource links.
			Process.Start( OblaLio.Properties.Resources.MatWebURL );
		}
		#endregion

		#region OptionsForm related commands

		private void ExecuteShowGridSettings(object sender, System.EventArgs e)
		{
		}

		private void UpdateShowGridSettings(object sender, System.EventArgs e)
		{
		}

		private void ExecuteShowOptions(object sender, UICommandEventArgs e)
		{
			// When the main form exists and its backstage tab is enabled, the app menu is
			// collapsed and the backstage control refreshed before the options form opens.
			MainForm form = MainForm.Instance;
			if (form != null)
			{
				if (form.AppMenuButtonItem.BackstageTabEnabled)
				{
					form.AppMenuButtonItem.Expanded = false;
					form.BackstageTabControl.Refresh();
				}
			}

			// The options form is opened with String.Empty as its argument, whether or not
			// MainForm.Instance exists.
			MainForm.ShowOptionsForm( String.Empty);
		}


		private void ExecuteShowSnapOptions(object sender, UICommandEventArgs e)
		{
			// Snap options reuse the general options handler unchanged, so both commands open the
			// same dialog.
			this.ExecuteShowOptions(sender, e);
		}

		/// <summary>
		/// Makes the commands the options dialog reads: one a category, named as ApplicationOptionsForm.OptionsFormCategories
		/// names it, whose text and image the dialog shows in its tree and over the category's page; and one a row of its
		/// Resources page, whose title (DisabledHint), description (Hint) and button (Text) the page shows, the button
		/// running the row's command.
		/// </summary>
		internal void AddOptionsFormCommands()
		{
			// Two images are shared across the categories. General categories use the misc image
			// and file-format categories use the file image; only Labs gets an image of its own.
			System.Drawing.Image misc = OblaLio.Properties.ImageResources.OptionsPanelMisc32;
			System.Drawing.Image file = OblaLio.Properties.ImageResources.OptionsPanelFile32;
			UICommandHelper.CreateTemporaryCommand(Categories.Popular, "Popular", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.Appearance, "Appearance", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.Selection, "Selection", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.Detailing, "Detailing", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.DetailingGeneral, "General", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.DetailingDefaultSheetOptions, "Default sheet options", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.DetailingModularGrid, "Modular grid", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.DetailingLimitsAndFits, "Limits and fits", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.Advanced, "Advanced", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.SheetMetal, "Sheet metal", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.AnalysisMesh, "Analysis mesh", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.Customize, "Customize", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.CustomizeQAT, "Quick access toolbar", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.CustomizeShortcuts, "Shortcuts", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.CustomizeRibbonTabs, "Ribbon tabs", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.CustomizePanelTabs, "Panel tabs", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.CustomizeHUD, "HUD", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.Navigation, "Navigation", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.MultiTouch, "Multi-touch", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.AddIns, "Add-ins", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.Resources, "Resources", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.Units, "Units", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.License, "License", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.Connect, "Connect", misc);
			UICommandHelper.CreateTemporaryCommand(Categories.Labs, "Labs", OblaLio.Properties.ImageResources.OptionsPanelLabs32);
			UICommandHelper.CreateTemporaryCommand(Categories.Debug, "Debug", misc);
			// From here on, the categories are the file-format pages, and all of them use the file
			// image.
			UICommandHelper.CreateTemporaryCommand(Categories.FileTypes, "File types", file);
			// This text matches the DetailingGeneral category's text. The two commands are told
			// apart by the category name passed first, not by their text.
			UICommandHelper.CreateTemporaryCommand(Categories.GENERAL, "General", file);
			UICommandHelper.CreateTemporaryCommand(Categories.ACIS, "ACIS", file);
			UICommandHelper.CreateTemporaryCommand(Categories.AMF, "AMF", file);
			UICommandHelper.CreateTemporaryCommand(Categories.ACAD, "AutoCAD", file);
			UICommandHelper.CreateTemporaryCommand(Categories.Catia, "CATIA", file);
			UICommandHelper.CreateTemporaryCommand(Categories.ProEngineer, "ProEngineer", file);
			UICommandHelper.CreateTemporaryCommand(Categories.Iges, "IGES", file);
			UICommandHelper.CreateTemporaryCommand(Categories.JT, "JT", file);
			UICommandHelper.CreateTemporaryCommand(Categories.NX, "NX", file);
			UICommandHelper.CreateTemporaryCommand(Categories.OBJ, "OBJ", file);
			UICommandHelper.CreateTemporaryCommand(Categories.Parasolid, "Parasolid", file);
			UICommandHelper.CreateTemporaryCommand(Categories.PDF, "PDF", file);
			UICommandHelper.CreateTemporaryCommand(Categories.PlmXml, "PLM XML", file);
			UICommandHelper.CreateTemporaryCommand(Categories.Rhino, "Rhino", file);
			UICommandHelper.CreateTemporaryCommand(Categories.SketchUp, "SketchUp", file);
			UICommandHelper.CreateTemporaryCommand(Categories.Step, "STEP", file);
			UICommandHelper.CreateTemporaryCommand(Categories.STL, "STL", file);
			UICommandHelper.CreateTemporaryCommand(Categories.TGF, "TGF", file);
			UICommandHelper.CreateTemporaryCommand(Categories.FMD, "FMD", file);
			UICommandHelper.CreateTemporaryCommand(Categories.Vrml, "VRML", file);
			UICommandHelper.CreateTemporaryCommand(Categories.Teamcenter, "Teamcenter", file);
			UICommandHelper.CreateTemporaryCommand(Categories.Workbench, "Workbench", file);
			UICommandHelper.CreateTemporaryCommand(Categories.Fluent, "Fluent", file);
			UICommandHelper.CreateTemporaryCommand(Categories.Icemcfd, "ICEM CFD", file);
			// Each Resources row is added with its name, button text, hint, no image (null) and
			// its Execute handler. DisabledHint is then set to the same words as the button text,
			// which the page shows as the row title.
			UICommandHelper.AddCommand("ResourcesGetMaterials", "Get materials", "Look up the properties of materials in the MatWeb database", null, resourcesGetMaterialsCommand_Execute).DisabledHint = "Get materials";
			UICommandHelper.AddCommand("ResourcesGetUpdates", "Check for updates", "Check for updates of the program and install them", null, resourcesGetUpdatesCommand_Execute).DisabledHint = "Check for updates";
			UICommandHelper.AddCommand("ResourcesContactUs", "Contact us", "Send your questions and suggestions to support", null, resourcesContactUsCommand_Execute).DisabledHint = "Contact us";
			UICommandHelper.AddCommand("ResourcesAbout", "About", "The version of the program and its license", null, resourcesAboutCommand_Execute).DisabledHint = "About";
		}

		#endregion

		#region Rendering Commands

		private void lineWeightCommand_Execute(object sender, UICommandEventArgs e)
		{
			IInteractionWindow window = this.ActiveWindow;
			if (window != null)
			{
				UICommand command = (UICommand) sender;
				// The handler flips Checked itself and pushes the new value to the window with a
				// second argument of true. The Update handler later re-syncs Checked from
				// IsLineWeightEnabled.
				command.Checked = !command.Checked;
				window.EnableLineWeight( command.Checked, true );
			}
		}

		private void lineWeightCommand_Update(object sender, System.EventArgs e)
		{
			UICommand command = (UICommand) sender;

			IInteractionWindow window = this.ActiveWindow;
			if (window != null)
			{
				// Checked is written only when it differs from the window's state. Enabled is
				// false while the window renders in wireframe mode.
				if (window.IsLineWeightEnabled != command.Checked)
				{
					command.Checked = window.IsLineWeightEnabled;
				}
				command.Enabled = (window.RenderingMode != RenderingMode.Wireframe );
			}
			else
			{
				// With no active window the command is both unchecked and disabled.
				command.Checked = false;
				command.Enabled = false;
			}
		}

		private void showBodyInterferenceCommand_Execute(object sender, UICommandEventArgs e)
		{
			IInteractionWindow window = this.ActiveWindow;
			if (window != null)
			{
				UICommand command = (UICommand) sender;
				command.Checked = !command.Checked;
				// Same toggle pattern as line weight: flip Checked, then pass it to the window
				// with true.
				window.ShowBodyInterference( command.Checked, true );
			}
		}

		private void showBodyInterferenceCommand_Update(object sender, System.EventArgs e)
		{
			UICommand command = (UICommand) sender;

			IInteractionWindow window = this.ActiveWindow;
			if (window != null)
			{
				// The command is disabled in drawing windows but still mirrors
				// IsShowBodyInterference there.
				command.Enabled = !(window is IDrawingWindow);
				bool bChecked = window.IsShowBodyInterference;
				if (bChecked != command.Checked)
				{
					command.Checked = bChecked;
				}
			}
			else
			{
				command.Enabled = false;
				command.Checked = false;
			}
		}

		private void showAmbientOcclusionOnlyCommand_Execute(object sender, UICommandEventArgs e)
		{
			IInteractionWindow window = this.ActiveWindow;
			if (window != null)
			{
				UICommand command = (UICommand)sender;
				command.Checked = !command.Checked;
				// Same toggle pattern: Checked is flipped first and then handed to the window.
				window.ShowAmbientOcclusionOnly(command.Checked, true);
			}
		}

		private void showAmbientOcclusionOnlyCommand_Update(object sender, System.EventArgs e)
		{
			UICommand command = (UICommand)sender;

			IInteractionWindow window = this.ActiveWindow;
			if (window != null)
			{
				// Only Checked is synced here. Enabled is never set, and with no window Checked
				// keeps its last value.
				command.Checked = window.IsShowAmbientOcclusionOnly;
			}
		}


		private void UpdateStyleSameAs(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// This is the callback method for Transparent button on the Style ribbon 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void ExecuteStyleTransparent(object sender, UICommandEventArgs e)
		{
			// Every fill handler returns early when there is no active root context, so nothing is
			// applied without a document.
			IInteractionContext context = this.ActiveRootContext;
			if (context == null)
				return;
			FillStyle fill;
			FillStyle backFill;
			// Checked true selects a transparent front fill with the default back fill. False goes
			// back to the default front fill with an opaque back fill.
			if (((UICommand) sender).Checked == true)
				// we want on
			{
				fill = FillStyle.Transparent;
				backFill = FillStyle.UseDefaultColor;
			}
			else
			{
				fill = FillStyle.UseDefaultColor;
				backFill = FillStyle.Opaque;
			}

			MainForm.ApplySelectedFill( fill, backFill );
			// After the fill is applied, UpdateFillStyleCommands refreshes the style buttons from
			// the same context that was checked above.
			UpdateFillStyleCommands( context );
		}
		/// <summary>
        /// This is the callback method for Transparent(Override) button on the Style ribbon
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ExecuteStyleTransparentOverride(object sender, UICommandEventArgs e)
        {
            IInteractionContext context = this.ActiveRootContext;
            if (context == null)
                return;
            FillStyle fill;
            if (((UICommand)sender).Checked == true)
            // we want to turn it from OPAQUEOVERRIDE to TRANSPARENTOVERRIDE
            {
                fill = FillStyle.TransparentOverride;
            }
            else
            {
                fill = FillStyle.UseDefaultColor;
            }

            // The back fill is FillStyle.Opaque in both cases; only the front fill depends on
            // Checked.
            MainForm.ApplySelectedFill(fill, FillStyle.Opaque);
            UpdateFillStyleCommands(context);
        }

        /// <summary>
        /// This is the callback method for Opaque(Override) button on the Style ribbon 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ExecuteStyleOpaqueOverride(object sender, UICommandEventArgs e)
        { }

		/// <summary>
		/// This is the callback method for Opaque button on the Style ribbon 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void ExecuteStyleOpaque(object sender, UICommandEventArgs e)
		{
			IInteractionContext context = this.ActiveRootContext;
			if (context == null)
				return;
			FillStyle fill;
			FillStyle backFill;
			// Checked selects an Opaque front fill with the default back fill. Unchecked selects
			// the default fill with an Opaque back fill.
			if (((UICommand) sender).Checked == true)
			{
				fill = FillStyle.Opaque;
				backFill = FillStyle.UseDefaultColor;
			}
			else
			{
				fill = FillStyle.UseDefaultColor;
				backFill = FillStyle.Opaque;
			}

			// Same apply-then-refresh order as the transparent handler: the fill is set first,
			// then the style buttons are updated from the context.
			MainForm.ApplySelectedFill( fill, backFill );
			UpdateFillStyleCommands( context );
		}

		private void ExecuteRenderingStylePlastic(object sender, UICommandEventArgs e)
		{
			IInteractionContext context = this.ActiveRootContext;
			if( context == null )
				return;

			UICommand command = (UICommand)sender;
			// The style is applied to InteractionWindow.ActiveWindow with a None substyle. The
			// metallic, sketch and hatch handlers below repeat this and differ only in the style
			// value.
			var renderingStyle = RenderingStyle.Plastic;
			var renderingSubstyle = RenderingStyle.None;
			SetRenderingStyleCommand.Execute( InteractionWindow.ActiveWindow, renderingStyle, renderingSubstyle );
			UpdateFillStyleCommands( context );
		}

		private void ExecuteRenderingStyleMetallic(object sender, UICommandEventArgs e)
		{
			IInteractionContext context = this.ActiveRootContext;
			if( context == null )
				return;

			UICommand command = (UICommand)sender;
			var renderingStyle = RenderingStyle.Metallic;
			var renderingSubstyle = RenderingStyle.None;
			// Metallic style, None substyle, followed by the same button refresh.
			SetRenderingStyleCommand.Execute( InteractionWindow.ActiveWindow, renderingStyle, renderingSubstyle );
			UpdateFillStyleCommands( context );
		}

		private void ExecuteRenderingStyleSketch(object sender, UICommandEventArgs e)
		{
			IInteractionContext context = this.ActiveRootContext;
			if( context == null )
				return;

			UICommand command = (UICommand)sender;
			var renderingStyle = RenderingStyle.Sketch;
			var renderingSubstyle = RenderingStyle.None;
			// Sketch style, None substyle, followed by the same button refresh.
			SetRenderingStyleCommand.Execute( InteractionWindow.ActiveWindow, renderingStyle, renderingSubstyle );
			UpdateFillStyleCommands( context );
		}

		private void renderingSketchCommand_Update(object sender, System.EventArgs e)
		{
			UICommand command = (UICommand) sender;
			// The sketch style command is enabled unconditionally, whatever the window or
			// geometry.
			command.Enabled = true; 
		}

		private void ExecuteRenderingStyleHatch(object sender, UICommandEventArgs e)
		{
			IInteractionContext context = this.ActiveRootContext;
			if( context == null )
				return;

			UICommand command = (UICommand)sender;
			var renderingStyle = RenderingStyle.Hatch;
			var renderingSubstyle = RenderingStyle.None;
			// Hatch style, None substyle, followed by the same button refresh.
			SetRenderingStyleCommand.Execute( InteractionWindow.ActiveWindow, renderingStyle, renderingSubstyle );
			UpdateFillStyleCommands( context );
		}

		private void renderingHatchCommand_Update(object sender, System.EventArgs e)
		{
			UICommand command = (UICommand) sender;
			// The hatch command is likewise always enabled.
			command.Enabled = true;
		}

		public void ExecuteStyleMetalOpaque(object sender, UICommandEventArgs e)
		{
			if (this.ActiveRootContext == null)
				return;

			// The front fill is OpaqueMetal and the back fill Opaque. Unlike the other fill
			// handlers, this one does not call UpdateFillStyleCommands afterwards.
			MainForm.ApplySelectedFill( FillStyle.OpaqueMetal, FillStyle.Opaque );
		}

		private void OnClearColorAttribute( object sender, UICommandEventArgs e )
		{
			IInteractionContext context = this.ActiveRootContext;
			if (context == null)
				return;
			// One SetAttributeCommand sets a ColorAttribute holding Color.Empty on every object in
			// the current selection, so they are all changed in a single command.
			SetAttributeCommand.Execute( ActiveWindow, context.Selection, new ColorAttribute( System.Drawing.Color.Empty ) );
		}

		/// <summary>
		/// This is the callback method for Edge Color Target button on the Edge Color Tool
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void colorTargetEdgeCommand_Execute(object sender, UICommandEventArgs e)
		{
			// The edge handlers write only Session.EdgeColorTarget, and the face handlers only
			// Session.FaceColorTarget. Each Update handler compares one of those values against
			// one target, so within each pair at most one button shows checked.
			if (this.ActiveWindow != null)
				Session.EdgeColorTarget = EdgeColorTarget.SelectedEdge;
		}

		private void colorTargetEdgeCommand_Update(object sender, System.EventArgs e)
		{
			UICommand command = (UICommand) sender;
			// Checked follows the session value, so it reflects a change made by any of the
			// handlers that set EdgeColorTarget.
			command.Checked = Session.EdgeColorTarget == EdgeColorTarget.SelectedEdge;
		}

		/// <summary>
		/// This is the callback method for Face Color Target button on the Edge Color Tool
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void colorTargetFaceCommand_Execute(object sender, UICommandEventArgs e)
		{
			// This is set only when a window is active; with no window the session value is left
			// unchanged.
			if (this.ActiveWindow != null)
				Session.FaceColorTarget = FaceColorTarget.SelectedFace;
		}

		private void colorTargetFaceCommand_Update(object sender, System.EventArgs e)
		{
			UICommand command = (UICommand) sender;
			command.Checked = Session.FaceColorTarget == FaceColorTarget.SelectedFace;
		}

		/// <summary>
		/// This is the callback method for Body Color Target button on the Edge Color Tool
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void colorTargetBodyOverEdgeCommand_Execute(object sender, UICommandEventArgs e)
		{
			// This shares EdgeColorTarget with the selected-edge command, so choosing WholeBody
			// unchecks that one.
			if (this.ActiveWindow != null)
				Session.EdgeColorTarget = EdgeColorTarget.WholeBody;
		}

		private void colorTargetBodyOverEdgeCommand_Update(object sender, System.EventArgs e)
		{
			UICommand command = (UICommand) sender;
			command.Checked = Session.EdgeColorTarget == EdgeColorTarget.WholeBody;
		}

		/// <summary>
		/// This is the callback method for Body Color Target button on the Face Color Tool
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void colorTargetBodyOverFaceCommand_Execute(object sender, UICommandEventArgs e)
		{
			// This shares FaceColorTarget with the selected-face command, so choosing WholeBody
			// unchecks that one.
			if (this.ActiveWindow != null)
				Session.FaceColorTarget = FaceColorTarget.WholeBody;
		}

		private void colorTargetBodyOverFaceCommand_Update(object sender, System.EventArgs e)
		{
			UICommand command = (UICommand) sender;
			command.Checked = Session.FaceColorTarget == FaceColorTarget.WholeBody;
		}

		private void completeCommand_Execute(object sender, UICommandEventArgs e)
		{
			// Only a NotesEditTool reacts to this command. With no tool, or with any other tool,
			// the handler does nothing.
			if (this.ActiveTool == null)
				return;

			NotesEditTool notesEditTool = this.ActiveTool as NotesEditTool;
			if (notesEditTool != null)
			{
				// In create-and-edit GTOL mode, the tolerance edit is finished and the tool stays
				// active. In any other mode the tool is cancelled.
				if (notesEditTool.ToolMode == NotesEditToolMode.CreateAndEditGTOL)
				{
					notesEditTool.FinishGeometricToleranceEditing();
					return;
				}
				ToolManager.Instance.CancelTool( this.ActiveTool, InteractionWindow.ActiveWindow );
			}
		}
		#endregion

		#region Commands with interdependency with other classes

		private void OnEscape(object sender, UICommandEventArgs e)
		{
			if (this.ActiveWindow == null)
				return;
			// SetFlag turns on DesignCommand.IgnoreEscape for the whole handler. The using block
			// disposes it on every return path below.
			using (new SetFlag( DesignCommand.IgnoreEscape, true, true ))
			{
				// Escape is offered in this order: radial menu, running activity, add-in default
				// tool, selection clearing, host select tool, then the built-in select tool. The
				// radial menu, activity and host branches return at once and skip the scripting
				// notification; the other branches fall through to it.
				if (RadialMenuManager.Instance.HandleEscape())
				{
					return;
				}
				else if (MainForm.CancelActivity())
				{
					return;
				}
				else if (AddInManager.Instance.SetDefaultTool())
				{
					// default add-in tool handled the escape
				}
				else if (ActiveWindow.ActiveTool is SelectionTool)
				{
					// When the selection tool is already active, the secondary selection and then
					// the primary selection are cleared. Both can be cleared by a single press.
					if (ActiveWindow.RootContext.SecondarySelection.Any())
					{
						ActiveWindow.RootContext.ClearSecondarySelection();
					}
					if (ActiveWindow.RootContext.Selection.Any())
					{
						ActiveWindow.RootContext.ClearSelection();
					}
				}
				else if (ApplicationHelper.Instance.HostBehavior != null && 
				         ApplicationHelper.Instance.HostBehavior.SetSelectTool(ActiveWindow.Id))
				{
					return;
				}
				else
				{
					// The original sender is passed on, and selectCommand_Execute casts it to
					// UICommand.
					this.selectCommand_Execute( sender, e );
				}
				// The scripting environment is told about escape only when a scripting context
				// exists and has an active environment.
				if (Session.Current.ScriptingContext != null)
				{
					if (Session.Current.ScriptingContext.HasEnvironment)
					{
						Session.Current.ScriptingContext.ActiveEnvironment.OnEscape();
					}
				}
			}
		}

		internal void selectCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand) sender;
			// A null sender falls back to the selectCommand field, so a Text value is still
			// available for SetToolCommand.
			if (command == null)
				command = this.selectCommand;
			SetToolCommand.Execute( this.ActiveWindow, new SelectionTool( this.ActiveWindow, SelectionToolMode.Normal ), command.Text, SetToolOperation.Begin );
		}

		internal void selectCommand_Update(object sender, System.EventArgs e)
		{
			UICommand command = (UICommand) sender;
			command.Enabled = this.ActiveWindow != null;
			SelectionTool selectionTool = this.ActiveTool as SelectionTool;
			// Checked is true for a SelectionTool in any mode, including the component mode
			// checked by the next command.
			command.Checked = (selectionTool != null);
		}

		public void selectComponentToolCommand_Execute( object sender, UICommandEventArgs e )
		{
			UICommand command = (UICommand) sender;
			SetToolCommand.Execute( this.ActiveWindow, new SelectionTool( this.ActiveWindow, SelectionToolMode.SelectComponents ), command.Text, SetToolOperation.Begin );
		}

		private void selectComponentToolCommand_Update( object sender, System.EventArgs e )
		{
			UICommand command = (UICommand) sender;
			command.Enabled = this.ActiveWindow != null;
			SelectionTool selectionTool = this.ActiveTool as SelectionTool;
			// Checked only when the active SelectionTool is in SelectComponents mode. A
			// normal-mode selection tool leaves it unchecked.
			command.Checked = selectionTool != null && selectionTool.ToolMode == SelectionToolMode.SelectComponents;
		}

		private void showPropertiesCommand_Execute(object sender, UICommandEventArgs e)
		{
			// DoEvents pumps pending window messages before the properties dock item is activated.
			System.Windows.Forms.Application.DoEvents();
			MainForm.MainFormManager.DockingManager.ActivateDockItem( MainForm.PropertiesDockItem );
		}
		#endregion

		public void ExecuteMoveSketchPlane( object sender, UICommandEventArgs e )
		{
			IInteractionWindow window = this.ActiveWindow;
			SketchHandler handler = window?.InteractionHandler as SketchHandler;
			Point3D lineEndGlobal = new Point3D();
			bool hasLastPoint = false;
			// At least two sketch vertices are needed. The second-to-last one is used: with
			// vertices A, B and C, the point is B.
			if ((handler != null) && (handler.Vertices.Count > 1))
			{
				hasLastPoint = true;
				lineEndGlobal = handler.Vertices[handler.Vertices.Count - 2];
			}
			else
			{
				hasLastPoint = false;
			}
			TransformTool transformTool = window.ActiveTool as TransformTool;
			// If a section-plane transform tool is already active, its last point is updated and
			// the tool is ended. Otherwise a new section-plane tool is pushed with the same point.
			if (transformTool != null && transformTool.Mode == TransformToolMode.SectionPlane)
			{
				// The cast to Point3D? gives null when fewer than two vertices were available, so
				// the tool can tell "no point" apart from a default point.
				transformTool.LastSketchedPoint = (hasLastPoint ? (Point3D?)lineEndGlobal : null);
				SetToolCommand.Execute(window, null, null, SetToolOperation.End);
			}
			else
			{
				TransformTool newTool = new TransformTool( window, TransformToolMode.SectionPlane );
				newTool.LastSketchedPoint = (hasLastPoint ? (Point3D?)lineEndGlobal : null);
				// Push is used here rather than Begin, with null passed as the text argument.
				SetToolCommand.Execute( window, newTool, null, SetToolOperation.Push );
			}
		}
	}
}
