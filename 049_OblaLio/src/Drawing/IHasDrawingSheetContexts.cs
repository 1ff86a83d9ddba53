/*
 * Combines many window, host and manager interfaces and adds read-only access to one drawing-sheet
 * context.
 */
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
	public interface IHasDrawingSheetContexts : IInteractionWindow, IHasSectionSite, IHasSectionSiteReadOnly, IEditBlend, IInternalRound, IHasBeamProfileManager, IHasBlockManager, IHasSheetMetalManager, IHostWindow, IImplicitCustomObjectContainer, INotifyDisposed, IHasSelectionPostFilters, IHasVisualOverrideProvider, IHasRootContext, IDocHolder, ICustomRender
	{
		IDrawingSheetContext SheetContext
		{
			get;
		}
	}
}
