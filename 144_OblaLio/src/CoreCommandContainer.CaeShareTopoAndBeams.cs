/*
 * Wires each computer-aided-engineering menu command to an Execute handler and an Update handler
 * on this container. Most Execute handlers build a new tool for the active window and pass it to
 * SetToolCommand.Execute with SetToolOperation.Toggle, so the same command either starts its tool
 * or switches it off; the rest run a one-shot command through Session.Current or open a dialog.
 * Update handlers run on UI refresh and derive Enabled, Checked and sometimes Visible from the
 * type of ActiveTool, IsCaeToolEnabled, IncubatorOptions flags and ApplicationHelper state. The
 * beam-profile edit and save handlers share GetEditBeamProfileData to turn the single selection
 * into a beam-profile part, and loading a profile goes through LoadBeamProfileInfo and then
 * InsertBeamProfile.
 */
namespace OblaLio
{
	using Component = System.ComponentModel.Component;
	using System;
	using System.Collections.Generic;
	using OblaLio.UICommands;
	using OblaLio.UserInterface;
	using System.Windows.Forms;
	using System.Resources;
	using DevComponents.DotNetBar;
	using System.IO;
	using System.ComponentModel;
	using System.Linq;
	using System.Collections;
	using OblaLio.Commands;
	using OblaLio.Commands.CAE.Beams;
	using UIObjects;

	public partial class CoreCommandContainer : System.ComponentModel.Component
	{
		/// <summary>
		/// A fresh FixBadFacesTool is built on every invocation and handed over with Toggle
		/// together with the command text; the tool only takes effect if SetToolCommand decides to
		/// switch it on.
		/// </summary>
		private void caeFixBadFacesCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new FixBadFacesTool(this.ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}

		private void caeFixBadFacesCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			// Checked mirrors whether the active tool is a FixBadFacesTool, so the item shows
			// pressed exactly while that tool runs; the `as ... != null` test behaves like the
			// `is` test the other handlers use.
			command.Checked = (this.ActiveTool as FixBadFacesTool != null);
			command.Enabled = IsCaeToolEnabled();
		}

		private void caeFixOverlapFacesCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new FixOverlapFacesTool(this.ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}

		private void caeFixOverlapFacesCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Checked = (this.ActiveTool as FixOverlapFacesTool != null);
			command.Enabled = IsCaeToolEnabled();
		}

		private void caeFixFatalTopologyToolCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new FixFatalTopologyTool(this.ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}

		private void caeFixFatalTopologyToolCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			// The fatal-topology command exists in the UI only while the FlawedTopology option is
			// set; otherwise it is hidden and disabled together, and Checked keeps whatever value
			// it last had.
			if ( IncubatorOptions.FlawedTopology )
			{
				command.Visible = true;
				command.Checked = (this.ActiveTool as FixFatalTopologyTool != null);
				command.Enabled = IsCaeToolEnabled();
			}
			else
				command.Visible = command.Enabled = false;
		}

		private void caeFlipNormalCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new FlipNormalTool(this.ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}

		private void caeFlipNormalCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = false; // The command is currently non-functional
			// Checked still follows the tool type even though Enabled is forced false, so a
			// FlipNormalTool that is already active still shows as pressed.
			command.Checked = this.ActiveTool is FlipNormalTool;
		}

		private void caeFlipUVCommand_Execute(object sender, UICommandEventArgs e)
		{
		}

		private void caeFlipUVCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = false;
		}

		private void caeWeldCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new CaeWeldSurfaceTool(this.ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}

		private void caeWeldCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = IsCaeToolEnabled();
			command.Checked = this.ActiveTool is CaeWeldSurfaceTool;
		}

		private void caeSTCheckerCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			// ActiveWindow is assigned to an IInteractionWindow variable elsewhere in this class,
			// so this pattern works as a null check: with no active window no tool is created and
			// the call is skipped.
			if(this.ActiveWindow is IInteractionWindow window)
				SetToolCommand.Execute(window, new STCheckerTool(window), cmd.Text, SetToolOperation.Toggle);
		}

		private void caeSTCheckerCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			// Enabled needs both the ShareTopo option and the general CAE gate, while Visible
			// depends only on IsDisco, so the command can be enabled yet hidden, or visible yet
			// disabled.
			command.Enabled = IncubatorOptions.ShareTopo && this.IsCaeToolEnabled();
			command.Visible = ApplicationHelper.Instance.IsDisco;
			command.Checked = this.ActiveTool is STCheckerTool;
		}

		// Share topology commands

		private void caeShareTopoCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			// Same null guard as the checker command: the tool is constructed only when an active
			// window exists.
			if (this.ActiveWindow is IInteractionWindow window)
				SetToolCommand.Execute(window, new ShareTopoTool(window), cmd.Text, SetToolOperation.Toggle);
		}

		private void caeShareTopoCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = IncubatorOptions.ShareTopo && this.IsCaeToolEnabled();
			command.Checked = this.ActiveTool is ShareTopoTool;
		}

		private void caeUnshareTopoCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new UnshareTopoTool(this.ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}

		private void caeUnshareTopoCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			// Beyond ShareTopo and the CAE gate, the command stays enabled unless IsDisco is true
			// and legacy share topology is in use; for example IsDisco true with
			// IsLegacyShareTopology true disables it, while IsDisco false enables it whatever the
			// legacy state.
			command.Enabled = IncubatorOptions.ShareTopo && this.IsCaeToolEnabled() && (!ApplicationHelper.Instance.IsDisco ||  !ShareTopologyHelper.IsLegacyShareTopology());
			command.Checked = this.ActiveTool is UnshareTopoTool;
		}

		private void caeForceShareTopoCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new ForceShareTopoTool(this.ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}

		private void caeForceShareTopoCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = IncubatorOptions.ShareTopo && this.IsCaeToolEnabled();
			// The command is visible outside embedded mode; inside embedded mode it stays visible
			// only when IsDisco is also true.
			command.Visible = !ApplicationHelper.Instance.IsEmbedded || ApplicationHelper.Instance.IsDisco;
			command.Checked = this.ActiveTool is ForceShareTopoTool;
		}

		private void caeSearchContactsCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new SearchContactsTool(this.ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}

		private void caeSearchContactsCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = IncubatorOptions.ShareTopo && this.IsCaeToolEnabled();
			command.Checked = this.ActiveTool is SearchContactsTool;
		}

		private void sharePrepCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new SharePrepTool(this.ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}

		private void sharePrepCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = IncubatorOptions.ShareTopo && this.IsCaeToolEnabled();
			command.Checked = this.ActiveTool is SharePrepTool;
			// Hint is reassigned from the resources on every refresh, so it always reflects the
			// current resource string.
			command.Hint = Properties.Resources.SharePrepHint;
		}

		private void displaySharedBodiesCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new DisplayConnectedBodyTool(this.ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}

		private void displaySharedBodiesCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			// The legacy-database test chooses between two commands for the same job: this one for
			// current databases, and the "Analysis.ShowConnectedBodies" command for legacy ones.
			bool legacyDocumentFromPrevious = this.IsLegacyDatabase();
			command.Visible = !legacyDocumentFromPrevious;
			// The group is looked up by its string id and null-checked, so a missing registration
			// leaves the group untouched instead of failing.
			UICommand analysisGroup = UICommandManager.Instance.GetUICommand("Analysis.RibbonGroup");
			if (analysisGroup != null)
			{
				// The Analysis ribbon group is shown when legacy share topology is forced, or when
				// the Melmedex add-ins are not loaded. This update handler also drives the group's
				// visibility on each refresh.
				analysisGroup.Visible = IncubatorOptions.ForceLegacyShareTopo || !ApplicationHelper.Instance.MelmedexAddinsLoaded;
			}
			
			// When "Analysis.ShowConnectedBodies" is registered it takes over for legacy databases
			// and this command hides; when it is not registered, this command is forced visible
			// even for a legacy database, though Enabled below still excludes legacy databases.
			UICommand displaySharedBodyCommand = UICommandManager.Instance.GetUICommand("Analysis.ShowConnectedBodies");
			if (displaySharedBodyCommand != null)
			{
				displaySharedBodyCommand.Visible = legacyDocumentFromPrevious;
			}
			else
			{
				command.Visible = true;
			}
			command.Enabled = IncubatorOptions.ShareTopo && IsCaeToolEnabled() && !legacyDocumentFromPrevious;
			command.Checked = this.ActiveTool is DisplayConnectedBodyTool;
		}

		private void caeSTGraphicsCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			// Graphics, like the transfer-assembly form below, needs three conditions together:
			// the ShareTopo option, the CAE gate, and a database that is not legacy.
			command.Enabled = IncubatorOptions.ShareTopo && this.IsCaeToolEnabled() && !this.IsLegacyDatabase();
		}

		private void showTransferAssemblyStructureCommand_Execute(object sender, UICommandEventArgs e)
		{
			// Opens the transfer-assembly-structure form directly, passing MainForm.Instance; no
			// tool is involved, so the Update handler sets no Checked state.
			OblaLio.Forms.Share_Topology.TransferAssemblyStructure.ShowForm(MainForm.Instance);
		}

		private void showTransferAssemblyStructureCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = IncubatorOptions.ShareTopo && this.IsCaeToolEnabled() && !this.IsLegacyDatabase();
		}


		private void caeIcepakSimplifyCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			// Enabled is refreshed here with the same IsCaeToolEnabled test the Update handler
			// applies, and the tool is then toggled like the other CAE tools.
			cmd.Enabled = IsCaeToolEnabled();
			SetToolCommand.Execute(this.ActiveWindow, new CaeIcepakSimplifyTool(this.ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}

		private void caeIcepakSimplifyCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = IsCaeToolEnabled();
			command.Checked = this.ActiveTool is CaeIcepakSimplifyTool;
		}

		private void caeIcepakFanCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			// Same sequence as the simplify handler: refresh Enabled, then toggle a new fan tool
			// for the active window.
			cmd.Enabled = IsCaeToolEnabled();
			SetToolCommand.Execute(this.ActiveWindow, new CaeIcepakFanTool(this.ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}

		private void caeIcepakFanCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = IsCaeToolEnabled();
			command.Checked = this.ActiveTool is CaeIcepakFanTool;
		}

		private void caeIcepakGrilleCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			// Same sequence for the grille tool.
			cmd.Enabled = IsCaeToolEnabled();
			SetToolCommand.Execute(this.ActiveWindow, new CaeIcepakGrilleTool(this.ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}

		private void caeIcepakGrilleCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = IsCaeToolEnabled();
			command.Checked = this.ActiveTool is CaeIcepakGrilleTool;
		}

		private void caeIcepakOpeningCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			// Same sequence for the opening tool.
			cmd.Enabled = IsCaeToolEnabled();
			SetToolCommand.Execute(this.ActiveWindow, new CaeIcepakOpeningTool(this.ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}

		private void caeIcepakOpeningCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = IsCaeToolEnabled();
			command.Checked = this.ActiveTool is CaeIcepakOpeningTool;
		}

		private void caeIcepakEnclosureCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			// Same sequence for the enclosure tool.
			cmd.Enabled = IsCaeToolEnabled();
			SetToolCommand.Execute(this.ActiveWindow, new CaeIcepakEnclosureTool(this.ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}

		private void caeIcepakEnclosureCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = IsCaeToolEnabled();
			command.Checked = this.ActiveTool is CaeIcepakEnclosureTool;
		}

		private void caeIdentifyIcepakObjectsCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new CaeIdentifyIcepakObjectsTool(this.ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}

		private void caeIdentifyIcepakObjectsCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Enabled = IsCaeToolEnabled();
			command.Checked = this.ActiveTool is CaeIdentifyIcepakObjectsTool;
		}

		private void caeShowIcepakBodiesCommand_Execute(object sender, UICommandEventArgs e)
		{
			// Runs a one-shot command through the session instead of starting a tool, so there is
			// no Checked state; the Update handler only requires an active window.
			Session.Current.ExecuteCommand(new IcepakShowIcepakBodiesCommand(this.ActiveWindow));
		}

		private void caeShowIcepakBodiesCommand_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Enabled = (null != this.ActiveWindow);
		}

		private void caeShowNonIcepakBodiesCommand_Execute(object sender, UICommandEventArgs e)
		{
			Session.Current.ExecuteCommand(new IcepakShowNonIcepakBodiesCommand(this.ActiveWindow));
		}

		private void caeShowNonIcepakBodiesCommand_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Enabled = (null != this.ActiveWindow);
		}

		private void caeShowAllBodiesCommand_Execute(object sender, UICommandEventArgs e)
		{
			Session.Current.ExecuteCommand(new ShowAllCommand(this.ActiveWindow));
		}

		private void caeShowAllBodiesCommand_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Enabled = (null != this.ActiveWindow);
		}

		private void caeConvertToNonIcepakBodyCommand_Execute(object sender, UICommandEventArgs e)
		{
			// Conversion needs an active design context and at least one selected INominalBody;
			// FilterSelection drops other selected objects, and an empty result returns before any
			// command is created, so no empty operation is executed.
			IDesignContext activeContext = this.GetActiveContext<IDesignContext>();
			if (activeContext == null)
				return;
			ICollection<INominalBody> nominalBodyCollection = activeContext.FilterSelection<INominalBody>();
			if (nominalBodyCollection.Count <= 0)
				return;
			// Reuses the identify-objects command with the Nobject type and false to reclassify
			// every selected body in one command.
			Session.Current.ExecuteCommand(new FixIdentifyIcepakObjectsCommand(this.ActiveWindow, nominalBodyCollection, IcepakObjectType.Nobject, false));
		}

		private void caeConvertToNonIcepakBodyCommand_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Enabled = IsCaeToolEnabled();
		}

		private void caeOrientBeamsCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new OrientBeamTool(this.ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}

		private void caeOrientBeamsCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Checked = this.ActiveTool is OrientBeamTool;
			command.Enabled = IsCaeToolEnabled();
		}

		private void caeAssignBeamsCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new CreateBeamTool(this.ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}

		/// <summary>
		/// Returns true only when there is an active window, it has a BeamProfileManager, and that
		/// manager has a CurrentProfile; any missing link gives false rather than an exception.
		/// </summary>
		bool BeamProfileExists()
		{
			bool foundBeamProfile = false;
			BeamProfileManager mgr = null;
			IInteractionWindow iw = this.ActiveWindow;
			if (iw != null)
				mgr = iw.BeamProfileManager;
			if (mgr != null && mgr.CurrentProfile != null)
				foundBeamProfile = true;
			return foundBeamProfile;
		}
		private void caeAssignBeamsCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Checked = this.ActiveTool is CreateBeamTool;
			// Beams can be assigned only once a current beam profile exists, so the command stays
			// disabled without one even when the CAE gate is open.
			command.Enabled = IsCaeToolEnabled() && BeamProfileExists();
		}

		private void caeExtractBeamsCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new ExtractBeamFromSolidTool(this.ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}

		private void caeExtractBeamsCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Checked = this.ActiveTool is ExtractBeamFromSolidTool;
			command.Enabled = IsCaeToolEnabled();
		}

		private void caeConnectBeamsCommand_Execute(object sender, UICommandEventArgs e)
		{
			UICommand cmd = (UICommand)sender;
			SetToolCommand.Execute(this.ActiveWindow, new FixConnectBeamsTool(this.ActiveWindow), cmd.Text, SetToolOperation.Toggle);
		}

		private void caeConnectBeamsCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			// Visible is set to true on every refresh, which keeps the command shown whenever this
			// handler runs.
			command.Visible = true;
			command.Checked = this.ActiveTool is FixConnectBeamsTool;
			command.Enabled = IsCaeToolEnabled();
		}

		private void caeEditBeamProfileCommand_Execute(object sender, UICommandEventArgs e)
		{
			IPart part;
			// The edit command runs only when the single selection resolves to a beam-profile part
			// that is not the context's root part; otherwise the click does nothing.
			if (CoreCommandContainer.GetEditBeamProfileData(out part))
				Session.Current.ExecuteCommand(new EditBeamProfileCommand(part));
		}

		private void caeEditBeamProfileCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			// In embedded mode the command is hidden and the early return leaves Enabled at its
			// previous value.
			if (ApplicationHelper.Instance.IsEmbedded)
			{
				command.Visible = false;
				return;
			}
			command.Visible = true;
			IPart part;
			// Enabled comes from AssemblyUICommandHelper.GetOpenComponentData; the part it outputs
			// is not used here.
			command.Enabled = AssemblyUICommandHelper.GetOpenComponentData(out part);
		}


		/// <summary>
		/// Resolves the single selection of the active window to a part, returning true only for a
		/// beam-profile part that is not the root part. The selection is first mapped to its
		/// master; a component yields its Source part, and anything else yields its nearest IPart
		/// parent or itself. The out part can be non-null even when false is returned, as in the
		/// root-part case.
		/// </summary>
		internal static bool GetEditBeamProfileData(out IPart part)
		{
			// part starts null, so no design context or no single selection leaves it null, and
			// the final test then returns false.
			part = (IPart)null;
			IDesignContext designContextFromSingleSelection = DesignContextHelper.GetDesignContextFromSingleSelection(InteractionWindow.ActiveWindow);
			if (designContextFromSingleSelection != null)
			{
				IEvaluation evaluation = designContextFromSingleSelection.SingleSelection;
				if (evaluation != null)
				{
					// Mapping to the master first means an occurrence inside an assembly is tested
					// as the definition it refers to, not as the occurrence itself.
					evaluation = Occurrence.GetMaster<IEvaluation>(evaluation);
					IComponent component = evaluation as IComponent;
					if (component != null)
						part = component.Source;
					else
						part = evaluation.GetParentOrSelf<IPart>();
				}
			}
			// Selecting the document's own root part is rejected even when that part is itself a
			// beam profile.
			if (designContextFromSingleSelection != null && part != null && part == designContextFromSingleSelection.RootPart)
				return false;
			return part != null && part.Type == PartType.BeamProfile;
		}

		private void caeSaveBeamProfileCommand_Execute(object sender, UICommandEventArgs e)
		{
			IPart part;
			// Saving uses the same resolution as editing, so only a non-root beam-profile part can
			// be saved.
			if (!CoreCommandContainer.GetEditBeamProfileData(out part))
				return;

			string filename;
			// If the user cancels the save dialog, the method returns without running a command.
			if (!FileHelper.TryGetSaveFileNameFromUser(string.Empty, out filename)) return;

			Session.Current.ExecuteCommand(new SaveBeamProfileCommand(part, filename));
		}

		private void caeSaveBeamProfileCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			IPart part;
			command.Enabled = AssemblyUICommandHelper.GetOpenComponentData(out part);
		}

		private void caeLoadBeamProfileCommand_Execute(object sender, UICommandEventArgs e)
		{
			IInteractionWindow iw = this.ActiveWindow;
			// Loading needs an active window because the profile is inserted into it.
			if (iw == null) return;

			// The dialog title is set through the configuration callback; a null or empty result
			// is treated as a cancelled dialog.
			string filename = FileHelper.GetOpenFileNameFromUser(dialog => dialog.Title = Properties.Resources.BrowseForBeamProfile);

			if (string.IsNullOrEmpty(filename)) return;

			// A null result from LoadBeamProfileInfo ends the load silently; otherwise the profile
			// is inserted into the active window with the flag set to true.
			CoreCommandContainer.BeamProfileInfo info = this.LoadBeamProfileInfo(filename);
			if (info == null) return;
			this.InsertBeamProfile((IInteractionWindow)iw, info, true);
		}

		private void caeLoadBeamProfileCommand_Update(object sender, EventArgs e)
		{
		}

		private void caeBeamStandardLibraryAISCCommand_Execute(object sender, UICommandEventArgs e)
		{
			IInteractionWindow window = this.ActiveWindow;
			if (window == null) return;

			// The library manager reads a cross-section library file found under the application
			// library folder at a fixed relative path.
			CrossSectionLibraryManager cslManager = new CrossSectionLibraryManager(Path.Combine(LoadDocumentWorker.OblaLioLibraryFolder, @"BeamProfiles\IndustryStandardLibraries\AISC.csl"));
			// The using block disposes the dialog once the selected items have been processed,
			// whichever result the dialog returned.
			using (CrossSectionManagerDialog dialog = new CrossSectionManagerDialog(cslManager))
			{
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					// One library command is created and executed per selected cross-section item,
					// each through its own ExecuteCommand call, all with the User creation type
					// and false.
					foreach (CrossSectionItem item in dialog.SelectedCrossSectionItems)
					{
						CrossSectionItem.eCreationType creationType = CrossSectionItem.eCreationType.User;
						CreateBeamProfileFromLibraryCommand cmd = CreateBeamProfileFromLibraryCommand.Create(window, item, creationType, false);
						Session.Current.ExecuteCommand(cmd);
					}
				}
			}
		}
	}
}
