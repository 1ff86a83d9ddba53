/*
 * Wires the ribbon commands for a live connect session and for subdivision-surface modeling. The
 * connect handlers go through the shared web socket client to broadcast snapshots, snapshot
 * deletions and the guest-sharing setting, and to stop the session on close. Other handlers build
 * the snapshot gallery buttons and their right-click delete menu, fill the markup font, size and
 * colour controls, and toggle cursor sharing. The subdivision handlers create primitive,
 * control-cage and mesh-conversion commands that run through the session's command execution.
 * Update handlers set the sender command's Enabled and Checked state from the active window and
 * shared fields such as guestSharing.
 */
using System;
using ModelerStructure = OblaLio.Modeler;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Reflection;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using OblaLio.Properties;
using System.ComponentModel;
using OblaLio.Geometry;
using System.Windows.Input;
using System.Collections.Generic;
using OblaLio.Ribbon;
using DevComponents.DotNetBar;
using OblaLio.Commands;
using OblaLio.Connect;
using OblaLio.Collections;
using System.Diagnostics;
using MethodInvoker = System.Windows.Forms.MethodInvoker;
using DevComponents.DotNetBar;
using OblaLio.Geometry;

namespace OblaLio {
   public partial class CoreCommandContainer : System.ComponentModel.Component {
      /// <summary>
      /// Starts false and is flipped only by connectGuestSharingCommand_Execute; its value is
      /// broadcast while connected and shown inverted as the command's Checked state.
      /// </summary>
      private bool guestSharing = false;
      /// <summary>
      /// Holds the colour button that AddMarkupColorButton creates, so the same instance stays
      /// reachable after it is placed in the ribbon.
      /// </summary>
      private ColorButton markupColorButton;

      /// <summary>
      /// Disposing and then clearing the field makes a second call a no-op, so the close handler
      /// can call this whether or not a progress object exists.
      /// </summary>
      internal void CheckDisposeConnectProgress() {
         if (connectProgress != null) {
            connectProgress.Dispose();
            connectProgress = null;
         }
      }

      //Context menus
      private void button_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
         // Only a right click opens the menu; it is built fresh each time as a single popup item
         // whose one child is the delete entry.
         if (e.Button == System.Windows.Forms.MouseButtons.Right) {
            var buttonItem = sender as ButtonItem;
            if (buttonItem != null) {
               var popupItem = new ButtonItem();
               var contextMenu = new ContextMenuBar();
               contextMenu.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { popupItem });
               contextMenu.Name = "snapshotButtonContextMenuBar";
               contextMenu.Text = "snapshotButtonContextMenuBar";

               var deleteItem = new ButtonItem();
               // The command bound to the gallery button carries the snapshot's server id in its
               // Tag, and copying it onto the delete entry lets deleteSnapshotButton_Click know
               // which snapshot to remove.
               var command = UICommandManager.Instance.GetUICommand(buttonItem);
               deleteItem.Tag = command.Tag;
               deleteItem.Text = Resources.ConnectSnapshotGalleryButtonDelete;
               deleteItem.Click += deleteSnapshotButton_Click;
               popupItem.SubItems.Add(deleteItem);

               // Each right click creates a new ContextMenuBar, so disposing it when the popup
               // closes keeps one bar from piling up per click.
               popupItem.PopupClose += (s, args) => contextMenu.Dispose();
               popupItem.Popup(System.Windows.Forms.Control.MousePosition);
            }
         }
      }

      private void deleteSnapshotButton_Click(object sender, EventArgs e) {
         var buttonItem = sender as DevComponents.DotNetBar.BaseItem;
         if (buttonItem == null) {
            return;
         }

         var client = OblaLioWebSocketClient.GetInstance();
         // The delete request is sent only when a client exists and holds at least one thumbnail;
         // the server id taken from the item's Tag is passed through unchanged.
         if (client != null && client.SnapShotThumbnails.Count > 0) {
            client.BroadcastDeleteSnapshot(buttonItem.Tag);
         }
      }

      /// <summary>
      /// Adds one gallery button per snapshot. The index is formatted in hex to build both names,
      /// so index 26 gives "connectSnapshot_1A_ButtonItem" and "ConnectSnapshot_1A_Command".
      /// </summary>
      private void AddButtonToConnectSnapshotGallery(GalleryContainer galleryContainer, int index, UICommandEventHandler executeEventHandler, System.Drawing.Image image, string docId, string serverId) {
         ButtonItem buttonItem = new ButtonItem("connectSnapshot_{0:X}_ButtonItem".FormatString(index)) {
            CanCustomize = false,
            ButtonStyle = eButtonStyle.Default,
            Tag = "nokeytipvalidation"
         };
         string commandName = "ConnectSnapshot_{0:X}_Command".FormatString(index);
         UICommand command = UICommandManager.Instance.GetUICommand(commandName);
         // Commands are looked up by name, so a slot index that was used before gets its existing
         // command back. Only a new command gets the execute handler, which keeps a reused slot
         // from running the handler twice; a reused command only gets its Tag updated to the new
         // server id.
         if (command == null) {
            command = new UICommand {
               CommandName = commandName,
               Journal = false,
               Tag = serverId
            };
            command.Execute += executeEventHandler;
         }
         else {
            command.Tag = serverId;
         }
         
         buttonItem.MouseDown += button_MouseDown;
         command.Image = image;
         // A snapshot button is enabled only when the snapshot's document id matches the id string
         // of the active window's document, so snapshots taken in another document appear greyed
         // out.
         command.Enabled = docId == InteractionWindow.ActiveWindow.Document.Id.ToString();
         if (InteractionWindow.ActiveWindow.Document.Id.ToString() != docId) {
            command.Enabled = false;
         }

         // The button gets its image and enabled state through the bound command, so the command
         // must be configured before this call.
         UICommandManager.Instance.SetUICommand(buttonItem, command);
         galleryContainer.SubItems.Add(buttonItem);
      }

      private void connectParticipantsRootCommand_Initialize(object sender, UICommandEventArgs e) {
      }

      private void connectFeedbackCommand_Execute(object sender, EventArgs e) {
         // Appends the current sessionId, which connectInviteCommand_Execute stores, as the query
         // value of the feedback page and opens it with the shell.
         System.Diagnostics.Process.Start("http://www.vendor.example/en/Mkting/session_feedback.aspx?session=" + sessionId);
      }

      private void connectGuestSharingCommand_Execute(object sender, EventArgs e) {
         // The new state decides both the button image and the value that is broadcast. While
         // disconnected the toggle changes only the local flag and image.
         guestSharing = !guestSharing;
         var command = (UICommand)sender;
         if (guestSharing) {
            command.Image = ImageResources.GuestSharing;
         }
         else {
            command.Image = ImageResources.GuestSharingDisabled;
         }

         if (OblaLioWebSocketClient.IsConnected()) {
            OblaLioWebSocketClient.GetInstance().BroadcastGlobalSettings(guestSharing);
         }

      }

      private void connectGuestSharingCommand_Update(object sender, EventArgs e) {
         var command = (UICommand)sender;
         command.Enabled = InteractionWindow.ActiveWindow != null;
         // Checked is the inverse of guestSharing, so the check mark shows while sharing is off.
         command.Checked = !guestSharing;
      }

      private void connectSnapshotRecordCommand_Update(object sender, EventArgs e) {
         ((UICommand)sender).Enabled = InteractionWindow.ActiveWindow != null;
      }

      private void connectInviteCommand_Update(object sender, EventArgs e) {
         var command = (UICommand)sender;
         if (ApplicationHelper.IsOutlookInstalled()) {
            command.Enabled = true;
         }
         else {
            command.Enabled = true;
         }
      }

      /// <summary>
      /// Keeps the connect tab in step with the connection. While connected, an unchecked tab is
      /// activated. Once disconnected, a visible tab is switched off.
      /// </summary>
      private void connectRibbonTabCommand_Update(object sender, EventArgs e) {
         var command = UICommandManager.Instance.GetUICommand("ConnectRibbonTab");
         if (OblaLioWebSocketClient.IsConnected()) {
            if (!command.Checked) {
               RibbonManager.Instance.ActivateRibbonTab(command, true, true, false);
            }
         }
         else if (command.Visible) {
            // If the connect tab is the one on screen, the previous tab is activated first, so the
            // tab being turned off is no longer the active one.
            if (RibbonManager.Instance.GetActiveRibbonTab() == command) {
               RibbonManager.Instance.ActivateRibbonTab(RibbonManager.Instance.PreviousRibbonTabCommand, true, false, false);
            }
            RibbonManager.Instance.ActivateRibbonTab(command, false, true, false);
         }
      }

      /// <summary>
      /// If snapshots exist, the user is asked whether to save them; the loop repeats until the
      /// answer is Yes or No. Answering Yes opens a save dialog and sets bQuit to false, so this
      /// call leaves the session running whether or not a file was saved.
      /// </summary>
      private void connectCloseCommand_Execute(object sender, EventArgs e) {
         var client = OblaLioWebSocketClient.GetInstance();
         bool bQuit = true;
         if (client != null && client.SnapShotThumbnails.Count > 0) {
            bool bSave = false;
            System.Windows.Forms.DialogResult result;
            do {
               result = UIMessageBox.Show(ApplicationHelper.Instance.TopWindow, Resources.DoYouWantToSaveYourSnapshots, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.None);
               if (result == DialogResult.Yes) {
                  bSave = true;
                  break;
               }
            } while (result != DialogResult.No);
            if (bSave) {
               bQuit = false;
               using (var dialog = new System.Windows.Forms.SaveFileDialog()) {
               dialog.Filter = Resources.ConnectPngFilesFilter;
               // FilterIndex is 1-based, so 2 selects the second entry of the filter string.
               dialog.FilterIndex = 2;
               dialog.RestoreDirectory = true;
               if (dialog.ShowDialog() == DialogResult.OK) {
                  client.SaveImages(dialog.FileName);
               }
               }
            }
         }

         // Teardown stops the client, drops the progress object and unsubscribes the connect event
         // handler, in that order.
         if (bQuit) {
            OblaLioWebSocketClient.TryStop();
            CheckDisposeConnectProgress();
            OblaLioWebSocketClient.ConnectEventChanged -= OblaLioWebSocketClient_ConnectEventChanged;
         }
      }
      private void connectInviteCommand_Execute(object sender, EventArgs e) {
         // Inviting needs a live connection, because the session key and version both come from
         // the connected client.
         if (!OblaLioWebSocketClient.IsConnected()) {
            return;
         }

         // The key is kept in sessionId, which the feedback command later appends to its page
         // address.
         this.sessionId = OblaLioWebSocketClient.GetKey();
         Tuple<int, int, int> version = OblaLioWebSocketClient.GetVersionInfo();
         using (var form = new InviteConnectSessionForm(sessionId, ApplicationHelper.IsOutlookInstalled(), version)) {
            form.ShowDialog();
         }
      }

      /// <summary>
      /// Captures the active view at its current size, encodes the image as PNG and then Base64,
      /// and broadcasts the string. A status message confirms the recording.
      /// </summary>
      private void connectSnapshotRecordCommand_Execute(object sender, EventArgs e) {
         var client = OblaLioWebSocketClient.GetInstance();
         if (client != null) {
            var view = ActiveWindow.ActiveView;
            var image = view.CreateSnapshot(true, false, false, true, view.Size, null, -1f, true, true, false);
            string base64 = null;
            using (var ms = new MemoryStream()) {
               image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
               base64 = Convert.ToBase64String(ms.ToArray());
            }
            // The bitmap is only needed to produce the encoded bytes, so it is disposed once the
            // stream has been read.
            image.Dispose();
            client.BroadcastCreateSnapshot(base64);
            Session.Current.StatusQueue.ReportStatus(Resources.ConnectRecordedASnapshot, StatusMessageType.Information);
         }
      }

      private void connectMarkupWidth_Execute(object sender, UICommandEventArgs e) {
         var command = (UICommand)sender;
         // The Tag holds a boxed float, and unboxing with (float) throws InvalidCastException if
         // it was boxed as any other type.
         SetMarkupWidth((float)command.Tag);
      }

      private void connectMarkupWidth_Update(object sender, EventArgs e) {
         var command = (UICommand)sender;
         command.Enabled = InteractionWindow.ActiveWindow != null;
         // The width option whose Tag equals the current pen width shows as checked; the
         // comparison is exact float equality.
         command.Checked = (float)command.Tag == GraphicsSceneContext.MarkupPenWidth;
      }

      private void connectMarkupStartArrow_Execute(object sender, UICommandEventArgs e) {
         var command = (UICommand)sender;
         // The Tag holds a boxed int. Unboxing must target int before narrowing to short, because
         // unboxing straight to short would throw.
         SetMarkupStartArrow((short)(int)command.Tag);
      }
      private void connectMarkupStartArrow_Update(object sender, EventArgs e) {
         var command = (UICommand)sender;
         command.Enabled = InteractionWindow.ActiveWindow != null;
      }
      private void connectMarkupEndArrow_Execute(object sender, UICommandEventArgs e) {
         var command = (UICommand)sender;
         SetMarkupEndArrow((short)(int)command.Tag);
      }
      private void connectMarkupEndArrow_Update(object sender, EventArgs e) {
         var command = (UICommand)sender;
         command.Enabled = InteractionWindow.ActiveWindow != null;
      }

      private void connectMarkupFont_Execute(object sender, UICommandEventArgs e) {
         var command = (UICommand)sender;
         // The Tag carries the font name string that is passed to the markup font setter.
         OnSetMarkupFontInternal((string)command.Tag);
      }

      private void connectMarkupFont_Update(object sender, EventArgs e) {
         var command = (UICommand)sender;
         command.Enabled = InteractionWindow.ActiveWindow != null;
      }

      private void connectMarkupFontSize_Execute(object sender, UICommandEventArgs e) {
         var command = (UICommand)sender;
         // XmlConvert parses independently of culture, matching the strings
         // AddMarkupFontSizeComboItems writes; a Tag of "12" gives 12f.
         var size = XmlConvert.ToSingle((string)command.Tag);
         OnSetMarkupFontSizeInternal(size);
      }

      private void connectMarkupFontSize_Update(object sender, EventArgs e) {
         var command = (UICommand)sender;
         command.Enabled = InteractionWindow.ActiveWindow != null;
      }      

      private void connectShareCursor_Execute(object sender, UICommandEventArgs e) {
         var command = (UICommand)sender;
         // Flips the shared cursor flag; connectShareCursor_Update reads the same flag back as the
         // Checked state.
         GraphicsSceneContext.ConnectShowCursor = !GraphicsSceneContext.ConnectShowCursor;
      }

      private void connectShareCursor_Update(object sender, EventArgs e) {
         var command = (UICommand)sender;
         command.Enabled = InteractionWindow.ActiveWindow != null;
         command.Checked = GraphicsSceneContext.ConnectShowCursor;
      }

      private void AddMarkupColorButton() {
         // The button is kept in markupColorButton as well as the local; SetMarkupColor is the
         // callback handed to the button for the chosen colour.
         ColorButton colorButton = markupColorButton = new ColorButton(false, false, false, false, false, SetMarkupColor);
         UICommand cmd = UICommandManager.Instance.GetUICommand("ConnectMarkupColor");
         UICommandManager.Instance.SetUICommand(colorButton, cmd);
         colorButton.Text = string.Empty;
         colorButton.ImagePosition = eImagePosition.Left;

         // The button is placed only if the container exists in the ribbon; otherwise it is bound
         // to its command but never shown.
         ItemContainer itemContainer = RibbonManager.Instance.FindRibbonItem("connectColorContainer") as ItemContainer;
         if (itemContainer != null) {
            itemContainer.SubItems.Add(colorButton);
         }
      }
      private void AddMarkupFontComboItems() {
         var markupCombo = UICommandHelper.GetSingleComponent("ConnectMarkupFonts") as ComboBoxItem;
         if (markupCombo != null) {
            markupFontComboBox = markupCombo;
            // Fills the combo with the keys of the client's font table in that table's enumeration
            // order, and keeps a reference in markupFontComboBox.
            foreach (var pair in OblaLioWebSocketClient.Fonts) {
               markupCombo.Items.Add(pair.Key);
            }
            markupCombo.SelectedIndexChanged += markupFontComboBox_SelectedIndexChanged;
         }
      }
      private void AddMarkupFontSizeComboItems() {
         var combo = RibbonManager.Instance.FindRibbonItem("markupFontSizeCombo") as ComboBoxItem;
         if (combo != null) {
            // DropDownList restricts the entry to the listed sizes, so the selected text always
            // parses in connectMarkupFontSize_Execute.
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            markupFontSizeComboBox = combo;

            // Produces the fourteen entries "2" through "15", written with XmlConvert so they
            // parse back invariantly.
            for (int i = 2; i < 16; i++) { // arbitrary range sizes
               combo.Items.Add(XmlConvert.ToString(i));
            }
            combo.SelectedIndexChanged += markupFontSizeComboBox_SelectedIndexChanged;
         }
      }

      private void AddMarkupFontColorButton() {
         ColorButton colorButton = markupFontColorButton = new ColorButton(ColorButton.ButtonSize.Small, false, false, false, false, false, SetMarkupFontColor);
         UICommand cmd = UICommandManager.Instance.GetUICommand("ConnectMarkupFontColor");
         UICommandManager.Instance.SetUICommand(colorButton, cmd);
         colorButton.ButtonStyle = eButtonStyle.Default;
         colorButton.Text = string.Empty;
         colorButton.ImagePosition = eImagePosition.Left;
         // Unlike the markup colour container, this one is looked up by name and used directly.
         BaseItem container = RibbonManager.Instance.FindRibbonItem("markupFontColorContainerH") as BaseItem;
         container.SubItems.Add(colorButton);
      }

      internal void AddInsertRibbonCommandHandlers() {
         // Each insert command is created with a label and an image, gets a create handler and no
         // update handler, and is registered with triggerOnCheck set.
         UICommandHelper.SetCommandHandlers(UICommandHelper.CreateTemporaryCommand("SsInsertCreateCube", OblaLio.Properties.Resources.SsInsertCreateCube, ImageResources.CreateCube32),
            ssCreateCubeCommand_Execute, null, triggerOnCheck: true);

         UICommandHelper.SetCommandHandlers(UICommandHelper.CreateTemporaryCommand("SsInsertCreateTorus", OblaLio.Properties.Resources.SsInsertCreateTorus, OblaLio.Properties.ImageResources.CreateTorus32),
            ssCreateTorusCommand_Execute, null, triggerOnCheck: true);

         UICommandHelper.SetCommandHandlers(UICommandHelper.CreateTemporaryCommand("SsInsertCreatePyramid", OblaLio.Properties.Resources.SsInsertCreatePyramid, OblaLio.Properties.ImageResources.CreatePyramid32),
            ssCreatePyramidCommand_Execute, null, triggerOnCheck: true);
      }

      internal void AddSubdivisionSurfacesUICommandHandlers() {
         /*** Tab ***/
         UICommand ribbonTabCommand = UICommandHelper.CreateTemporaryCommand("SsRibbonTab", "Subdivision Surface");
         ribbonTabCommand.Journal = false;

         UICommand subdShowControlCageCommand = UICommandHelper.CreateTemporaryCommand("SsShowControlPoints", "Control Cage", ImageResources.SubDControlCage32);
         subdShowControlCageCommand.Execute += ssShowControlPointsCommand_Execute;
         subdShowControlCageCommand.Update += ssShowControlPointsCommand_Update;

         /*** Groups ***/
         UICommand subdModifyGroupCommand = UICommandHelper.CreateTemporaryCommand("SubdivisionSurfModifyRibbonGroup", "Modify", ImageResources.SubDControlCage32);
         UICommand subdConvertGroupCommand = UICommandHelper.CreateTemporaryCommand("SubdivisionSurfConvertRibbonGroup", "Convert", ImageResources.SubDControlCage32);
         UICommand subdFileGroupCommand = UICommandHelper.CreateTemporaryCommand("SubdivisionSurfFileRibbonGroup", "File", ImageResources.SubDControlCage32);
         UICommand subdDisplayGroupCommand = UICommandHelper.CreateTemporaryCommand("SubdivisionSurfDisplayRibbonGroup", "Display", ImageResources.SubDControlCage32);

         /*** Commands ***/
         UICommand subdConvertMeshCommand = UICommandHelper.CreateTemporaryCommand("SubdivisionSurfConvertMeshToSubD", "Mesh to Subd", ImageResources.PullModeBlend);
         // The conversion, file and tolerance commands are wired through SetCommandHandlers with
         // both execute and update handlers.
         UICommandHelper.SetCommandHandlers(subdConvertMeshCommand, subdivisionSurfConvertMeshToSubDCommand_Execute, subdivisionSurfConvertMeshToSubDCommand_Update, triggerOnCheck: true);
         UICommand subdFileSave = UICommandHelper.CreateTemporaryCommand("SubdivisionSurfFileSave", "Save", ImageResources.Save32);
         UICommandHelper.SetCommandHandlers(subdFileSave, subdivisionSurfFileSaveCommand_Execute, subdivisionSurfFileSaveCommand_Update, triggerOnCheck: true);
         UICommand subdFileOpen = UICommandHelper.CreateTemporaryCommand("SubdivisionSurfFileOpen", "Open", ImageResources.Open32);
         UICommandHelper.SetCommandHandlers(subdFileOpen, subdivisionSurfFileOpenCommand_Execute, subdivisionSurfFileOpenCommand_Update, triggerOnCheck: true);
         UICommand convertWithDistCommand = UICommandHelper.CreateTemporaryCommand("SubdivisionSurfConvertMeshToSubDWithDistanceTol", "Convert with tol", ImageResources.BackToCAD32);
         UICommandHelper.SetCommandHandlers(convertWithDistCommand, subdivisionSurfConvertMeshToSubDWithDistanceTolCommand_Execute, subdivisionSurfConvertMeshToSubDWithDistanceTolCommand_Update, triggerOnCheck: true);
      }

      private void ssCreateCubeCommand_Execute(object sender, UICommandEventArgs e) {
         Point3D origin;
         // Nothing is created without a design context.
         if (UpdateInfo.DesignContext == null) {
            return;
         }
         {
            // With a half footprint of 0.01, the origin is (-0.01, -0.01, 0) and the size is 0.02,
            // so the cube's footprint is centred on the origin in XY and starts at z = 0.
            double halfFoorPrintLength = 0.01;
            origin = new Point3D(-halfFoorPrintLength, -halfFoorPrintLength, 0);
            var command = new CreateSubDCubeCommand(ActiveWindow, origin, 2 * halfFoorPrintLength);
            Session.Current.ExecuteCommand(command);
         }
      }

      private void ssCreateTorusCommand_Execute(object sender, UICommandEventArgs e) {
         Point3D origin;
         if (UpdateInfo.DesignContext == null) {
            return;
         }
         {
            // With 0.005, the torus is placed at (0, 0, 0.005) and gets 0.01 and 0.005 as its two
            // size arguments, lifting it by the half length.
            double halfFoorPrintLength = 0.005;
            origin = new Point3D(0, 0, halfFoorPrintLength);
            var command = new SubDCreateTorusCommand(ActiveWindow, origin, 2 * halfFoorPrintLength, halfFoorPrintLength);
            Session.Current.ExecuteCommand(command);
         }
      }

      private void ssCreatePyramidCommand_Execute(object sender, UICommandEventArgs e) {
         Point3D origin;
         if (UpdateInfo.DesignContext == null) {
            return;
         }
         {
            double halfFoorPrintLength = 0.01;
            // Uses the same footprint as the cube: the origin is (-0.01, -0.01, 0) and the size is
            // 0.02.
            origin = new Point3D(-halfFoorPrintLength, -halfFoorPrintLength, 0);
            var command = new SubDCreatePyramidCommand(ActiveWindow, origin, 2 * halfFoorPrintLength);
            Session.Current.ExecuteCommand(command);
         }
      }

      private void ssShowControlPointsCommand_Execute(object sender, UICommandEventArgs e) {
         var window = ActiveWindow;
         var context = UpdateInfo.DesignContext;
         // Both a window and a design context are needed before the task is queued.
         if (window == null || context == null) {
            return;
         }
         
         // The work runs as one named command task through the session.
         Session.Current.ExecuteCommand(
            "Create Subdivision control cage",
            new Task(() => {

               var doc = CurrentPartHelper.GetCurrentPart(ActiveWindow);
               // On the OpenSubDiv path, cages are shown only through a VisualBreakpoint. With
               // useVisualBreakpoint false, its initial value, this path throws
               // NotSupportedException.
               if (IncubatorOptions.UseOpenSubDiv) {
                  if (useVisualBreakpoint) {
                     using (var bp = new VisualBreakpoint(true)) {
                     foreach (var nominalBody in doc.Bodies) {
                        // Only bodies whose modeler body is an ISubDivBody are asked to show their
                        // cage, and the same breakpoint object is passed to each of them.
                        if (nominalBody.Form.Body is ModelerStructure.ISubDivBody) ((ModelerStructure.ISubDivBodyInternal)(nominalBody.Form.Body as ModelerStructure.ISubDivBody)).ShowControlCage(bp);
                     }
                     }
                  } 
                  else {
                     throw new NotSupportedException("ShowSubDivCage");
                  }
               } else {
                  foreach (var nominalBody in doc.Bodies) {
                     // Bodies that are already control cages are skipped, so running the command
                     // again does not build a cage of a cage.
                     if (!ModelerStructure.DefaultModeler.Modeler.IsSubDivisionControlCageBody(nominalBody.Form.Body)) {
                        var firstFace = nominalBody.Faces.GetFirstMember().ModelerFace;
                        // The cage is built from the body's first face only; a null result means
                        // no cage body is added.
                        var ctrlCageBody = ModelerStructure.DefaultModeler.Modeler.CreateSubDivisionCrtlCageBody(firstFace);
                        if (ctrlCageBody != null) {
                           var layer = nominalBody.Layer;
                           // The cage is added on the source body's layer as a light blue
                           // wireframe body named "SubDControlCage", and the section display is
                           // turned off.
                           NominalBody.CreateComplete(
                              doc, ctrlCageBody, "SubDControlCage", layer, System.Drawing.Color.LightBlue, fillStyle: FillStyle.Wireframe
                              );
                           ActiveWindow.ShowSection = false;
                        }
                     }
                  }
               }
            })
            );
      }

      /// <summary>
      /// Static switch that selects the VisualBreakpoint route on the OpenSubDiv path.
      /// </summary>
      private static bool useVisualBreakpoint = false;
      private void ssShowControlPointsCommand_Update(object sender, EventArgs e) {
      }

      private void subdivisionSurfConvertMeshToSubDWithDistanceTolCommand_Execute(object sender, UICommandEventArgs e) {
         var window = InteractionWindow.ActiveWindow;
         if (window == null) {
            return;
         }
         // The selection is copied into a list before queuing, so the task converts the meshes
         // that were selected when the command ran.
         var selectedMeshes = new List<IMesh>(window.RootContext.Selection.OfType<IMesh>());
         if (selectedMeshes.Count > 0 && IncubatorOptions.UseOpenSubDiv) {
            // Despite its name, bCtrlKeyUp is true while either Ctrl key is held, and it is read
            // once at click time. Holding Ctrl selects ratio tolerance; otherwise distance
            // tolerance is used for every mesh.
            bool bCtrlKeyUp = (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl));
            Session.Current.ExecuteCommand(
               "Convert Mesh to SubD with distance tol",
               new Task(() => {
                  foreach (IMesh mesh in selectedMeshes) {
                     if (!bCtrlKeyUp) {
                        SubDivHelper.CreateSubDivBodyFromMeshWithDistanceTol(mesh);
                     }
                     else {
                        SubDivHelper.CreateSubDivBodyFromMeshWithRatioTol(mesh);
                     }
                  }
               })
               );
         }
      }

      private void subdivisionSurfConvertMeshToSubDWithDistanceTolCommand_Update(object sender, EventArgs e) {
         var window = InteractionWindow.ActiveWindow;
         // Without an active window the command's Enabled state is left unchanged.
         if (window == null) {
            return;
         }
         ((UICommand)sender).Enabled = window.RootContext.Selection.Any(s => s is IMesh);
      }

      private void subdivisionSurfConvertCADToSubDCommand_Execute(object sender, UICommandEventArgs e) {
         var window = InteractionWindow.ActiveWindow;
         if (window == null) {
            return;
         }
         // Only nominal bodies in the selection are converted, and only when OpenSubDiv is
         // enabled; the list is passed whole to a single conversion command.
         var selectedDesignBodies = new List<INominalBody>(window.RootContext.Selection.OfType<INominalBody>());
         if (selectedDesignBodies.Count > 0 && IncubatorOptions.UseOpenSubDiv) {
            var command = new ConvertCadToSubDCageCommand(ActiveWindow, selectedDesignBodies, true, false);
            Session.Current.ExecuteCommand(command);
         }
      }

      /// <summary>
      /// Enables the command if any selected body's master is not already a subdivision body. One
      /// subdivision body plus one plain body enables it; only subdivision bodies leave it
      /// disabled.
      /// </summary>
      private void subdivisionSurfConvertCADToSubDCommand_Update(object sender, EventArgs e) {
         var window = InteractionWindow.ActiveWindow;
         if (window == null) {
            return;
         }
         var command = (UICommand)sender;
         bool enable = false;
         // The loop stops at the first body that can be converted, since one such body is enough.
         foreach (var item in window.RootContext.Selection.OfType<INominalBody>()) {
            if (!(item.Master().Form.Body is ModelerStructure.ISubDivBody)) {
               enable = true;
               break;
            }
         }
         command.Enabled = enable;
      }
   }
}
