/*
 * Adds optional "Select" entries to a submenu, based on what kind of evaluation was clicked. Each
 * method inserts at index and moves it forward by ref, so several calls in a row stack their items
 * in order. The block volume method sets four flags for each evaluation type, then adds the
 * flagged items in a fixed order.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.ContextMenu
{
  public static class ContextMenuHelper
  {
    public static void TryAddSelectViewItem(
      IEvaluation eval,
      System.Windows.Forms.ToolStripMenuItem selectMenuItem,
      ref int index)
    {
      // SelectView is added only when a drawing view can be found for the evaluation.
      if (OblaLio.Drawing.DrawingViewHelper.TryGetView(eval) == null)
        return;
      OblaLio.UICommands.UICommandHelper.AddMenuItem(selectMenuItem, index++, "SelectView");
    }

    public static void TryAddSelectMidsurfaceSource(
      IEvaluation eval,
      System.Windows.Forms.ToolStripMenuItem selectMenuItem,
      ref int index)
    {
      // Accepts a midsurface body or an evaluation whose parent is one, such as its face. The item
      // is added at most once, on the first face that has source faces.
      INominalMidsurfaceBody midsurfaceBody = eval as INominalMidsurfaceBody ?? eval.Parent as INominalMidsurfaceBody;
      if (midsurfaceBody == null)
        return;
      foreach (INominalFace face in ((INominalBody) midsurfaceBody).Faces)
      {
        Pair<INominalFace, ObjectId> topSourceFace;
        Pair<INominalFace, ObjectId> bottomSourceFace;
        if (midsurfaceBody.TryGetSourceFaces(face, out topSourceFace, out bottomSourceFace))
        {
          OblaLio.UICommands.UICommandHelper.AddMenuItem(selectMenuItem, index++, "SelectMidsurfaceSource");
          break;
        }
      }
    }

    public static void TryAddSelectBlockVolume(
      IEvaluation eval,
      System.Windows.Forms.ToolStripMenuItem selectMenuItem,
      ref int index)
    {
      // Each flag maps to one menu item; they stay false unless a branch below sets them.
      bool addBlockVolume = false;
      bool addBodyBlockVolume = false;
      bool addComponentBlockVolume = false;
      bool addBlockingBlockVolume = false;
      IPart part = null;
      if (eval is INominalFace nominalFace)
      {
        // The blocking is looked up on the master body, so a face on an occurrence reaches the
        // shared definition.
        INominalBody master = Occurrence.GetMaster<INominalBody>((INominalBody) nominalFace.Parent);
        IBlocking blocking = Blocking.GetBlocking(master);
        if (blocking != null)
        {
          addBlockingBlockVolume = true;
          if (blocking.GetBlockMaterial(master) != null)
            addBodyBlockVolume = true;
          // The component item is added when the blocking has more than one material. Otherwise it
          // needs more than one blocking in the owning part. That part is the master of the part
          // occurrence two levels up for occurrences, or else the root part of the active design
          // context.
          if (blocking.BlockMaterials.Count > 1)
          {
            addComponentBlockVolume = true;
          }
          else
          {
            if (nominalFace is IOccurrence)
              part = ((IPartOcc) nominalFace.Parent.Parent).Master;
            else
              part = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().RootPart;
            addComponentBlockVolume = part.GetChildren<IBlocking>().Count > 1;
          }
        }
      }
      else if (eval is INominalBody nominalBody)
      {
        IBlocking blocking = Blocking.GetBlocking(nominalBody);
        if (blocking != null)
        {
          addBlockingBlockVolume = true;
          if (blocking.GetBlockMaterial(Occurrence.GetMaster<INominalBody>(nominalBody)) != null)
            addBodyBlockVolume = true;
          if (blocking.BlockMaterials.Count > 1)
          {
            addComponentBlockVolume = true;
          }
          else
          {
            if (nominalBody is IOccurrence)
              part = ((IPartOcc) nominalBody.Parent).Master;
            else
              part = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().RootPart;
            addComponentBlockVolume = part.GetChildren<IBlocking>().Count > 1;
          }
        }
      }
      else if (eval is IBlockFace blockFace)
      {
        addBlockVolume = true;
        addBlockingBlockVolume = true;
        // Set only when the face borders more than one volume and the first volume's material has
        // more than one volume. Example: a face between 2 volumes, the first in a material with 3
        // volumes, gives true.
        addBodyBlockVolume = blockFace.BlockVolumes.Count > 1
          && CollectionHelper.GetFirstMember<IBlockVolume>((IEnumerable<IBlockVolume>) blockFace.BlockVolumes).BlockMaterial.BlockVolumes.Count > 1;
        if (blockFace.Parent.BlockMaterials.Count > 1)
        {
          addComponentBlockVolume = true;
        }
        else
        {
          if (blockFace is IOccurrence)
            part = ((IPartOcc) blockFace.Parent.Parent).Master;
          else
            part = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().RootPart;
          addComponentBlockVolume = part.GetChildren<IBlocking>().Count > 1;
        }
      }
      else if (eval is IBlockEdge blockEdge)
      {
        addBlockVolume = true;
        addBlockingBlockVolume = true;
        addBodyBlockVolume = blockEdge.BlockVolumes.Count > 1
          && CollectionHelper.GetFirstMember<IBlockVolume>((IEnumerable<IBlockVolume>) blockEdge.BlockVolumes).BlockMaterial.BlockVolumes.Count > 1;
        if (blockEdge.Parent.BlockMaterials.Count > 1)
        {
          addComponentBlockVolume = true;
        }
        else
        {
          if (blockEdge is IOccurrence)
            part = ((IPartOcc) blockEdge.Parent.Parent).Master;
          else
            part = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().RootPart;
          addComponentBlockVolume = part.GetChildren<IBlocking>().Count > 1;
        }
      }
      else if (eval is IBlockVolume blockVolume)
      {
        addBlockingBlockVolume = true;
        // A single volume offers the body item only when its material has other volumes too.
        addBodyBlockVolume = blockVolume.BlockMaterial.BlockVolumes.Count > 1;
        if (blockVolume.Parent.BlockMaterials.Count > 1)
        {
          addComponentBlockVolume = true;
        }
        else
        {
          if (blockVolume is IOccurrence)
            part = ((IPartOcc) blockVolume.Parent.Parent).Master;
          else
            part = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().RootPart;
          addComponentBlockVolume = part.GetChildren<IBlocking>().Count > 1;
        }
      }
      else if (eval is IBlockVertex)
      {
        // A vertex offers only SelectBlockVolume.
        addBlockVolume = true;
      }
      else if (eval is IBlockMaterial blockMaterial)
      {
        addBlockingBlockVolume = true;
        // A material offers the body item as soon as it has any volume, a lower bar than for
        // volumes or faces.
        addBodyBlockVolume = blockMaterial.BlockVolumes.Count > 0;
        if (blockMaterial.Parent.BlockMaterials.Count > 1)
        {
          addComponentBlockVolume = true;
        }
        else
        {
          if (blockMaterial is IOccurrence)
            part = ((IPartOcc) blockMaterial.Parent.Parent).Master;
          else
            part = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().RootPart;
          addComponentBlockVolume = part.GetChildren<IBlocking>().Count > 1;
        }
      }
      else
      {
        // Any other evaluation adds nothing.
        return;
      }
      // Every item also needs the advanced blocking tools setting, and they are added in the order
      // volume, body, component, blocking.
      if (addBlockVolume && UserSettings.Default.BlockingSettings.EnableAdvancedTools)
        OblaLio.UICommands.UICommandHelper.AddMenuItem(selectMenuItem, index++, "SelectBlockVolume");
      if (addBodyBlockVolume && UserSettings.Default.BlockingSettings.EnableAdvancedTools)
        OblaLio.UICommands.UICommandHelper.AddMenuItem(selectMenuItem, index++, "SelectBodyBlockVolume");
      if (addComponentBlockVolume && UserSettings.Default.BlockingSettings.EnableAdvancedTools)
        OblaLio.UICommands.UICommandHelper.AddMenuItem(selectMenuItem, index++, "SelectComponentBlockVolume");
      if (addBlockingBlockVolume && UserSettings.Default.BlockingSettings.EnableAdvancedTools)
        OblaLio.UICommands.UICommandHelper.AddMenuItem(selectMenuItem, index++, "SelectBlockingBlockVolume");
    }
  }
}
