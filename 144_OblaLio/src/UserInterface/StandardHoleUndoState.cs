/*
 * Snapshots the face-placement tool mode and the hole previews so they can be kept as a UI state,
 * presumably for undo. The previews are stored as copies rather than as the live objects.
 */
#region OblaLio Namespaces
using OblaLio.Annotations;
using OblaLio.Core;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Nominal;
using OblaLio.Sketch;
using OblaLio.Structure;
#endregion
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
    class StandardHoleUndoState : IUIState
	{
		/// <summary>
		/// The mode settings of the handler
		/// </summary>
		private BaseFacePlacementToolHandler.ToolMode mode;
		internal BaseFacePlacementToolHandler.ToolMode Mode
		{
			get
			{
				return this.mode;
			}
			set
			{
				this.mode = value;
			}
		}

		/// <summary>
		/// The preview hole objects
		/// </summary>
		private ICollection<HolePreviewUIObject> holePreviewObjects;
		internal ICollection<HolePreviewUIObject> HolePreviewObjects
		{
			set
			{
				// The value must not be null. Each clone has no parent and builds its curves at
				// once, so later moves of a live preview leave the stored copy unchanged.
				this.holePreviewObjects = new List<HolePreviewUIObject>( value.Count );
				foreach( HolePreviewUIObject holeObj in value )
				{
					this.holePreviewObjects.Add( holeObj.Clone() );
				}
			}
			get
			{
				return this.holePreviewObjects;
			}
		}

		public string Name
		{
			get
			{
				// The name is a fixed string, so every instance reports the same name.
				return "StandardHoleHandler";
			}
		}
	}
}
