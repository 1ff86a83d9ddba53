/*
 * Sheet metal tool handler base whose enabled state also controls the window's preselection hook.
 * Turning IsEnabled on or off attaches or detaches the sheet metal upselector on preselection hit
 * list changes, unless the sheet metal tab rework flag is set.
 */
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Properties;
using OblaLio.Commands;
using OblaLio.SheetMetal;

using UICommand = OblaLio.UICommands.UICommand;

namespace OblaLio.UserInterface
{
	internal class AbstractSmtBaseHandler : BaseToolHandler
	{
		public AbstractSmtBaseHandler(IInteractionWindow window) : base(window)
		{
		}

		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			set
			{
				// Returning early on an unchanged value keeps the upselector from being attached
				// twice or detached when it is not attached.
				if (value == IsEnabled)
					return;
				base.IsEnabled = value;
				IInteractionWindow window = Window;
				if (!LegacyHelper.SheetMetalTabRework)
				{
					if (value)
						window.PreselectionHitListChanged += SheetMetalUpselector.HandlePreselectionHitListChanged;
					else
						window.PreselectionHitListChanged -= SheetMetalUpselector.HandlePreselectionHitListChanged;
				}
			}
		}
	}
}
