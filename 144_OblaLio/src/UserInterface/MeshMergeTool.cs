/*
 * A mesh tool for merging meshes. It installs MeshMergeHandler, registers a pickbox plugin with
 * the default 3D filter, and builds its extended options group on enable and disposes it on
 * disable. Merge takes the meshes to join and runs a MeshMergeCommand through the current session,
 * using the handler's unite tolerance.
 */
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;
using System.Linq;
namespace OblaLio.UserInterface
{
	class MeshMergeTool : BaseMeshTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo
	{

		#region Old PropertyView
		/// <summary>
		/// Set by InitializeExtendedOptions(enable true). The disable call disposes it and expects
		/// a prior enable.
		/// </summary>
		public HudMeshMergeToolExtendedOptionsGroup mergeToolExtendedOptionsGroup;
		#endregion

		#region PropertyView Guide implementation
		public override string CommandName
		{
			get
			{
				return "AdditiveMfgMergeTool";
			}
		}

		public override string ToolState
		{
			get
			{
				return string.Empty;
			}
		}

		public override IList<UICommand> GestureHints
		{
			get
			{
				return Collections.EmptyCollection<UICommand>.Default.ToList();
			}
		}

		public override void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
		{
			if (enable)
			{
				mergeToolExtendedOptionsGroup = new HudMeshMergeToolExtendedOptionsGroup(extended);
				mergeToolExtendedOptionsGroup.AddInputControls(extended);
			}
			else
			{
				mergeToolExtendedOptionsGroup.Dispose();
				mergeToolExtendedOptionsGroup = null;
			}
		}

		public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
		{
		}

		public override void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
		{
		}
		#endregion

		public MeshMergeTool(IInteractionWindow window) : base(window)
		{
			Handler = new MeshMergeHandler(window);

			// Kept in a field as well as registered, so the tool holds its own reference to the
			// plugin.
			pickboxPlugin = new MeshMergeToolPickboxPlugin(this, PickBox.Default3DFilter);
			RegisterPlugin(pickboxPlugin);
		}

		readonly PickboxPlugin pickboxPlugin;

		public void Merge(ICollection<ISelectionPoint> meshes)
		{
			// A direct cast that throws if Handler is no longer a MeshMergeHandler. The
			// constructor sets one.
			MeshMergeHandler meshMergeHandler = (MeshMergeHandler)Handler;
			// The tolerance is read from the handler at call time, so handler changes made before
			// Merge take effect.
			MeshMergeCommand cmd = new MeshMergeCommand(Window, meshes, false, meshMergeHandler.UniteTolerance);
			Session.Current.ExecuteCommand(cmd);
		}
	}
}
