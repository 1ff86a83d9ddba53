/*
 * Fills the named-selections folder with one node per listed named selection, read from the stored
 * selection table of the context object's master, but only when Update is asked to include
 * children.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.Properties;
using OblaLio.UserInterface;
using Settings = OblaLio.Settings;

namespace OblaLio
{
	/// <summary>
	/// Represents the folder in the model tree containing named selections.
	/// </summary>
	internal class NamedSelectionFolderNode : FolderNode
	{
		public NamedSelectionFolderNode(IInteractionContext context)
			: base(context, Resources.NamedSelectionsFolderName)
		{
		}

		public override void Update(bool updateChildren)
		{
			base.Update(updateChildren);
			if (updateChildren && Context != null)
				UpdateChildren(Context.Object);
		}

		private void UpdateChildren(IEvalSpace eval)
		{
			// Named selections are read from the master of the context object, not from the
			// occurrence itself.
			eval = Occurrence.GetMaster(eval);
			IStoredSelectionTable table;
			var list = new List<GroupNode>();

			// If no single table is found, the list stays empty and Update receives no nodes.
			if (CollectionHelper.TryGetSingleMember(eval.GetChildren<IStoredSelectionTable>(), out table))
			{
				foreach (var namedSelection in table.GetChildren<INamedSelection>())
				{
					// Fillet selections, dead selections with no stored objects, hole-sketch and
					// path proxies, and flagged selections are left out.
					if (namedSelection is INamedFilletSelection)
						continue;
					if (!namedSelection.PrimarySelection.AreAlive() && !namedSelection.HasStoredObjects)
						continue;
					if (namedSelection.ToolProxy != null && (
						namedSelection.ToolProxy.ToolProxyType == ToolProxyType.HoleSketch ||
						namedSelection.ToolProxy.ToolProxyType == ToolProxyType.Path))
						continue;
					if (namedSelection.NamedSelectionFlag != null)
						continue;
					list.Add(new NamedSelectionNode(Context, namedSelection));
				}
			}

			Update(list);
		}
	}
}
