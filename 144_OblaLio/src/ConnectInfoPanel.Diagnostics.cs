/*
 * Keeps a lock-guarded table of session participants keyed by id, shared by every panel instance,
 * and mirrors it into a tree view. BuildListFromNames fills the table from a flat name/id/color
 * array. The status setters then change each participant's model state or activity text, and each
 * of them, like the rebuild, ends by calling UpdateView, which clears the tree and adds one node
 * per entry. The marking, navigating and typing states start a background thread that sleeps two
 * seconds and then clears that state; a per-instance id set allows only one pending thread per id.
 * A context-menu command asks the connected socket client to remove the selected participants.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.UICommands;

namespace OblaLio
{
   /// <summary>
   /// The participant table and the remove command are static, so all instances share them, while
   /// activeParticipants belongs to each instance.
   /// </summary>
   public sealed class ConnectInfoPanel : OblaLio.UIFoundation.BasePanel, INotifyDisposed, IDisposable, ISupportLanguageChange
   {
   #region Helper Methods

      /// <summary>
      /// Lets the client get a color for any id in the list of participants
      /// </summary>
      /// <param name="id"></param>
      /// <param name="color"></param>
      /// <returns>true if we can find the id in our list</returns>
      public static bool TryGetParticipantColor(string id, out Color color)
      {
         ConnectParticipant part;

         bool found;
         // The lookup runs under the table lock because timer threads and the UI thread also touch
         // the table; a null id makes Dictionary.TryGetValue throw ArgumentNullException.
         lock (partList)
            found = partList.TryGetValue(id, out part);
         if (found)
            {
            color = part.Color;
            return true;
            }

         // not found...
         color = Color.Empty;
         return false;
      }

      #endregion

      #region Public Receive Methods

      /// <summary>
      /// Mark all participants except the host as having no valid model
      /// </summary>
      public void SetPartListToInvalidModel()
      {
         // The host entry keeps its model status; UpdateView runs after the lock is released and
         // reads the table again under its own lock.
         lock (partList)
         foreach (KeyValuePair<string, ConnectParticipant> entry in partList)
         {
            if (!entry.Value.Host)
            {
               entry.Value.ModelStatus = ConnectParticipant.ModelStatusType.Bad;
            }
         }
         UpdateView();
      }

      public void SetParticipantToValidModel(string id)
      {
         ConnectParticipant participant = GetParticipant(id);
         if (participant != null)
         {
            participant.ModelStatus = ConnectParticipant.ModelStatusType.Good;
         }

         UpdateView();
      }

      public void SetParticipantToInvalidModel(string id)
      {
         ConnectParticipant participant = GetParticipant(id);
         if (participant != null)
         {
            participant.ModelStatus = ConnectParticipant.ModelStatusType.Bad;
         }

         UpdateView();
      }
      /// <summary>
      /// Call to clear display of Navigating status for the specific id
      /// </summary>
      public void ClearParticipantCamera(string id)
      {
         ConnectParticipant participant = GetParticipant(id);
         // The status is cleared only if it is still Navigating, so a different status set since
         // then is left in place.
         if (participant != null && participant.Status == Properties.Resources.ConnectStatusNavigating)
         {
               participant.Status = string.Empty;
         }
         UpdateView();
      }

      /// <summary>
      /// Call to clear display of Typing status for the specific id
      /// </summary>
      public void ClearParticipantTyping(string id)
      {
         ConnectParticipant participant = GetParticipant(id);
         if (participant != null && participant.Status == Properties.Resources.ConnectStatusTyping)
         {
            participant.Status = string.Empty;
         }
         UpdateView();
      }

      /// <summary>
      /// Call to clear display of Marking status for the specific id
      /// </summary>
      public void ClearParticipantPenState(string id)
      {
         ConnectParticipant participant = GetParticipant(id);
         if (participant != null && participant.Status == Properties.Resources.ConnectStatusMarking)
         {
            participant.Status = string.Empty;
         }
         UpdateView();
      }

      /// <summary>
      /// Display or remove the pause status for the specific id
      /// </summary>
      public void SetParticipantPauseState(string id, bool pause)
      {
         ConnectParticipant participant = GetParticipant(id);
         if (participant != null)
         {
            // Passing false clears whatever status is shown, not only the paused text.
            participant.Status = pause ? Properties.Resources.ConnectStatusPaused : string.Empty;
         }
         UpdateView();
      }

      /// <summary>
      /// Display the new mark state
      /// </summary>
      public void SetParticipantPenState(string id, bool pause)
      {
         var part = GetParticipant(id);
         if (part != null)
         {
            // True shows the Marking text; false clears any status.
            part.Status = pause ? Properties.Resources.ConnectStatusMarking : string.Empty;
         }
         UpdateView();

         // If this id already has a pending timer thread, no second one starts and the earlier
         // thread does the clearing. For example, two calls 500 ms apart give one clear, about
         // 2000 ms after the first call.
         if (TryAddActiveParticipant(id))
         {
            System.Threading.Thread thread = new System.Threading.Thread(
            delegate ()
            {
               // After the sleep, the status is cleared only if it is still Marking. The id is
               // removed from the active set last, so a later call can start a new timer.
               System.Threading.Thread.Sleep(2000);
               ClearParticipantPenState(id);
               UpdateView();
               lock (activeParticipants) activeParticipants.Remove(id);
            });

            thread.Start();
         }
      }

      /// <summary>
      /// Place the participant in navigation state
      /// </summary>
      public void SetParticipantToCamera(string id)
      {
         var part = GetParticipant(id);
         if (part != null)
         {
            part.Status = Properties.Resources.ConnectStatusNavigating;
         }
         UpdateView();

         // This follows the same one-timer-per-id pattern as SetParticipantPenState, but the
         // thread clears only the Navigating status.
         if (TryAddActiveParticipant(id))
         {
            System.Threading.Thread thread = new System.Threading.Thread(
            delegate ()
            {
               System.Threading.Thread.Sleep(2000);
               ClearParticipantCamera(id);
               UpdateView();
               lock (activeParticipants) activeParticipants.Remove(id);
            });

            thread.Start();
         }
      }

      /// <summary>
      /// Place a participant in typing state
      /// </summary>
      public void SetParticipantToTyping(string id)
      {
         var part = GetParticipant(id);
         if (part != null)
         {
            part.Status = Properties.Resources.ConnectStatusTyping;
         }
         UpdateView();

         // This follows the same one-timer-per-id pattern, but the thread clears only the Typing
         // status.
         if (TryAddActiveParticipant(id))
         {
            System.Threading.Thread thread = new System.Threading.Thread(
            delegate ()
            {
               System.Threading.Thread.Sleep(2000);
               ClearParticipantTyping(id);
               UpdateView();
               lock (activeParticipants) activeParticipants.Remove(id);
            });

            thread.Start();
         }
      }

      /// <summary>
      /// Rebuilds the participant list from the given names, ids and colors
      /// </summary>
      public void BuildListFromNames(string[] nameAndIdList)
      {
         // First build a new list...
         lock (partList)
         {
         partList.Clear();

         // The array holds triples of name, id and hex color, so its length must be a multiple of
         // three. For example, {"Ann","a1","FF0000","Bob","b2","00FF00"} yields two entries, with
         // Ann as host. A null array or an empty first name leaves the table empty, and a
         // zero-length array throws on the [0] check.
         if (nameAndIdList != null && !String.IsNullOrEmpty(nameAndIdList[0])) // nameAndIdList is always 3x big as there are participants
         {
            // the first entry is the host, so the index is used to detect host
            for (int index = 0; index < nameAndIdList.Length; index += 3)
            {
               string name = nameAndIdList[index];
               string id = nameAndIdList[index + 1];
               string hexColor = nameAndIdList[index + 2];

               // Only the first triple is treated as the host, and its name is wrapped with the
               // host format string.
               if (index == 0)
               {
                  name = String.Format(Properties.Resources.ConnectHostNameString, name);
               }

               // A "#" is prepended so that ColorTranslator parses the value as HTML hex; for
               // example, "FF0000" becomes red.
               Color color = ColorTranslator.FromHtml("#" + hexColor);
               ConnectParticipant part = new ConnectParticipant
               {
                  Name = name,
                  Status = String.Empty,
                  Host = (index == 0),
                  ModelStatus = ConnectParticipant.ModelStatusType.Good,
                  Color = color,

               };

               // A repeated id makes Dictionary.Add throw, which leaves the table cleared and only
               // partly refilled.
               partList.Add(id, part);
            }
         }
         }

         // Then update the list...
         UpdateView();
      }

      #endregion

      #region Internal Task Methods...
      private void InitializeTree()
      {
         // tree basic setup
         this.advTree.CellEdit = true;
         this.advTree.GridColumnLines = false;

         // columns...
         DevComponents.AdvTree.ColumnHeader ch1 = new DevComponents.AdvTree.ColumnHeader(Properties.Resources.ConnectParticipant);
         // The widths are relative weights (40, 10, 40 and 20), not pixels, and the column order
         // fixes the cell order for each row.
         ch1.Width.Relative = 40;
         this.advTree.Columns.Add(ch1);

         // This column has an empty header.
         DevComponents.AdvTree.ColumnHeader ch4 = new DevComponents.AdvTree.ColumnHeader(String.Empty); // reserved for flag
         ch4.Width.Relative = 10;
         this.advTree.Columns.Add(ch4);

         DevComponents.AdvTree.ColumnHeader ch2 = new DevComponents.AdvTree.ColumnHeader(Properties.Resources.ConnectAction);
         ch2.Width.Relative = 40;
         this.advTree.Columns.Add(ch2);

         DevComponents.AdvTree.ColumnHeader ch3 = new DevComponents.AdvTree.ColumnHeader(Properties.Resources.ConnectGraphics);
         ch3.Width.Relative = 20;
         this.advTree.Columns.Add(ch3);
      }

      /// <summary>
      /// Updates the internal dotNetBar tree using the internal Participant list.
      /// </summary>
      private void UpdateView()
      {
         // All tree work is wrapped in a Task handed to InvokeHelper.ExecuteOnMainThread, so
         // callers on timer threads never touch the control directly. BeginUpdate and EndUpdate
         // surround the whole clear-and-refill so that it redraws once.
         InvokeHelper.ExecuteOnMainThread(new Task(() =>
         {
            advTree.BeginUpdate();

            // First remove the existing nodes
            advTree.Clear();

            // Then add new ones from the database...
            lock (partList)
            foreach (KeyValuePair<string, ConnectParticipant> entry in partList)
            {
                  // Each node is built while the table lock is held, so no timer thread can change
                  // the dictionary during the enumeration.
                  advTree.Nodes.Add(new ParticipantNode(entry.Key, entry.Value));
            }

            // Allow the control to re-draw...
            advTree.EndUpdate(true);
         }));
      }

      /// <summary>
      /// Removes the cells from the internal view.  Called when we're no longer connected.
      /// </summary>
      public void ClearView()
      {
         // Only the tree is emptied and the table is left intact, so any later UpdateView call
         // brings the rows back.
         InvokeHelper.ExecuteOnMainThread(new Task(() =>
         {
            advTree.BeginUpdate();

            // First remove the existing nodes
            advTree.Clear();

            // Allow the control to re-draw...
            advTree.EndUpdate(true);
         }));
      }

      #endregion

      #region ContextMenu Event Handlers
      private void contextMenuStrip1_ContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
      {
         var menu = contextMenuStrip;
         // The menu is reset before the selection check, so a cancelled open leaves no stale items
         // behind.
         MenuManager.ResetMenu(menu);

         // With no selected row the menu is not shown at all.
         if (advTree.SelectedNodes.Count == 0)
         {
            e.Cancel = true;
            return;
         }
         else
         {
            e.Cancel = false;
         }

         int index = 0;
         // The index counter places each added item after the previous one; the remove command
         // currently gets slot 0.
         UICommandHelper.AddMenuItem(menu, index++, removeUserCommand.CommandName);
      }
      #endregion

      #region Utility Methods
      private ConnectParticipant GetParticipant(string id)
      {
         lock (partList)
         {
         // The returned participant is the live object from the table, so callers change its
         // fields after the lock has been released.
         if (partList.TryGetValue(id, out ConnectParticipant participant))
         {
            return participant;
         }
         }
         return null;
      }

      private bool TryAddActiveParticipant(string id)
      {
         // The check and the add happen under one lock, so two threads racing on the same id
         // cannot both get true.
         lock (activeParticipants)
         {
            if (activeParticipants.Contains(id))
               return false;
            activeParticipants.Add(id);
            return true;
         }
      }
      #endregion

      #region UICommand Methods
      /// <summary>
      /// The commands associated with the context menu
      /// </summary>
      private readonly UICommandContextMenuStrip contextMenuStrip;
      /// <summary>
      /// This command is created and registered once in the static constructor and shared by all
      /// panels; each instance attaches or detaches its own handlers.
      /// </summary>
      private static readonly UICommand removeUserCommand;

      /// <summary>
      /// Call to initialize command handlers
      /// </summary>
      /// <param name="add"></param>
      public void InitializeCommands(bool add)
      {
         // Passing true attaches the Execute and Update handlers, and passing false detaches them,
         // as Dispose does.
         UICommandHelper.SetCommandHandlers(removeUserCommand, removeUserCommand_Execute, removeUserCommand_Update, add);
      }

      private void removeUserCommand_Execute(object sender, UICommandEventArgs e)
      {
         if (advTree.SelectedNodes.Count == 0)
         { return; }

         foreach (ParticipantNode node in advTree.SelectedNodes)
         {
            // The connection is checked again for each selected node. Nothing is removed from the
            // local table here, so the following UpdateView rebuilds rows from the table as it
            // stands.
            if (Connect.OblaLioWebSocketClient.IsConnected())
            {
               // inform the host first that this has to happen...
               Connect.OblaLioWebSocketClient.GetInstance().BroadcastRemoveParticipant(node.Id);
            }
         }

         UpdateView();
      }

      private void removeUserCommand_Update(object sender, EventArgs e)
      {
         var command = sender as UICommand;
         // The sender is expected to be the UICommand itself; any other sender makes the cast
         // yield null and the assignment throw.
         command.Enabled = (advTree.SelectedNodes.Count > 0);
      }

      #endregion

      #region View Members

      void ISupportLanguageChange.UpdateLanguage()
      {
      }

      bool INotifyDisposed.IsDisposed
      {
         get { return base.IsDisposed; }
      }

      protected override void
        Dispose(bool disposing)
      {
         if (disposing)
         {
            // The handler and the command hooks are detached only on explicit disposal, so the
            // shared static command no longer calls into this disposed panel.
            this.advTree.ContextMenuStrip.Opening -= new System.ComponentModel.CancelEventHandler(contextMenuStrip1_ContextMenuOpening);
            InitializeCommands(false);
            if (components != null)
               components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
         this.advTree = new OblaLio.ConnectInfoTree();
         this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
         this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
         this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
         this.panelEx1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.advTree)).BeginInit();
         this.SuspendLayout();
         // panelEx1
         this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
         this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.panelEx1.Controls.Add(this.advTree);
         this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panelEx1.Location = new System.Drawing.Point(0, 0);
         this.panelEx1.Name = "panelEx1";
         this.panelEx1.Size = new System.Drawing.Size(295, 330);
         this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
         this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
         this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
         this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
         this.panelEx1.Style.GradientAngle = 90;
         this.panelEx1.TabIndex = 3;
         this.panelEx1.Text = "panelEx1";
         // advTree
         this.advTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
         this.advTree.AllowDrop = true;
         this.advTree.BackColor = System.Drawing.SystemColors.Window;
         this.advTree.BackgroundStyle.Class = "TreeBorderKey";
         this.advTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.advTree.Dock = System.Windows.Forms.DockStyle.Fill;
         this.advTree.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
         this.advTree.Location = new System.Drawing.Point(0, 0);
         this.advTree.MultiSelect = true;
         this.advTree.Name = "advTree";
         this.advTree.NodesConnector = this.nodeConnector1;
         this.advTree.NodeStyle = this.elementStyle1;
         this.advTree.PathSeparator = ";";
         this.advTree.Size = new System.Drawing.Size(295, 330);
         this.advTree.Styles.Add(this.elementStyle1);
         this.advTree.Styles.Add(this.elementStyle2);
         this.advTree.TabIndex = 0;
         this.advTree.Text = "advTree1";
         // nodeConnector1
         this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
         // elementStyle1
         this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.elementStyle1.Name = "elementStyle1";
         this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
         // elementStyle2
         this.elementStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
         this.elementStyle2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(153)))), ((int)(((byte)(183)))));
         this.elementStyle2.BackColorGradientAngle = 90;
         this.elementStyle2.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.elementStyle2.BorderBottomWidth = 1;
         this.elementStyle2.BorderColor = System.Drawing.Color.DarkGray;
         this.elementStyle2.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.elementStyle2.BorderLeftWidth = 1;
         this.elementStyle2.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.elementStyle2.BorderRightWidth = 1;
         this.elementStyle2.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.elementStyle2.BorderTopWidth = 1;
         this.elementStyle2.CornerDiameter = 4;
         this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.elementStyle2.Description = "SilverMist";
         this.elementStyle2.Name = "elementStyle2";
         this.elementStyle2.PaddingBottom = 1;
         this.elementStyle2.PaddingLeft = 1;
         this.elementStyle2.PaddingRight = 1;
         this.elementStyle2.PaddingTop = 1;
         this.elementStyle2.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(86)))), ((int)(((byte)(113)))));
         // ConnectInfoPanel
         this.AllowDrop = true;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.panelEx1);
         this.Name = "ConnectInfoPanel";
         this.Size = new System.Drawing.Size(295, 330);
         this.panelEx1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.advTree)).EndInit();
         this.ResumeLayout(false);
      }

      public static ConnectInfoPanel Instance;

      /// <summary>
      /// This table is static and is created once in the static constructor, so every panel and
      /// every timer thread works on the same dictionary.
      /// </summary>
      private static readonly Dictionary<string, ConnectParticipant> partList;

      // ...as we also save list of currently active...
      private readonly List<string> activeParticipants = new List<string>();

      private System.ComponentModel.IContainer components;
      private PanelEx panelEx1;
      private ConnectInfoTree advTree;
      private DevComponents.AdvTree.NodeConnector nodeConnector1;
      private DevComponents.DotNetBar.ElementStyle elementStyle1;
      private DevComponents.DotNetBar.ElementStyle elementStyle2;


      #endregion

      /// <summary>
      /// Construct, building a list of commands
      /// </summary>
      static ConnectInfoPanel()
      {
         // the list must be created once
         partList = new Dictionary<string, ConnectParticipant>();

         // Add CommandDefinitions for non-model selection
         removeUserCommand = new UICommand
         {
            CommandName = "ConnectRemoveUser",
            Text = OblaLio.Properties.Resources.ConnectRemoveFromSession,
            Journal = false,
         };
         // Registration happens once, when the type is first used, not once for each panel
         // instance.
         UICommandManager.Instance.UICommands.Add(removeUserCommand);
      }
   #endregion
   }
}
