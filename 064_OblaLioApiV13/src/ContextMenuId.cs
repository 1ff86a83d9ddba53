/*
 * Eight context menu locations, from GraphicsWindow at 0 to MarkupPanel at 7.
 */
namespace OblaLio.Api.V13;

public enum ContextMenuId
{
	GraphicsWindow,
	GraphicsTab,
	StructurePanel,
	LayersPanel,
	SelectionPanel,
	GroupsPanel,
	ViewsPanel,
	MarkupPanel
}
