/*
 * Binds the assembly-related UI commands to pairs of handlers. Each execute handler gathers its
 * arguments from the active window or root context and runs a command through Session.Current.
 * Each update handler recomputes the command's Enabled state, and sometimes its Checked state,
 * from the current selection. Most pairs call the same argument-gathering helper, so the test that
 * enables a command also supplies its input; TryGetLoadComponentsData and
 * TryGetMakeLightweightComponentsData stop at the first match when not asked for parts. Initialize
 * does the registration, and handlers read the active window or context on every call rather than
 * keeping any state.
 */
#pragma warning disable 1591
#pragma warning disable 108

namespace OblaLio
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.IO;
	using System.Linq;
	using OblaLio.Collections;
	using OblaLio.Commands;
	using OblaLio.ComponentConstraintSolver;
	using OblaLio.Configurations;
	using OblaLio.Drawing;
	using OblaLio.Journal;
	using OblaLio.UICommands;
	using OblaLio.UserInterface;

	/// <summary>
	/// Holds no fields, so every handler works only from the active window, root context and
	/// CoreCommandContainer update info at the moment it is called.
	/// </summary>
	internal static class AssemblyUICommandHelper
	{
		/// <summary>
		/// Each string names the command whose execute and update handlers are set; OpenSlide is
		/// bound to wrappers that forward to the open-component handlers.
		/// </summary>
		public static void Initialize()
		{
			UICommandHelper.SetCommandHandlers("Align", alignCommand_Execute, alignCommand_Update);
			UICommandHelper.SetCommandHandlers("Center", centerCommand_Execute, centerCommand_Update);
			UICommandHelper.SetCommandHandlers("AssemblyGear", assemblyGearCommand_Execute, assemblyGearCommand_Update);
			UICommandHelper.SetCommandHandlers("AssemblyRigid", assemblyRigidCommand_Execute, assemblyRigidCommand_Update);
			UICommandHelper.SetCommandHandlers("AssemblyAnchor", assemblyAnchorCommand_Execute, assemblyAnchorCommand_Update);
			
			UICommandHelper.SetCommandHandlers("CreateSeparateComponents", createSeparateComponentsCommand_Execute, createSeparateComponentsCommand_Update);
			UICommandHelper.SetCommandHandlers("InternalizeComponent", internalizeComponentCommand_Execute, internalizeComponentCommand_Update);
			UICommandHelper.SetCommandHandlers("InternalizeComponentRecursively", internalizeComponentRecursivelyCommand_Execute, internalizeComponentRecursivelyCommand_Update);
			UICommandHelper.SetCommandHandlers("ImportComponentGroups", importComponentGroupsCommand_Execute, importComponentGroupsCommand_Update);
			UICommandHelper.SetCommandHandlers("LoadComponent", loadComponentsCommand_Execute, loadComponentsCommand_Update);
			UICommandHelper.SetCommandHandlers("MakeLightweight", makeLightweightCommand_Execute, makeLightweightCommand_Update);
			UICommandHelper.SetCommandHandlers("LoadComponentOnly", loadComponentOnlyCommand_Execute, loadComponentOnlyCommand_Update);
			UICommandHelper.SetCommandHandlers("MakeLightweightComponentOnly", makeLightweightComponentOnlyCommand_Execute, makeLightweightComponentOnlyCommand_Update);
			UICommandHelper.SetCommandHandlers("MakeActive", ExecuteMakeActive, UpdateMakeActive);
			UICommandHelper.SetCommandHandlers("MakeIndependent", ExecuteMakeIndependent, UpdateMakeIndependent);
			UICommandHelper.SetCommandHandlers("OpenComponent", openComponentCommand_Execute, openComponentCommand_Update);
			UICommandHelper.SetCommandHandlers("Orient", orientCommand_Execute, orientCommand_Update);
			UICommandHelper.SetCommandHandlers("PlaceInComponent", placeInComponentCommand_Execute, placeInComponentCommand_Update);
			UICommandHelper.SetCommandHandlers("ReplaceComponent", replaceComponentCommand_Execute, replaceComponentCommand_Update);
			UICommandHelper.SetCommandHandlers("UpdateSourceFromCAD", updateSourceFromCad_Execute, updateSourceFromCad_Update);
			UICommandHelper.SetCommandHandlers("UpdateComponentsOnPattern", updateComponentsOnPattern_Execute, updateComponentsOnPattern_Update);
			UICommandHelper.SetCommandHandlers("ExternalizeComponent", externalizeComponentCommand_Execute, externalizeComponentCommand_Update);
			UICommandHelper.SetCommandHandlers("DeleteEmptyComponents", deleteEmptyComponentsCommand_Execute, deleteEmptyComponentsCommand_Update);
			UICommandHelper.SetCommandHandlers("OpenSlide", openSlideCommand_Execute, openSlideCommand_Update);
			UICommandHelper.SetCommandHandlers("AddExplodedView", ExecuteAddExplodedView, UpdateAddExplodedView);
			UICommandHelper.SetCommandHandlers("ReverseRotationDirection", ExecuteReverseRotationDirection, UpdateReverseRotationDirection);
			UICommandHelper.SetCommandHandlers("ReverseMateSense", ExecuteReverseMateSense, UpdateReverseMateSense);
		}
		
		/// <summary>
		/// Evaluated on each access, so a handler sees whichever window is active when it runs;
		/// handlers below check it for null before use.
		/// </summary>
		private static IInteractionWindow ActiveWindow
		{
			get { return InteractionWindow.ActiveWindow; }
		}
		
		/// <summary>
		/// Also evaluated on each access; handlers that need it return early or disable the command
		/// when it is null.
		/// </summary>
		private static IRootContext ActiveRootContext
		{
			get { return MainForm.ActiveRootContext; }
		}
		
		/// <summary>
		/// Does nothing without an active root context or when GetOpenComponentData finds no part;
		/// otherwise the found part is opened through OpenComponentsCommand.
		/// </summary>
		private static void openComponentCommand_Execute(object sender, UICommandEventArgs e)
		{
			IRootContext context = ActiveRootContext;
			if (context == null)
				return;
			IPart part;
			if (GetOpenComponentData(out part))
			{
				UICommand command = (UICommand)sender;
				// The static flag is set before the command executes, so OpenComponentsCommand
				// runs with group validation skipped; nothing in this method sets it back.
				NamedGroupHelper.SkipGroupValidation = true;
				Session.Current.ExecuteCommand(new OpenComponentsCommand(context, part));
			}
		}
		
		private static void openComponentCommand_Update(object sender, EventArgs e)
		{
			IPart part;
			((UICommand)sender).Enabled = GetOpenComponentData(out part);
		}
		
		/// <summary>
		/// Takes the single selection of the design context, maps it to its master, then uses a
		/// component's Source part or else the nearest enclosing part of the object.
		/// </summary>
		public static bool GetOpenComponentData(out IPart part)
		{
			part = null;
			IDesignContext designContext = DesignContextHelper.GetDesignContextFromSingleSelection(InteractionWindow.ActiveWindow);
			if (designContext != null)
			{
				IEvaluation eval = designContext.SingleSelection;
				if (eval != null)
				{
					eval = Occurrence.GetMaster(eval);
					IComponent component;
					if ((component = eval as IComponent) != null) part = component.Source;
					else part = eval.GetParentOrSelf<IPart>();
				}
			}
			// Part is only assigned when designContext is non-null, so this amounts to part !=
			// null && part != designContext.RootPart: a face of the root part itself gives false,
			// while a component whose source is another part gives true.
			return (designContext == null || part == null || part != designContext.RootPart) && part != null;
		}
		
		/// <summary>
		/// Asks ReplaceComponentsCommand for the components to replace, shows a single-file open
		/// dialog, and replaces them with the chosen file; zero returned names leave the model
		/// untouched.
		/// </summary>
		private static void replaceComponentCommand_Execute(object sender, UICommandEventArgs e)
		{
			ICollection<IComponent> components;
			if (!ReplaceComponentsCommand.TryGetArguments(ActiveWindow, out components))
				return;
			IDictionary<string, string> options;
			string[] fileNames = FileHelper.ShowOpenFileDialog(
				delegate(OpenFileDialogEx dialog)
				{
					dialog.Multiselect = false;
				},
				null,
				false,
				false,
				null,
				out options,
				FileHelper.FileOpenType.Normal,
				false);
			// Multiselect is turned off in the dialog setup, so at most one file name is expected
			// back.
			Debug.Assert(fileNames.Length < 2);
			if (fileNames.Length == 1)
				Session.Current.ExecuteCommand(new ReplaceComponentsCommand(ActiveWindow, components,
				                                                            fileNames[0]));
		}
		private static void replaceComponentCommand_Update(object sender, EventArgs e)
		{
			ICollection<IComponent> components;
			((UICommand)sender).Enabled = ReplaceComponentsCommand.TryGetArguments(ActiveWindow, out components);
		}
		
		/// <summary>
		/// Re-imports a part from a file; the part must carry ImportFilePersistenceData in
		/// CommandBinaryDataManager, otherwise execution returns silently, while the update handler
		/// only checks UpdateSourceCommand.TryGetArguments.
		/// </summary>
		private static void updateSourceFromCad_Execute(object sender, UICommandEventArgs e)
		{
			IPart part;
			if (!UpdateSourceCommand.TryGetArguments(ActiveWindow, out part))
				return;
			ImportFilePersistenceData importData = CommandBinaryDataManager.Instance.GetData(part) as
												   ImportFilePersistenceData;
			if (importData == null)
				return;
			IDictionary<string, string> options;
			string[] fileNames = FileHelper.ShowOpenFileDialog(
				delegate(OpenFileDialogEx dialog)
				{
					dialog.Multiselect = false;
				},
				delegate(OpenFileDialogEx dialog)
				{
					// Pre-seeds the dialog from the stored import file name: the file name, a
					// filter narrowed to that extension plus All files, and the starting folder
					// when the file still exists. Any exception here is swallowed, so the dialog
					// still opens with its defaults.
					try
					{
						if (!string.IsNullOrEmpty(importData.FileName))
						{
							string extension = Path.GetExtension(importData.FileName);
							dialog.FileName = importData.FileName;
							dialog.SetFileName(importData.FileName);
							// Filter is a '|' separated list of description/pattern pairs, so even
							// indexes hold descriptions and odd indexes patterns. Example: stored
							// extension ".igs" with filter "STEP|*.stp|IGES|*.igs" matches at i =
							// 2 and gives "IGES|*.igs|All files (*.*)|*.*".
							string[] filters = dialog.Filter.Split('|');
							string filter = null;
							for (int i = 0; i < filters.Length; i += 2)
							{
								if (filters[i + 1].ToLowerInvariant().Contains("*" + extension.ToLowerInvariant()))
								{
									filter = filters[i].Trim() + "|" + filters[i + 1].Trim() + "|All files (*.*)|*.*";
									break;
								}
							}
							// When no pattern contains the extension, the dialog keeps its
							// original filter.
							if (filter != null)
							{
								dialog.Filter = filter;
							}
							if (File.Exists(importData.FileName))
							{
								dialog.InitialDirectory = Path.GetDirectoryName(importData.FileName);
							}
						}
					}
					catch (Exception)
					{
					}
				},
				false,
				false,
				null,
				out options,
				FileHelper.FileOpenType.Normal,
				false);
			Debug.Assert(fileNames.Length < 2);
			if (fileNames.Length == 1)
			{
				string ext = Path.GetExtension(fileNames[0]);
				// DXF and DWG files are rejected, compared case-insensitively, with an error
				// report before any command runs.
				if (string.Compare(ext, ".dxf", StringComparison.InvariantCultureIgnoreCase) == 0 ||
				    string.Compare(ext, ".dwg", StringComparison.InvariantCultureIgnoreCase) == 0)
				{
					Session.Current.ReportError("Invalid update file");
					return;
				}
				try
				{
					Session.Current.ExecuteCommand(new UpdateSourceCommand(ActiveWindow, part, fileNames[0], null, null, false));
					// The undo history is purged only after a successful update; if ExecuteCommand
					// throws, the catch reports the error and the purge does not run.
					UndoManagerBase.Instance.Purge(null);
				}
				catch
				{
					Session.Current.ReportError("Unable to update file");
				}
			}
		}
		private static void updateSourceFromCad_Update(object sender, EventArgs e)
		{
			IPart part;
			((UICommand)sender).Enabled = UpdateSourceCommand.TryGetArguments(ActiveWindow, out part);
		}
		
		/// <summary>
		/// Counts mates of the given type, skipping any whose Type has an unknown value; an empty
		/// collection gives 0.
		/// </summary>
		private static int CountMatingConditions(ICollection<IMatingCondition> mates, MatingConditionType type)
		{
			int count = 0;
			foreach (IMatingCondition mate in mates)
			{
				if (!mate.Type.HasUnknownValue && mate.Type == type)
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Shared by Align, Center and Orient; returns whether the command is available, and
		/// through check whether it should appear checked. With execute true it also performs the
		/// action: it starts the interactive tool or applies the mate.
		/// </summary>
		private static bool assembleTwoGeometry(string name, bool execute, out bool check, params MatingConditionType[] types)
		{
			check = false;
			AssemblyTool tool = ActiveWindow == null ? null : ActiveWindow.ActiveTool as AssemblyTool;
			MatingConditionType firstType = types.First();
			// When the AssemblyTool is already active with the first mate type, the command shows
			// as checked and enabled, and execute does nothing more.
			if (tool != null && tool.MateType == firstType)
			{
				check = true;
				return true;
			}
			// With fewer than two selected objects the command stays enabled; executing it starts
			// the AssemblyTool for the first mate type, labelled with the command's text.
			if (InteractionWindow.ActiveWindow != null &&
			    InteractionWindow.ActiveWindow.RootContext.Selection.Count < 2)
			{
				if (execute)
				{
					SetToolCommand.Execute(ActiveWindow, AssemblyTool.Create(ActiveWindow, (int)firstType), name);
				}
				return true;
			}
			IDesignContext context = DesignContextHelper.GetDesignContextFromSelection<IModelSpaceDesignContext>(InteractionWindow.ActiveWindow);
			if (context == null)
				return false;
            // The Checked state of the AssemblyToolKeepConditions command is passed through to
            // DoAlign.
            bool keepConditions = UICommandHelper.GetValidatedUICommand("AssemblyToolKeepConditions").Checked;	
			// With two or more selected objects, DoAlign is tried with the first selected object
			// against the last, once per type in the given order, stopping at the first success.
			// Objects between the first and last are not passed, and the final argument is true
			// during update and false during execute.
			foreach (MatingConditionType type in types)
			{
				if (AssemblyTool.DoAlign(context.Selection.First().Collection(), context.Selection.Last(), type, keepConditions, null, !execute))
				{
					return true;
				}
			}
			return false;
		}
		private static void assembleTwoGeometry_Execute(object sender, EventArgs e, params MatingConditionType[] types)
		{
			bool check;
			assembleTwoGeometry(((UICommand)sender).Text, true, out check, types);
		}
		private static void assembleTwoGeometry_Update(object sender, params MatingConditionType[] types)
		{
			UICommand command = (UICommand)sender;
			bool check = false;
			IConfigurable configurable = CoreCommandContainer.Instance.UpdateInfo.Configurable;
			// While the configurable has an active explodable configuration, the command is
			// disabled and unchecked. Otherwise it needs non-empty geometry in UpdateInfo and a
			// successful assembleTwoGeometry; when the geometry is empty the call is
			// short-circuited and check stays false.
			if (configurable == null || (!configurable.HasActiveExplodableConfiguration))
			{
				command.Enabled = !(CoreCommandContainer.Instance.UpdateInfo.IsGeometryEmpty) && assembleTwoGeometry(command.Text, false, out check, types);
				command.Checked = check;
			}
			else
			{
				command.Enabled = false;
				command.Checked = false;
			}
		}
		/// <summary>
		/// Center, Orient and Align each pass a single mate type, so only that type is tried.
		/// </summary>
		private static void centerCommand_Execute(object sender, UICommandEventArgs e)
		{
			assembleTwoGeometry_Execute(sender, e, MatingConditionType.Center);
		}
		private static void centerCommand_Update(object sender, EventArgs e)
		{
			assembleTwoGeometry_Update(sender, MatingConditionType.Center);
		}
		
		private static void orientCommand_Execute(object sender, UICommandEventArgs e)
		{
			assembleTwoGeometry_Execute(sender, e, MatingConditionType.Orient);
		}
		private static void orientCommand_Update(object sender, EventArgs e)
		{
			assembleTwoGeometry_Update(sender, MatingConditionType.Orient);
		}
		
		private static void alignCommand_Execute(object sender, UICommandEventArgs e)
		{
			assembleTwoGeometry_Execute(sender, e, MatingConditionType.Align);
		}
		private static void alignCommand_Update(object sender, EventArgs e)
		{
			assembleTwoGeometry_Update(sender, MatingConditionType.Align);
		}
		
		/// <summary>
		/// MateCommand.TryCreate builds a rigid mate from the selection; its Apply runs as one
		/// session command under the command's Name, and a null result does nothing.
		/// </summary>
		private static void assemblyRigidCommand_Execute(object sender, UICommandEventArgs e)
		{
			IDesignContext context = DesignContextHelper.GetDesignContextFromSelection<IModelSpaceDesignContext>(InteractionWindow.ActiveWindow);
			if (context != null)
			{
				MateCommand command = MateCommand.TryCreate(context.Selection, MatingConditionType.Rigid, true, true);
				if (command != null)
					Session.Current.ExecuteCommand(command.Name, command.Apply);
			}
		}
		
		/// <summary>
		/// Enabled only when no configuration is active, TryCreate accepts the selection, and the
		/// first component has no Rigid mating condition yet; a component that is already rigid
		/// disables the command.
		/// </summary>
		private static void assemblyRigidCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			bool enabled = false;
			IConfigurable configurable = CoreCommandContainer.Instance.UpdateInfo.Configurable;
			if (configurable == null || (!configurable.HasActiveConfiguration))
			{
				IDesignContext context = DesignContextHelper.GetDesignContextFromSelection<IModelSpaceDesignContext>(InteractionWindow.ActiveWindow);
				if (context != null)
				{
					MateCommand mateCommand = MateCommand.TryCreate(context.Selection, MatingConditionType.Rigid, true, true);
					if (mateCommand != null && Part.GetMatingCondition(mateCommand.Part, mateCommand.Components.First(), MatingConditionType.Rigid) == null)
					{
						enabled = true;
					}
				}
			}
			command.Enabled = enabled;
		}
		/// <summary>
		/// Same flow as Rigid, with a Gear mate built from the selection.
		/// </summary>
		private static void assemblyGearCommand_Execute(object sender, UICommandEventArgs e)
		{
			IDesignContext context = DesignContextHelper.GetDesignContextFromSelection<IModelSpaceDesignContext>(InteractionWindow.ActiveWindow);
			if (context != null)
			{
				MateCommand command = MateCommand.TryCreate(context.Selection, MatingConditionType.Gear, true, true);
				if (command != null)
					Session.Current.ExecuteCommand(command.Name, command.Apply);
			}
		}
		
		/// <summary>
		/// Unlike Rigid and Anchor, the duplicate test looks at existing conditions between GeomA
		/// and GeomB of the proposed mate rather than at a component.
		/// </summary>
		private static void assemblyGearCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			bool enabled = false;
			IConfigurable configurable = CoreCommandContainer.Instance.UpdateInfo.Configurable;
			if (configurable == null || (!configurable.HasActiveConfiguration))
			{
				IDesignContext context = DesignContextHelper.GetDesignContextFromSelection<IModelSpaceDesignContext>(InteractionWindow.ActiveWindow);
				if (context != null)
				{
					MateCommand mateCommand = MateCommand.TryCreate(context.Selection, MatingConditionType.Gear, true, true);
					if (mateCommand != null && !MateCommand.MatingConditionExists(Part.GetMatingConditions(mateCommand.Part, mateCommand.GeomA, mateCommand.GeomB), mateCommand.Type))
					{
						enabled = true;
					}
				}
			}
			command.Enabled = enabled;
		}
		/// <summary>
		/// Same flow as Rigid, with an Anchor mate built from the selection.
		/// </summary>
		private static void assemblyAnchorCommand_Execute(object sender, UICommandEventArgs e)
		{
			IDesignContext context = DesignContextHelper.GetDesignContextFromSelection<IModelSpaceDesignContext>(InteractionWindow.ActiveWindow);
			if (context != null)
			{
				MateCommand command = MateCommand.TryCreate(context.Selection, MatingConditionType.Anchor, true, true);
				if (command != null)
					Session.Current.ExecuteCommand(command.Name, command.Apply);
			}
		}
		
		/// <summary>
		/// Enabled only when the first component of the proposed mate has no Anchor condition yet
		/// and no configuration is active.
		/// </summary>
		private static void assemblyAnchorCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			bool enabled = false;
			IConfigurable configurable = CoreCommandContainer.Instance.UpdateInfo.Configurable;
			if (configurable == null || (!configurable.HasActiveConfiguration))
			{
				IDesignContext context = DesignContextHelper.GetDesignContextFromSelection<IModelSpaceDesignContext>(InteractionWindow.ActiveWindow);
				if (context != null)
				{
					MateCommand mateCommand = MateCommand.TryCreate(context.Selection, MatingConditionType.Anchor, true, true);
					if (mateCommand != null && Part.GetMatingCondition(mateCommand.Part, mateCommand.Components.First(), MatingConditionType.Anchor) == null)
					{
						enabled = true;
					}
				}
			}
			command.Enabled = enabled;
		}
		
		/// <summary>
		/// Runs MakeIndependentCommand on the components found for the active window. If a main
		/// form with a structure view exists, the resulting root-context selection is then
		/// highlighted there; an empty selection highlights nothing.
		/// </summary>
		public static void ExecuteMakeIndependent(object sender, UICommandEventArgs e)
		{
			IList<IComponent> components = MakeIndependentCommand.TryGetMakeIndependentData(InteractionWindow.ActiveWindow).ToList();
			MakeIndependentCommand.Execute(ActiveRootContext, components);
			if (MainForm.Instance == null)
				return;
			StructureViewPanel structureView = MainForm.Instance.StructureView;
			if (structureView != null)
			{
				IInteractionContext context = ActiveRootContext;
				if (context != null && context.Selection.Count > 0)
				{
					structureView.HighlightObjects(context.Selection);
				}
			}
		}
		
		/// <summary>
		/// Enabled when TryGetMakeIndependentData yields at least one component.
		/// </summary>
		private static void UpdateMakeIndependent(object sender, EventArgs e)
		{
			((UICommand)sender).Enabled = MakeIndependentCommand.TryGetMakeIndependentData(InteractionWindow.ActiveWindow).Any();
		}
		
		public static void ExecuteMakeActive(object sender, UICommandEventArgs e)
		{
			IPart part;
			if (TryGetMakeActiveData(out part))
			{
				Session.Current.ExecuteCommand(new ActivatePartCommand(ActiveWindow.RootContext, part));
			}
		}
		private static void UpdateMakeActive(object sender, EventArgs e)
		{
			IPart part;
			((UICommand)sender).Enabled = TryGetMakeActiveData(out part);
		}
		
		/// <summary>
		/// Tries three sources in order: the single selection, then a multi-selection that shares
		/// one part, then the design context's root part. Each source yields the candidate only if
		/// it is not already the current part.
		/// </summary>
		private static bool TryGetMakeActiveData(out IPart part)
		{
			IRootContext context = ActiveRootContext;
			if (context != null)
			{
				IEvaluation singleObject = context.SingleSelection;
				if (singleObject != null)
				{
					// A selected component stands for its SourceOccurrence; any other object
					// stands for its nearest enclosing part.
					IComponent comp = singleObject as IComponent;
					if (comp != null)
						part = comp.SourceOccurrence;
					else
						part = singleObject.GetParentOrSelf<IPart>();
					// With a single selection the answer is decided here, even when it is false,
					// and the later stages are not reached.
					return part != null && part != CurrentPartHelper.GetCurrentPart(ActiveWindow);
				}
				if (context.Selection.Any())
				{
					IPart selectedPart = context.Selection.First().GetParentOrSelf<IPart>();
					if (selectedPart != null)
					{
						// Example: three faces of one part give that part; faces from two
						// different parts give null, and the search falls through to the design
						// context stage.
						part = context.Selection.All(i => i.GetParentOrSelf<IPart>() == selectedPart) ?
							selectedPart :
							null;
						if (part != null)
						{
							return part != CurrentPartHelper.GetCurrentPart(ActiveWindow);
						}
					}
				}
				// The fallback uses the UpdateInfo design context: its root part qualifies if it
				// is not the design's current part.
				IDesignContext designContext = CoreCommandContainer.Instance.UpdateInfo.DesignContext;
				if (designContext != null)
				{
					part = designContext.RootPart;
					return part != null && part != designContext.CurrentPart;
				}
			}
			return TryGetHelper.Failed(out part);
		}
		
		/// <summary>
		/// LoadComponentOnly passes recursive false, so only the selected assemblies' own documents
		/// are tested and loaded.
		/// </summary>
		private static void loadComponentOnlyCommand_Execute(object sender, UICommandEventArgs e)
		{
			ICollection<IPart> parts;
			if (TryGetLoadComponentsData(true, false, out parts))
			{
				Session.Current.ExecuteCommand(new LoadPartCommand(parts, false));
			}
		}
		
		private static void loadComponentOnlyCommand_Update(object sender, EventArgs e)
		{
			ICollection<IPart> parts;
			((UICommand)sender).Enabled = TryGetLoadComponentsData(false, false, out parts);
		}
		/// <summary>
		/// LoadComponent passes recursive true, so a selection also qualifies when any nested
		/// component source is incomplete.
		/// </summary>
		private static void loadComponentsCommand_Execute(object sender, UICommandEventArgs e)
		{
			ICollection<IPart> parts;
			if (TryGetLoadComponentsData(true, true, out parts))
			{
				Session.Current.ExecuteCommand(new LoadPartCommand(parts, true));
			}
		}
		private static void loadComponentsCommand_Update(object sender, EventArgs e)
		{
			ICollection<IPart> parts;
			((UICommand)sender).Enabled = TryGetLoadComponentsData(false, true, out parts);
		}
		/// <summary>
		/// MakeLightweight passes recursive true, so nested root-part masters are collected as
		/// well.
		/// </summary>
		private static void makeLightweightCommand_Execute(object sender, UICommandEventArgs e)
		{
			ICollection<IPart> parts;
			if (TryGetMakeLightweightComponentsData(true, true, out parts))
			{
				Session.Current.ExecuteCommand(new MakeLightweightCommand(parts, true));
			}
		}
		
		private static void makeLightweightCommand_Update(object sender, EventArgs e)
		{
			ICollection<IPart> parts;
			((UICommand)sender).Enabled = TryGetMakeLightweightComponentsData(false, true, out parts);
		}
		private static void makeLightweightComponentOnlyCommand_Execute(object sender, UICommandEventArgs e)
		{
			ICollection<IPart> parts;
			if (TryGetMakeLightweightComponentsData(true, false, out parts))
			{
				Session.Current.ExecuteCommand(new MakeLightweightCommand(parts, false));
			}
		}
		private static void makeLightweightComponentOnlyCommand_Update(object sender, EventArgs e)
		{
			ICollection<IPart> parts;
			((UICommand)sender).Enabled = TryGetMakeLightweightComponentsData(false, false, out parts);
		}
		
		/// <summary>
		/// In update mode (wantParts false) this returns true at the first eligible part with parts
		/// set to null; in execute mode it collects every eligible part.
		/// </summary>
		private static bool TryGetMakeLightweightComponentsData(bool wantParts, bool recursive, out ICollection<IPart> parts)
		{
			IInteractionContext context = ActiveRootContext;
			if (context != null)
			{
				LazyList<IPart> list = new LazyList<IPart>();
				foreach (IEvaluation eval in context.Selection)
				{
					IPart part = null;
					IComponent component = eval as IComponent;
					if (component != null)
					{
						// External components contribute their SourceOccurrence. Internal ones
						// contribute their root part master only in the non-recursive variant, and
						// are skipped otherwise.
						if (ComponentHelper.IsExternal(component))
						{
							part = component.SourceOccurrence;
						}
						else if (!recursive)
						{
							part = Part.GetRootPartMaster(component);
						}
					}
					else
					{
						part = eval as IPart;
					}
					if (part != null)
					{
						// Candidates are normalized to their master before the document test, so
						// different occurrences of one part reach the same document.
						part = Occurrence.GetMaster(part);

						IDocument partDocument = part.Context.Document;
						// A part is eligible only when its document is complete and DocManager
						// reports no modified documents for it.
						if (partDocument.IsComplete && DocManager.GetModifiedDocuments(partDocument).Count == 0)
						{
							if (wantParts)
							{
                                list.Add(part);
								// Once the part itself is collected, continue skips the recursive
								// walk, so its sub-parts are considered only when the part itself
								// is not eligible.
								continue;
							}
							else
							{
								parts = null;
								return true;
							}
						}
						if (recursive)
						{
							// The recursive walk visits part masters other than the part itself
							// and keeps only root parts whose documents are complete and
							// unmodified.
							foreach (IPart subPart in part.WalkPartMasters)
							{
								if (subPart != part && Part.IsRootPart(subPart))
								{
									IDocument subDocument = subPart.Context.Document;
									if (subDocument.IsComplete && DocManager.GetModifiedDocuments(subDocument).Count == 0)
									{
										if (wantParts)
											list.Add(subPart);
										else
										{
											parts = null;
											return true;
										}
									}
								}
							}
						}
					}
				}
				// parts receives whatever was gathered, and false is returned when nothing
				// qualified, including an empty selection.
				parts = list.List;
				return !list.IsEmpty;
			}
			return TryGetHelper.Failed(out parts);
		}
		
		/// <summary>
		/// Like TryGetMakeLightweightComponentsData, this returns true with null parts at the first
		/// hit in update mode and collects all hits in execute mode.
		/// </summary>
		private static bool TryGetLoadComponentsData(bool wantParts, bool recursive, out ICollection<IPart> parts)
		{
			IInteractionContext context = ActiveRootContext;
			if (context != null)
			{
				LazyList<IPart> list = new LazyList<IPart>();
				foreach (IEvaluation eval in context.Selection)
				{
					IPart part;
					IComponent component = eval as IComponent;
					if (component != null)
					{
						part = component.SourceOccurrence;
					}
					else
					{
						part = eval as IPart;
					}
					if (part != null)
					{
						// Every candidate is normalized to a root part master, so selecting
						// something deep inside a document loads that document's root part.
						part = Occurrence.GetMaster(part);
						if (!Part.IsRootPart(part))
							part = Part.GetRootPartMaster(part);

						if (AssemblyIsIncomplete(part, recursive))
						{
							if (wantParts)
								list.Add(part);
							else
							{
								parts = null;
								return true;
							}
						}
					}
				}
				parts = list.List;
				return !list.IsEmpty;
			}
			return TryGetHelper.Failed(out parts);
		}
		
		/// <summary>
		/// A part counts as incomplete when its document is not complete and either reports itself
		/// completable or has non-empty import data whose path FileHelper says can be completed.
		/// </summary>
		private static bool AssemblyIsIncomplete(IPart part, bool recursive)
		{
			IDocument document = part.Context.Document;
			if (!document.IsComplete)
			{
				if (document.IsCompletable)
				{
					return true;
				}
				ImportData importData = document.ImportData;
				if (!importData.IsEmpty && FileHelper.IsImportDataCompletable(document.ImportData.Path))
				{
					return true;
				}
			}
			// With recursive set, component sources are checked depth first and the first
			// incomplete one returns true; components with no source are skipped.
			if (recursive)
			{
				foreach (IComponent component in part.Components)
				{
					IPart source = component.Source;
					if (source != null && AssemblyIsIncomplete(source, true))
					{
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Maps an object into its root part master space and returns the component that
		/// immediately instances it; returns null when the mapping fails.
		/// </summary>
		private static IComponent GetComponentOfObject(IEvaluation eval)
		{
			IEvaluation masterEval;
			IPart masterPart;
			if (!Part.TryGetObjectInRootPartMasterSpace<IEvaluation>(eval, out masterPart, out masterEval))
			{
				return null;
			}
			IComponent component = Occurrence.GetImmediateInstanceOrSelf<IComponent>(masterEval);
			// When the mapped object is not an occurrence but the original object is, the
			// component is looked up from the original instead.
			if (component == null && !(masterEval is IOccurrence) && eval is IOccurrence)
			{
				component = Occurrence.GetImmediateInstanceOrSelf<IComponent>(eval);
			}
			return component;
		}
		
		private static ICollection<IComponent> GetComponentsOfObjects(IEnumerable<IEvaluation> objects)
		{
			// The HashSet removes repeats: three faces of the same component yield one component,
			// and objects with no component are dropped.
			return new HashSet<IComponent>(objects.Select<IEvaluation, IComponent>(GetComponentOfObject).Where(component => component != null));
		}
		/// <summary>
		/// Builds the distinct set of (evaluation context, source space) pairs to move, for both
		/// internalizing and externalizing. Each selected object is resolved through its
		/// component's source, or else its enclosing TSpace, and then filtered by the flags.
		/// </summary>
		private static ICollection<Tuple<IEvalContext, TSpace>> GetPartsToTransfer<TSpace>(IInteractionContext context, bool internalize, bool recursive) where TSpace : class, IEvalSpace
		{
			if (context == null)
				return EmptyCollection<Tuple<IEvalContext, TSpace>>.Default;
			HashSet<Tuple<IEvalContext, TSpace>> set = new HashSet<Tuple<IEvalContext, TSpace>>();
			foreach (IEvaluation eval in context.Selection)
			{
				IComponent component = GetComponentOfObject(eval);
				TSpace source;
				if (component != null)
				{
					source = Occurrence.GetMaster(component).Source as TSpace;
				}
				else
				{
					source = Occurrence.GetMaster(eval).GetParentOrSelf<TSpace>();
				}
				if (source != null)
				{
					Tuple<IEvalContext, TSpace> item;
					if (component != null)
					{
						item = new Tuple<IEvalContext, TSpace>(Occurrence.GetMaster(component).Context, source);
					}
					else
					{
						item = new Tuple<IEvalContext, TSpace>(Occurrence.GetMaster(eval).Context, source);
					}
					// The pair is external when the context the component or object lives in
					// differs from the source's own context.
					bool isExternal = item.Item1 != item.Item2.Context;
					// Non-recursive internalize keeps only external pairs, externalize keeps only
					// internal ones, and recursive keeps both.
					if (recursive || internalize == isExternal)
					{
						// The source document must be complete for the pair to be kept.
						if (source.Context.Document.IsComplete)
						{
							// When externalizing, the root part of the source's own design is
							// never offered.
							if (internalize || source != source.GetParentOrSelf<IDesign>().RootPart)
							{
								// An external source being internalized is skipped when
								// SeparatePartHelper reports no usage-count incrementers for that
								// context and source.
								if (!(internalize && (!SeparatePartHelper.AnyUsageCountIncrementers(item.Item1, source)) && isExternal))
								{
									// Tuple equality compares both items, so selecting many
									// objects from one source adds a single pair.
									set.Add(item);
								}
							}
						}
					}
				}
			}
			return set;
		}
		
		/// <summary>
		/// Internalizes the selected external components' sources one level deep; the update
		/// handler enables it under the same GetPartsToTransfer test.
		/// </summary>
		private static void internalizeComponentCommand_Execute(object sender, UICommandEventArgs e)
		{
			ICollection<Tuple<IEvalContext, IPart>> parts = GetPartsToTransfer<IPart>(ActiveRootContext, true, false);
			if (parts.Count > 0)
			{
				Session.Current.ExecuteCommand(new InternalizeComponentsCommand(parts, false));
			}
		}
		
		private static void internalizeComponentCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand) sender;
			IInteractionContext context = ActiveRootContext;
			command.Enabled = GetPartsToTransfer<IPart>(context, true, false).Count > 0;
		}
		/// <summary>
		/// Same flow with recursive set, which accepts internal and external pairs alike and asks
		/// InternalizeComponentsCommand to recurse.
		/// </summary>
		private static void internalizeComponentRecursivelyCommand_Execute(object sender, UICommandEventArgs e)
		{
			ICollection<Tuple<IEvalContext, IPart>> parts = GetPartsToTransfer<IPart>(ActiveRootContext, true, true);
			if (parts.Count > 0)
			{
				Session.Current.ExecuteCommand(new InternalizeComponentsCommand(parts, true));
			}
		}
		
		private static void internalizeComponentRecursivelyCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand) sender;
			IInteractionContext context = ActiveRootContext;
			command.Enabled = GetPartsToTransfer<IPart>(context, true, true).Count > 0;
		}
		/// <summary>
		/// Collects the distinct components behind the selection and imports their groups; a
		/// missing context or an empty component set does nothing.
		/// </summary>
		private static void importComponentGroupsCommand_Execute(object sender, UICommandEventArgs e)
		{
			IRootContext context = ActiveRootContext;
			if (context == null)
				return;
			ICollection<IComponent> components = GetComponentsOfObjects(context.Selection);
			if (components.Count == 0)
				return;
			Session.Current.ExecuteCommand(new ImportComponentGroupsCommand(ActiveRootContext, components));
		}
		
		private static void importComponentGroupsCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			IRootContext context = ActiveRootContext;
			if (context == null)
			{
				command.Enabled = false;
				return;
			}
			ICollection<IComponent> components = GetComponentsOfObjects(context.Selection);
			if (components.Count == 0)
			{
				command.Enabled = false;
				return;
			}
			// Enabled as soon as one component's source master has a stored selection table
			// containing at least one named selection.
			foreach (IComponent component in components)
			{
				IPart part = Occurrence.GetMaster(component.SourceOccurrence);
				if (part != null)
				{
					IStoredSelectionTable table = StoredSelectionHelper.GetStoredSelectionTable(part);
					if (table != null && table.GetChildren<INamedSelection>().Count > 0)
					{
						command.Enabled = true;
						return;
					}
				}
			}
			command.Enabled = false;
		}
		/// <summary>
		/// UpdateComponentsOnPatternCommand.TryCreate decides applicability; a null result means
		/// nothing is run, and the update handler uses the same test.
		/// </summary>
		private static void updateComponentsOnPattern_Execute(object sender, UICommandEventArgs e)
		{
			if (ActiveWindow != null)
			{
				UpdateComponentsOnPatternCommand command = UpdateComponentsOnPatternCommand.TryCreate(ActiveWindow, ActiveWindow.RootContext.Selection);
				if (command != null)
				{
					Session.Current.ExecuteCommand(command);
				}
			}
		}
		private static void updateComponentsOnPattern_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			bool enabled = false;
			if (ActiveWindow != null)
			{
				enabled = UpdateComponentsOnPatternCommand.TryCreate(ActiveWindow, ActiveWindow.RootContext.Selection) != null;
			}
			command.Enabled = enabled;
		}
		
		/// <summary>
		/// Does nothing while a journal is running.
		/// </summary>
		private static void externalizeComponentCommand_Execute(object sender, UICommandEventArgs e)
		{
			if (JournalManager.Instance.IsJournalRunning)
				return;
			ExternalizeComponents(null);
		}
		
		/// <summary>
		/// Externalizes the internal sources in the current selection; paths is null when called
		/// from the UI command and is passed through unchanged.
		/// </summary>
		public static void ExternalizeComponents(string[] paths)
		{
			ICollection<Tuple<IEvalContext, IPart>> parts = GetPartsToTransfer<IPart>(ActiveRootContext, false, false);
			if (parts.Count > 0)
			{
				// The masters of the chosen sources are what get externalized.
				ExternalizeComponentCommand.Execute(Occurrence.GetMasters(parts.Select(t => t.Item2)), paths);
			}
		}
		
		private static void externalizeComponentCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand) sender;
			IInteractionContext context = ActiveRootContext;
			command.Enabled = GetPartsToTransfer<IPart>(context, false, false).Count > 0;
		}
		/// <summary>
		/// Turns the selected objects into separate components through
		/// MakeComponentsFromEvalsCommand, with its two flags set to false and true.
		/// </summary>
		private static void createSeparateComponentsCommand_Execute(object sender, UICommandEventArgs e)
		{
			ICollection<IEvaluation> evals;
			if (MakeComponentsFromEvalsCommand.TryGetArguments(ActiveRootContext, out evals))
			{
				MakeComponentsFromEvalsCommand command = new MakeComponentsFromEvalsCommand(
					ActiveWindow.RootContext, evals, false, true);
				Session.Current.ExecuteCommand(command);

				ICollection<IPart> createdParts;
				// The structure tree is refreshed and expanded only when fewer than 50 parts were
				// created: 49 parts are expanded under the current part, while 50 leave the tree
				// as it is.
				if (MainForm.Instance != null && command.TryGetCreatedParts(out createdParts)
				    && createdParts.Count < 50)
				{
					MainForm.Instance.StructureView.UpdateTree(false);
					MainForm.Instance.StructureView.ExpandPartsUnderParent(createdParts,
					                                                       MainForm.GetActiveContext<IDesignContext>().CurrentPart);
				}


			}
		}
		
		/// <summary>
		/// Requires more than one evaluation, so a selection that yields a single object disables
		/// the command.
		/// </summary>
		private static void createSeparateComponentsCommand_Update(object sender, EventArgs e)
		{
			ICollection<IEvaluation> evals;
			((UICommand)sender).Enabled = MakeComponentsFromEvalsCommand.TryGetArguments(ActiveRootContext, out evals)
			                              && evals.Count > 1;
		}
		/// <summary>
		/// Arguments come from the active design context while the command is built on the window's
		/// root context, with the two flags reversed relative to CreateSeparateComponents.
		/// </summary>
		private static void placeInComponentCommand_Execute(object sender, UICommandEventArgs e)
		{
			ICollection<IEvaluation> evals;
			if (MakeComponentsFromEvalsCommand.TryGetArguments(MainForm.GetActiveContext<IDesignContext>(), out evals))
			{
				MakeComponentsFromEvalsCommand command = new MakeComponentsFromEvalsCommand(
					ActiveWindow.RootContext, evals, true, false);
				Session.Current.ExecuteCommand(command);
				ICollection<IPart> createdParts;
				// With at most one created part, the tree is refreshed and expanded, and in-place
				// renaming starts on the first created part.
				if (MainForm.Instance != null && command.TryGetCreatedParts(out createdParts)
				    && createdParts.Count <= 1)
				{
					MainForm.Instance.StructureView.UpdateTree(false);
					MainForm.Instance.StructureView.ExpandPartsUnderParent(createdParts,
					                                                       MainForm.GetActiveContext<IDesignContext>().CurrentPart);
					MainForm.Instance.StructureView.TreeView.IsRenamingNewComponent = true;
					MainForm.Instance.StructureView.EditNodeName(createdParts.First());
				}
			}
		}
		
		private static void placeInComponentCommand_Update(object sender, EventArgs e)
		{
			ICollection<IEvaluation> evals;
			((UICommand)sender).Enabled = MakeComponentsFromEvalsCommand.TryGetArguments(MainForm.GetActiveContext<IDesignContext>(), out evals);
		}
		
		/// <summary>
		/// Deletes empty components under the parent that
		/// DeleteEmptyComponentsCommand.TryGetArguments finds; the update handler enables under the
		/// same test.
		/// </summary>
		private static void deleteEmptyComponentsCommand_Execute(object sender, UICommandEventArgs e)
		{
			if (ActiveWindow != null)
			{
				IEvaluation parent;
				if (DeleteEmptyComponentsCommand.TryGetArguments(ActiveWindow.RootContext, out parent))
				{
					DeleteEmptyComponentsCommand command = new DeleteEmptyComponentsCommand(ActiveWindow, parent);
					Session.Current.ExecuteCommand(command);
				}
			}
		}
		
		private static void deleteEmptyComponentsCommand_Update(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			bool enabled = false;
			if (ActiveWindow != null)
			{
				IEvaluation parent;
				enabled = DeleteEmptyComponentsCommand.TryGetArguments(ActiveWindow.RootContext, out parent);
			}
			command.Enabled = enabled;
		}
		
		/// <summary>
		/// Forwards to the open-component handlers, so OpenSlide follows the same selection rules.
		/// </summary>
		private static void openSlideCommand_Execute(object sender, UICommandEventArgs e)
		{
			openComponentCommand_Execute(sender, e);
		}
		
		private static void openSlideCommand_Update(object sender, EventArgs e)
		{
			openComponentCommand_Update(sender, e);
		}
		
		/// <summary>
		/// Adds an exploded-view configuration for a single selected drawing view; the guards match
		/// UpdateAddExplodedView so execution only proceeds when the command was enabled.
		/// </summary>
		private static void ExecuteAddExplodedView(object sender, UICommandEventArgs e)
		{
			UICommand command = (UICommand)sender;
			IRootContext rootContext = ActiveRootContext;
			if (rootContext == null)
				return;
			IDrawingView view = rootContext.SingleSelection as IDrawingView;
			if (view == null)
				return;
			// Views that already have configurations are skipped, as are views whose root part's
			// master context already has a source configuration.
			if (view.Configurations.Count() > 0)
				return;
			IPart part = view.RootPart;
			if (part == null || Occurrence.GetMaster(part).Context.SourceConfiguration != null)
				return;
			part = Occurrence.GetMaster(part);
			DerivedDocument derivedDoc;
			// All changes below run inside one ExecuteCommand call named by the command's text.
			Session.Current.ExecuteCommand(command.Text, delegate
			{
				// Reuses the view context's configuration section, or creates one if it has none.
				IConfigurationSection section = ConfigurationSection.GetConfigurationSection(view.Context) ??
				                                ConfigurationSection.Create(view.Context);
				// The name numbers configurations from the section's count: with two existing
				// configurations the new one is ExplodedView followed by " 3".
				string name = AddGeneralViewCommand.ExplodedView + " " + (section.GetChildren<IConfiguration>().Count + 1);
				IConfiguration config = Configuration.Create(section, name, view.Definition.Source.ConvertToTypedMoniker<IEvaluation>() as ExternalMoniker<IEvaluation>);
				// The new configuration gets a DisableAllMatingConditionsOperation on the part's
				// parent, with no extra arguments.
				OperationWrapper.Create(config, new DisableAllMatingConditionsOperation(), part.Parent.Array(), new object[0]);
				derivedDoc = config.DerivedDocument;
				// The view is re-pointed at the same part resolved inside the configuration's
				// derived document.
				view.SetSourceAndSeparate(part.Moniker.Resolve(derivedDoc.Context));
			});
		}
		
		/// <summary>
		/// Starts disabled and unchecked, then enables only after every guard used by
		/// ExecuteAddExplodedView passes.
		/// </summary>
		private static void UpdateAddExplodedView(object sender, EventArgs e)
		{
			UICommand command = (UICommand) sender;
			command.Checked = false;
			command.Enabled = false;
			IRootContext rootContext = ActiveRootContext;
			if (rootContext == null)
				return;
			IDrawingView view = rootContext.SingleSelection as IDrawingView;
			if (view == null)
				return;
			if (view.Configurations.Count() > 0)
				return;
			IPart part = view.RootPart;
			if (part == null || Occurrence.GetMaster(part).Context.SourceConfiguration != null)
				return;
			command.Enabled = true;
		}
		
		/// <summary>
		/// Toggles IsRotationDirectionReversed on the single selected mating condition as one named
		/// session command; the update handler enables it only for Gear mates.
		/// </summary>
		private static void ExecuteReverseRotationDirection(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			if (ActiveRootContext == null)
				return;
			IMatingCondition mate = ActiveRootContext.SingleSelection as IMatingCondition;
			if (mate == null)
				return;
			Session.Current.ExecuteCommand(command.CommandName, delegate
			{
				mate.IsRotationDirectionReversed = !mate.IsRotationDirectionReversed;
			});
		}
		
		private static void ExecuteReverseMateSense(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			if (ActiveRootContext == null)
				return;
			IMatingCondition mate = ActiveRootContext.SingleSelection as IMatingCondition;
			if (mate == null)
				return;
			// The component to move is taken from the structure tree only when its selected node
			// is this mate, in which case it is the parent node's component; otherwise it stays
			// null.
			IComponent moveComponent = null;
			if (MainForm.Instance != null && MainForm.Instance.StructureView != null)
			{
				System.Windows.Forms.TreeNode selectedNode = MainForm.Instance.StructureView.TreeView.SelectedNode;
				if (MainForm.Instance.StructureView.TreeView.GetNodeEvaluation(selectedNode) == mate)
					moveComponent = MainForm.Instance.StructureView.TreeView.GetNodeEvaluation(selectedNode.Parent) as
							IComponent;
			}

			Session.Current.ExecuteCommand(command.CommandName, delegate
			{
				// The reversal itself is left to ComponentConstraintSolver.ReverseMate, with the
				// chosen component or null.
				ComponentConstraintSolver.ComponentConstraintSolver.ReverseMate(mate, moveComponent);
			});
		}
		
		private static void UpdateReverseRotationDirection(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Checked = false;
			command.Enabled = false;
			if (ActiveRootContext == null)
				return;
			IMatingCondition mate = ActiveRootContext.SingleSelection as IMatingCondition;
			if (mate == null)
				return;
			command.Enabled = (mate.Type == MatingConditionType.Gear);
		}
		
		private static void UpdateReverseMateSense(object sender, EventArgs e)
		{
			UICommand command = (UICommand)sender;
			command.Checked = false;
			command.Enabled = false;
			if (ActiveRootContext == null)
				return;
			IMatingCondition mate = ActiveRootContext.SingleSelection as IMatingCondition;
			if (mate == null)
				return;
			// Reversing sense is offered for every mate type except Rigid, Anchor and Tangent.
			command.Enabled = (mate.Type != MatingConditionType.Rigid &&
			                   mate.Type != MatingConditionType.Anchor &&
			                   mate.Type != MatingConditionType.Tangent);
		}
	}
}
