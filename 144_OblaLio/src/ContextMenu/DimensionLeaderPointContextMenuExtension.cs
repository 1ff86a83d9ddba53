/*
 * Adds a dimension arrow-style submenu to the context menus of four annotation kinds: dimension
 * leader points, leaders, dimension curve handles and external terminal leader points. Each
 * extension checks its target type, then calls the shared static AddDimArrowContextMenuItems with
 * the raw ContextMenuStrip. That places the submenu relative to the spin-center submenu rather
 * than at the top, unlike the other items. Leaders and curve handles also insert a
 * reference-selection debug item at position zero when the incubator option is set.
 */
using System.Windows.Forms;

using OblaLio.Annotations;
using OblaLio.UICommands;

namespace OblaLio.ContextMenu
{
  [Extension(typeof(IDimensionLeaderPoint))]
  internal class DimensionLeaderPointContextMenuExtension : BaseContextMenuExtension
  {
    public override void MenuOpening(MenuEventArgs e)
    {
      if (!(e.Target is IDimensionLeaderPoint))
      {
        return;
      }
      AddDimArrowContextMenuItems(e.MenuInfo.ContextMenu);
    }

    /// <summary>
    /// Inserts the arrow-style submenu right after the spin-center submenu and fills it with ten
    /// style items in fixed order, each with image scaling off so its image keeps its own size.
    /// When the spin-center submenu is missing, the -1 not-found result that the body extension
    /// tests for becomes zero after ++index, so the submenu goes to the top.
    /// </summary>
    public static void AddDimArrowContextMenuItems(ContextMenuStrip menuStrip)
    {
      if (menuStrip == null)
      {
        return;
      }

      int index = UICommandHelper.GetMenuItemIndex(menuStrip, "SpinCenterSubmenu");
      ToolStripMenuItem dimArrowSubMenu = UICommandHelper.AddMenuItem(menuStrip, ++index, "DimArrowStyleSubMenu", null);
      // Starting at the submenu's current item count appends the styles after anything it already
      // holds.
      int curAddIndex = dimArrowSubMenu.DropDownItems.Count;
      ToolStripMenuItem arrowStyleSmart = UICommandHelper.AddMenuItem(dimArrowSubMenu, curAddIndex++, "DimArrowStyleSmart", null);
      arrowStyleSmart.ImageScaling = ToolStripItemImageScaling.None;
      ToolStripMenuItem arrowStyleClosedFilled = UICommandHelper.AddMenuItem(dimArrowSubMenu, curAddIndex++, "DimArrowStyleClosedFilled", null);
      arrowStyleClosedFilled.ImageScaling = ToolStripItemImageScaling.None;
      ToolStripMenuItem arrowStyleClosedBlank = UICommandHelper.AddMenuItem(dimArrowSubMenu, curAddIndex++, "DimArrowStyleClosedBlank", null);
      arrowStyleClosedBlank.ImageScaling = ToolStripItemImageScaling.None;
      ToolStripMenuItem arrowStyleClosed = UICommandHelper.AddMenuItem(dimArrowSubMenu, curAddIndex++, "DimArrowStyleClosed", null);
      arrowStyleClosed.ImageScaling = ToolStripItemImageScaling.None;
      ToolStripMenuItem arrowStyleOpen = UICommandHelper.AddMenuItem(dimArrowSubMenu, curAddIndex++, "DimArrowStyleOpen", null);
      arrowStyleOpen.ImageScaling = ToolStripItemImageScaling.None;
      ToolStripMenuItem arrowStyleDotFilled = UICommandHelper.AddMenuItem(dimArrowSubMenu, curAddIndex++, "DimArrowStyleDotFilled", null);
      arrowStyleDotFilled.ImageScaling = ToolStripItemImageScaling.None;
      ToolStripMenuItem arrowStyleDotBlank = UICommandHelper.AddMenuItem(dimArrowSubMenu, curAddIndex++, "DimArrowStyleDotBlank", null);
      arrowStyleDotBlank.ImageScaling = ToolStripItemImageScaling.None;
      ToolStripMenuItem arrowStyleDotClosed = UICommandHelper.AddMenuItem(dimArrowSubMenu, curAddIndex++, "DimArrowStyleDotClosed", null);
      arrowStyleDotClosed.ImageScaling = ToolStripItemImageScaling.None;
      ToolStripMenuItem arrowStyleNone = UICommandHelper.AddMenuItem(dimArrowSubMenu, curAddIndex++, "DimArrowStyleNone", null);
      arrowStyleNone.ImageScaling = ToolStripItemImageScaling.None;
      ToolStripMenuItem arrowStyleOblique = UICommandHelper.AddMenuItem(dimArrowSubMenu, curAddIndex++, "ArrowStyleOblique", null);
      arrowStyleOblique.ImageScaling = ToolStripItemImageScaling.None;
    }
  }

  [Extension(typeof(ILeader))]
  internal class LeaderContextMenuExtension : BaseContextMenuExtension
  {
    public override void MenuOpening(MenuEventArgs e)
    {
      if (!(e.Target is ILeader))
      {
        return;
      }
      if (IncubatorOptions.ShowDimensionReferencesMenuItem)
        e.InsertMenuItem(0, "DebugSelectReferences");
      DimensionLeaderPointContextMenuExtension.AddDimArrowContextMenuItems(e.MenuInfo.ContextMenu);
    }
  }

  [Extension(typeof(IDimensionCurveHandle))]
  internal class DimensionCurveHandleContextMenuExtension : BaseContextMenuExtension
  {
    public override void MenuOpening(MenuEventArgs e)
    {
      if (!(e.Target is IDimensionCurveHandle))
      {
        return;
      }
      if (IncubatorOptions.ShowDimensionReferencesMenuItem)
        e.InsertMenuItem(0, "DebugSelectReferences");
      DimensionLeaderPointContextMenuExtension.AddDimArrowContextMenuItems(e.MenuInfo.ContextMenu);
    }
  }

  [Extension(typeof(IExternalTerminalLeaderPoint))]
  internal class ExternalTerminalLeaderPointContextMenuExtension : BaseContextMenuExtension
  {
    public override void MenuOpening(MenuEventArgs e)
    {
      if (!(e.Target is IExternalTerminalLeaderPoint))
      {
        return;
      }

      DimensionLeaderPointContextMenuExtension.AddDimArrowContextMenuItems(e.MenuInfo.ContextMenu);
    }
  }
}
