
/*
 * Handles the block-related commands. Each handler reads the active root context's selection and
 * expands it through BlockingHelper into block volumes, their bodies or associated geometry. It
 * then replaces the selection, makes objects visible, or runs a session command. Each Update
 * handler enables its command whenever a root context exists, without looking at what is selected.
 */
namespace OblaLio
{
	using Component = System.ComponentModel.Component;
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Linq;
	using OblaLio.AddInLibrary;
	using OblaLio.UICommands;
	using OblaLio.Geometry;
	using OblaLio.Modeler;
	using OblaLio.Tools;
	using OblaLio.Properties;
	using OblaLio.Commands;
	using OblaLio.UserInterface;
	using OblaLio.Collections;

	public partial class CoreCommandContainer : Component
	{
		#region Blocking
		#region PrimaryBlocks
		/// <summary>
		/// Holding Ctrl keeps the current selection and adds to it; otherwise the gathered items
		/// replace it. Selected faces and edges contribute the equivalent occurrences of their
		/// block volumes.
		/// </summary>
		private void ShowAttachedBlockVolumeCommand_Execute(object sender, UICommandEventArgs e)
		{
			var cxt = ActiveRootContext;
			if(cxt == null) return;

			var toSelect = new Set<IEvaluation>();
			if(ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
				toSelect.AddRange(cxt.Selection);

			foreach(IEvaluation evaluation in cxt.Selection)
			{
				IBlockFace blockFace;
				IBlockEdge blockEdge;
				if((blockFace = evaluation as IBlockFace) != null)
				{
					toSelect.AddRange(Occurrence.GetEquivalentOccurrences(blockFace, blockFace.BlockVolumes));
				}
				else if((blockEdge = evaluation as IBlockEdge) != null)
				{
					toSelect.AddRange(Occurrence.GetEquivalentOccurrences(blockEdge, blockEdge.BlockVolumes));
				}
			}

			List<IBlockVertex> blockVertices = cxt.Selection.OfType<IBlockVertex>().ToList();
			// With exactly two vertices selected, the volumes between them are added, taken as
			// occurrences relative to the first vertex. With one vertex or three vertices this
			// step is skipped.
			if(blockVertices.Count() == 2)
			{
				ICollection<IEvaluation> selectedVolumes = BlockingHelper.GetBlockVolumesBetweenTwoVertices(blockVertices);
				toSelect.AddRange(Occurrence.GetEquivalentOccurrences(blockVertices.First(), selectedVolumes));
				if(toSelect.Count == 0)
				{
					return;
				}
			}

			// An empty result leaves the existing selection as it was instead of clearing it.
			if(toSelect.Count > 0)
			{
				cxt.Selection = toSelect;
			}
		}

		private void ShowAttachedBlockVolumeCommand_Update(object sender, EventArgs e)
		{
			UICommand thisCommand = (UICommand)sender;
			bool commandState = false;
			if(ActiveRootContext != null)
				commandState = true;
			thisCommand.Enabled = commandState;
		}

		private void ShowBlockVolumeBody_Execute(object sender, UICommandEventArgs e)
		{
			// Only block volumes in the selection are used. ActiveWindow must implement
			// IHasRootContext, or the cast throws.
			ICollection<IEvaluation> bodies = BlockingHelper.GetBlockVolumeBodies(((IHasRootContext)ActiveWindow).RootContext.Selection.OfType<IBlockVolume>().ToList());
			ChangeObjectVisibilityCommand.Execute(InteractionWindow.ActiveWindow, visibility: true, bodies, false);
		}

		private void ShowBlockVolumeBody_Update(object sender, EventArgs e)
		{
			UICommand thisCommand = (UICommand)sender;
			bool commandState = false;
			if(ActiveRootContext != null)
				commandState = true;
			thisCommand.Enabled = commandState;
		}

		#endregion PrimaryBlocks

		#region AttachedBlockVolumes
		/// <summary>
		/// Unlike the Ctrl-dependent handler above, this one always keeps the original selection
		/// and adds the blocks attached to any selected face, volume or edge.
		/// </summary>
		private void ShowAttachedBlocks_Execute(object sender, UICommandEventArgs e)
		{
			var cxt = ActiveRootContext;
			if(cxt == null) return;

			var toSelect = new Set<IEvaluation>();
			toSelect.AddRange(cxt.Selection);



			_ = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().RootPart;
			List<IEvaluation> toMakeVisible = new List<IEvaluation>();

			foreach(IEvaluation evaluation in cxt.Selection)
			{
				if(evaluation is IBlockFace || evaluation is IBlockVolume || evaluation is IBlockEdge)
				{
					foreach(IBlockVolume blockVolume in BlockingHelper.GetAttachedBlocks(evaluation))
					{
						// Inactive attached volumes are collected so they can be shown before they
						// are selected; active ones are only selected.
						if(!blockVolume.IsActive) toMakeVisible.Add(blockVolume);
						toSelect.Add(blockVolume);
					}
				}
			}
			// Visibility is changed first and in one call, so the selection set afterwards refers
			// to visible volumes.
			if(toMakeVisible.Count > 0)
			{
				ChangeObjectVisibilityCommand.Execute(InteractionWindow.ActiveWindow, visibility: true, toMakeVisible, false);
			}
			if(toSelect.Count > 0)
			{
				cxt.Selection = toSelect;
			}

		}

		private void ShowAttachedBlocks_Update(object sender, EventArgs e)
		{
			UICommand thisCommand = (UICommand)sender;
			bool commandState = false;
			if(ActiveRootContext != null)
				commandState = true;
			thisCommand.Enabled = commandState;
		}

		private void SelectAssociatedGeometry_Execute(object sender, UICommandEventArgs e)
		{
			var cxt = ActiveRootContext;
			if(cxt == null) return;

			// The command runs if at least one block volume, face, edge or vertex is selected. It
			// then receives the whole selection, including items that are not block entities.
			if(cxt.Selection.OfType<IBlockVolume>().Any() ||
				cxt.Selection.OfType<IBlockFace>().Any() ||
				cxt.Selection.OfType<IBlockEdge>().Any() ||
				cxt.Selection.OfType<IBlockVertex>().Any())
			{
				Session.Current.ExecuteCommand(new SelectAssociatedGeometryCommand(ActiveWindow, cxt.Selection));
			}
		}

		private void SelectAssociatedGeometry_Update(object sender, EventArgs e)
		{
			UICommand thisCommand = (UICommand)sender;
			bool commandState = false;
			if(ActiveRootContext != null)
				commandState = true;
			thisCommand.Enabled = commandState;
		}

		#endregion AttachedBlockVolumes
		#endregion Blocking
	}
}
