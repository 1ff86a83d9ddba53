/*
 * Implements the pull action that offsets faces carrying an offset relationship. SetupHandles
 * places one ModifyThinHandle at the center of the selected oriented box, but only when the first
 * selected face has such a relationship. Pull sorts the selected faces into two groups. Faces
 * whose relationship baseline is shared are expanded together with their sibling offset faces, and
 * the rest are modified in place. When nothing needs expanding and edges are selected, the pull
 * goes to the extrude puller instead. The frame and center stored by SetupHandles are exposed
 * through Center and Frame.
 */
using System;
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;
using Matrix=OblaLio.Geometry.Matrix;
using Resources = OblaLio.Properties.Resources;

namespace OblaLio.UserInterface
{
	internal class ModifyThinPuller : BasePuller, IContextMenu, IHasMoveHandle
	{
		public ModifyThinPuller(PullTool tool) : base(tool)
		{
		}

		/// <summary>
		/// Returns the first ModifyThinHandle in Handles, or null when SetupHandles added none, so
		/// handles of other kinds are never returned here.
		/// </summary>
		public override IInteractionHandler SelectedHandle
		{
			get
			{
				foreach (IInteractionHandler handler in Handles)
				{
					if (handler is ModifyThinHandle)
						return handler;
				}
				return null;
			}
		}

		public override void SetupHandles()
		{
			base.SetupHandles();
			var selectedFace = SelectionCache.FirstSelectedFace;
			// Each early return leaves only the handles the base added, which makes SelectedHandle
			// return null.
			if (selectedFace is null) return;
			var offsetRelationship = FaceRelationshipHelper.FindRelationship<IOffsetRelationship>(selectedFace);
			if (offsetRelationship is null) return;
			var selectedOrientedBox = SelectionCache.SelectedOrPreselectedOrientedBox;
			if (selectedOrientedBox.IsEmpty) return;
			var firstFace = CommandHelper.GetFirstNominalFace(SelectionCache.SelectionOrPreselection);
			frame = selectedOrientedBox.Frame;
			Box box = selectedOrientedBox.Box;
			// The box center is given in the box's own frame, so it is mapped through the
			// transform built from that frame before the handle is placed there.
			center = Matrix.CreateTransformToFrame(selectedOrientedBox.Frame)*box.Center;
			Handles.Add(new ModifyThinHandle(Window, center, firstFace, selectedOrientedBox.Frame, offsetRelationship));
			if (IncubatorOptions.ShowOffsetBaselinesInPullTool && Tool.Options.MaintainThin && SelectionCache.IsThinFaceSelected)
				SetupThinRendering(firstFace);
		}

		public override string Text {get {return Resources.PullActionModifyThin;}}
		public override ICommand Pull(IInteractionHandler handle, double distance, PullResults? pullResults) {
			return Pull(handle, distance, null, pullResults);
		}

		public override PullAction Action {get {return PullAction.ModifyThin;}}

		public ICommand Pull(IInteractionHandler baseHandle, double distance, ISurface snapSurface, PullResults? pullResults) {
			// Only track-transform handles can drive this pull; any other handle yields no
			// command.
			if (!(baseHandle is TrackTransformHandle handle)) return null;
			List<INominalFace> expandThinFaces = new List<INominalFace>();
			List<INominalFace> modifyFaces = new List<INominalFace>();
			foreach (INominalFace face in SelectionCache.SelectedOrPreselectedFaces)
			{
				if (face.IsDeleted) continue;
				var offsetRelationship = FaceRelationshipHelper.FindRelationship<IOffsetRelationship>(face);
				if (offsetRelationship is null) continue;
				// A shared baseline means the face moves with its siblings, so they go into the
				// expand list too; a face that is both selected and a sibling is added once for
				// each.
				if (offsetRelationship.Baseline == OffsetRelationshipBaseline.Shared) {
					expandThinFaces.Add(face);
					expandThinFaces.AddRange(OffsetRelationshipHelper.FindSiblingOffsetFaces(face, offsetRelationship));
				}
				else modifyFaces.Add(face);
			}
			if (expandThinFaces.Count == 0 && modifyFaces.Count == 0) return null;
			// With nothing to expand and edges in the selection, the extrude puller takes the
			// whole pull, even if faces were collected for modify.
			if (expandThinFaces.Count == 0 && SelectionCache.HasSelectedOrPreselectedEdges) {
				return Tool.ExtrudePuller.Pull(handle, distance, snapSurface, pullResults);
			}
			List<ICommand> commands = new List<ICommand>();
			if (expandThinFaces.Count > 0) commands.Add(new OffsetFacesCommand(Window, distance, handle.Direction, OffsetMode.Expand, expandThinFaces, false, Tool.Options.ExtrudeType));
			if (modifyFaces.Count > 0) commands.Add(new OffsetFacesCommand(Window, distance, handle.Direction, OffsetMode.Modify, modifyFaces, false, Tool.Options.ExtrudeType));
			if (commands.Count == 0) return null;
			// A single command is returned as is; two are wrapped in one CommandArrayCommand named
			// after the expand command, which comes first.
			if (commands.Count == 1) return commands[0];
			return new CommandArrayCommand(commands, commands[0].Name);
		}

		public void MenuOpening(MenuEventArgs e) {
		}

		public Point3D Center {
			get { return center; }
		}
		public IFrame Frame {
			get { return frame; }
		}

		private IFrame frame;
		private Point3D center;
	}
}
