/*
 * Docks the structure tree panel and handles files dragged onto its nodes. The drag-over handler
 * shows a copy cursor for accepted file and target pairs, and the drop handler inserts or imports
 * the file at the target part or datum plane.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class StructureDockItem : PanelDockItem
    {
      public readonly StructureViewPanel structureViewPanelPanel;

      /// <summary>
      /// Hosts the structure tree, whose dropped files this item inserts or imports.
      /// </summary>
      public StructureDockItem()
        : base("structureDockItem")
      {
        this.structureViewPanelPanel = new StructureViewPanel();
        this.structureViewPanelPanel.Dock = DockStyle.Fill;
        // Both handlers are attached once here, and the panel raises them for files dragged over
        // or dropped on its nodes.
        this.structureViewPanelPanel.DragOverFile += structureView_DragOverFile;
        this.structureViewPanelPanel.DragDropFile += structureView_DragDropFile;
        Control = this.structureViewPanelPanel;
      }

      protected override string TitleText
      {
        get
        {
          // When IsMinimalSr is set, the title is empty.
          return MinimalHelper.Instance.IsMinimalSr ? string.Empty : Resources.DockingBarStructureViewTitle;
        }
      }
  
      protected override Size ExtraControlPadding
      {
        get
        {
          return new Size(1, 1);
        }
      }

      public void UpdateTree()
      {
        if (this.structureViewPanelPanel != null)
          this.structureViewPanelPanel.UpdateTree(false);
      }

      public StructureViewPanel StructureViewPanel
      {
        get
        {
          return this.structureViewPanelPanel;
        }
      }
  
      /// <summary>
      /// A component target is resolved to its source occurrence part. For a part, a native file is
      /// inserted through a command, a drawing file is imported onto the XY plane, and any other
      /// file goes to FileHelper.InsertComponent. With no part, only a plane datum accepts a
      /// drawing, and anything else beeps.
      /// </summary>
      private void structureView_DragDropFile(object sender, DragDropFileEventArgs e)
      {
        IComponent component = e.Target as IComponent;
        IPart part = e.Target as IPart;
        if (part == null && component != null)
          part = component.SourceOccurrence;
        if (part != null)
        {
          if (FileName.IsOblaLioFile(e.Filename, false))
          {
            Session.Current.ExecuteCommand(new InsertFromFileCommand(this.Window, e.Filename, part, false, false, true, null));
            return;
          }
          if (ImportDrawingCommand.ValidArguments(e.Filename))
          {
            ImportDrawingCommand.Execute(this.Window, e.Filename, part, Plane.PlaneXY);
            return;
          }
          FileHelper.InsertComponent(this.Window, e.Filename, part, false, false, null, null);
        }
        else
        {
          IDatum iDatum = e.Target as IDatum;
          if (iDatum != null && iDatum.Type == DatumType.Plane)
          {
            ImportDrawingCommand.Execute(this.Window, e.Filename, iDatum);
            return;
          }
          Sounds.Beep.Play();
        }
      }

      /// <summary>
      /// Starts from no effect and sets Copy when a part or component receives a native or
      /// importable design file, or when a plane datum receives a drawing file.
      /// </summary>
      private static void structureView_DragOverFile(object sender, DragDropFileEventArgs e)
      {
        e.Effect = DragDropEffects.None;
        IPart target1 = e.Target as IPart;
        IComponent target2 = e.Target as IComponent;
        if ((target1 != null || target2 != null) && (FileName.IsOblaLioFile(e.Filename, false) || ImportDesignCommand.ValidArguments(e.Filename)))
          e.Effect = DragDropEffects.Copy;
        IDatum target3 = e.Target as IDatum;
        if (target3 == null || target3.Type != DatumType.Plane || !ImportDrawingCommand.ValidArguments(e.Filename))
          return;
        e.Effect = DragDropEffects.Copy;
      }
    }
}
