/*
 * Runs the desktop side of a live review session: it shows the session dialog, starts the shared
 * web socket client and then reacts to the events that client raises.
 * OblaLioWebSocketClient_ConnectEventChanged is subscribed in Connect and removed on a
 * LeaveSession event. Each event it handles either updates participant state in ConnectInfoPanel,
 * answers the session with a broadcast such as a measurement, the current tool, the model state or
 * mesh check results, or queues local commands and tool changes onto the main thread. The rest of
 * the file keeps the markup font size and color in GraphicsSceneContext, registers the markup
 * width and arrow commands, and fills the snapshot gallery from the client's thumbnails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using OblaLio.Properties;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Connect;
using OblaLio.Core.Design;
using OblaLio.Geometry;
using OblaLio.Numeric;
using DevComponents.DotNetBar;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using Point = System.Drawing.Point;
using Image = System.Drawing.Image;
using DialogResult = System.Windows.Forms.DialogResult;
using MethodInvoker = System.Windows.Forms.MethodInvoker;

namespace OblaLio
{
    using Component = System.ComponentModel.Component;
    public partial class CoreCommandContainer : Component
    {
        /// <summary>
        /// Command that opens the session dialog; its Execute and Update handlers are the
        /// startConnectSessionCommand_* methods below.
        /// </summary>
        internal UICommand startConnectSessionCommand = new UICommand { CommandName = "StartConnectSession" };

        private ComboBoxItem markupFontComboBox;
        private ComboBoxItem markupFontSizeComboBox;
        private ColorButton markupFontColorButton;
        /// <summary>
        /// Key of the current session, either newly generated or read back from a running client;
        /// startConnectSessionCommand_Execute also copies it into the Disconnect command's hint.
        /// </summary>
        private string sessionId;
        private string sessionName;
        /// <summary>
        /// Upload progress for model transfers; null when no transfer is being tracked, and created
        /// on the first TransferringModel event that is in range.
        /// </summary>
        private ProgressTrackerTask connectProgress;

        /// <summary>
        /// Writes nothing to GraphicsSceneContext itself and only moves the font size combo box to
        /// the matching entry. The size is turned into text with XmlConvert, so it is culture
        /// invariant (12.5 becomes "12.5" even where the decimal separator is a comma). That text
        /// has to equal an item in the combo box exactly for the selection to land.
        /// </summary>
        public void SetMarkupFontSize(float size)
        {
            if (GraphicsSceneContext.MarkupFontSize != size)
            {
                string sizeText = XmlConvert.ToString(size);
                this.markupFontSizeComboBox.SelectedItem = sizeText;
            }
        }

        /// <summary>
        /// Stores the new size and tells the active window, if there is one, to refresh its markup.
        /// An unchanged size does nothing, so repeat calls cause no redraw.
        /// </summary>
        private void OnSetMarkupFontSizeInternal(float size)
        {
            if (GraphicsSceneContext.MarkupFontSize != size)
            {
                GraphicsSceneContext.MarkupFontSize = size;
                if (ActiveWindow != null)
                {
                    ActiveWindow.OnMarkupFontSizeChanged();
                }
            }
        }

        public void SetMarkupFontColor(System.Drawing.Color color)
        {
            // Forces the color to be fully opaque, so a semi-transparent red such as (128, 255, 0,
            // 0) is stored as (255, 255, 0, 0).
            color = System.Drawing.Color.FromArgb(255, color);
            // Compares ARGB values instead of Color instances, because Color equality also
            // compares names, and a named color would otherwise differ from an unnamed color with
            // the same components.
            if (GraphicsSceneContext.MarkupFontColor.ToArgb() != color.ToArgb())
            {
                GraphicsSceneContext.MarkupFontColor = color;
                this.markupFontColorButton.ChangeTopColor(color, false);
                if (ActiveWindow != null)
                {
                    ActiveWindow.OnMarkupFontColorChanged();
                }
            }
        }

        /// <summary>
        /// Returns false without touching any state when the dialog's session name is null or
        /// empty; the caller uses that to show the dialog again. A client that is already connected
        /// is neither restarted nor subscribed to a second time.
        /// </summary>
        private bool Connect(StartConnectSessionForm form)
        {
            string sessionName = form.SessionName;
            if (string.IsNullOrEmpty(sessionName))
            {
                return false;
            }
            this.sessionName = sessionName;
            if (!OblaLioWebSocketClient.IsConnected())
            {
                OblaLioWebSocketClient.CreateInstance().Start(this.sessionId, sessionName);
                // The handler subscribed here stays attached until a LeaveSession event removes
                // it.
                OblaLioWebSocketClient.ConnectEventChanged += new OblaLioWebSocketClient.ConnectEvent(this.OblaLioWebSocketClient_ConnectEventChanged);
            }
            return true;
        }

        /// <summary>
        /// The outer loop runs only once, because the break after the inner loop always leaves it.
        /// The inner loop shows the dialog again only when OK was pressed with an empty session
        /// name.
        /// </summary>
        private void startConnectSessionCommand_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                this.sessionName = string.Empty;
                this.sessionId = string.Empty;
                // A new key and version triple are made only for a new connection; an existing
                // connection keeps its key, so the dialog shows the session already running.
                if (!OblaLioWebSocketClient.IsConnected())
                {
                    this.sessionId = OblaLioWebSocketClient.GenerateKey();
                    int major = Application.FileVersion.Major;
                    int minor = Application.FileVersion.Minor;
                    int servicePackNumber = ApplicationHelper.GetServicePackNumber(Application.FileVersion);
                    OblaLioWebSocketClient.SetVersionInfo(new Tuple<int, int, int>(major, minor, servicePackNumber));
                }
                else
                {
                    this.sessionId = OblaLioWebSocketClient.GetKey();
                }
                StartConnectSessionForm startConnectSessionForm = new StartConnectSessionForm(this.sessionId, ApplicationHelper.IsOutlookInstalled(), OblaLioWebSocketClient.GetVersionInfo())
                {
                    SessionID = this.sessionId
                };
                while (true)
                {
                    DialogResult dialogResult = startConnectSessionForm.ShowDialog();
                    // The text box is reset to white after each close, so the yellow warning stays
                    // visible only on the next showing after a rejected OK.
                    startConnectSessionForm.SessionNameTextBox.BackColor = System.Drawing.Color.White;
                    switch (dialogResult)
                    {
                        case DialogResult.OK:
                            if (!this.Connect(startConnectSessionForm))
                            {
                                startConnectSessionForm.SessionNameTextBox.BackColor = System.Drawing.Color.LightYellow;
                                // Skips the rest of the loop body and shows the dialog again with
                                // the name box marked yellow.
                                continue;
                            }
                            MainForm.Instance?.ShowConnectDockItem();
                            MainForm.Instance?.ShowConnectChatDockItem();
                            // Leaves only the switch; the break below then leaves the inner loop
                            // for both OK and Cancel.
                            break;
                        case DialogResult.Cancel:
                            break;
                    }
                    break;
                }
                break;
            }
            // Runs after OK and after Cancel alike, so the Disconnect hint always shows the key
            // that was shown in the dialog.
            UICommandManager.Instance.GetUICommand("Disconnect").Hint = this.sessionId;
        }

        private void startConnectSessionCommand_Update(object sender, EventArgs e)
        {
            UICommand uICommand = (UICommand)sender;
            // The command is shown only when the license allows Connect or when the license
            // reports IsInternalCry.
            uICommand.Visible = (License.Instance.Connect || License.Instance.IsInternalCry);
            // When ApplicationHelper.IsVista is false, the command stays visible but disabled, and
            // its hint explains why.
            if (!ApplicationHelper.IsVista)
            {
                this.startConnectSessionCommand.Hint = HintResources.ConnectLiveReviewIsNotSupportedOnXP;
                uICommand.Enabled = false;
            }
            // The server address is copied from the license only when the user has not chosen to
            // override it, the license names a server, and the stored address differs. Because
            // this runs on every update, a changed license server replaces the stored one the next
            // time the command refreshes.
            if (!UserSettings.Default.ConnectOverrideDefaultServer && !string.IsNullOrEmpty(License.Instance.ConnectServer) && UserSettings.Default.ConnectServerAddress != License.Instance.ConnectServer)
            {
                UserSettings.Default.ConnectServerAddress = License.Instance.ConnectServer;
            }
        }

        /// <summary>
        /// Dispatches on data.Type; cases that return and cases that break both end the handler.
        /// The cases that run commands or switch tools wrap that work in InvokeHelper calls, while
        /// the lookups that build the mesh sets run directly in this handler.
        /// </summary>
        private void OblaLioWebSocketClient_ConnectEventChanged(OblaLioWebSocketClientData data)
        {
            switch (data.Type)
            {
                case OblaLioWebSocketClientData.EventType.TransferringModel:
                    // data1 is the total and data2 the amount reached so far; events whose count
                    // already passes the total are ignored. The first in-range event only creates
                    // the tracker with data1 as its total, and later ones step it. For example,
                    // with a total of 100, an event at 40 creates the tracker, and an event at 100
                    // steps it and then reaches CheckDisposeConnectProgress.
                    if (data.data2 <= data.data1)
                    {
                        if (this.connectProgress == null)
                        {
                            this.connectProgress = new ProgressTrackerTask(Resources.ConnectUploading, data.data1, false);
                        }
                        else
                        {
                            this.connectProgress.Step(data.data2);
                            // Given the check above, this holds only when data2 equals data1, that
                            // is when the transfer has reached its total.
                            if (data.data1 <= data.data2)
                            {
                                CheckDisposeConnectProgress();
                            }
                        }
                    }
                    return;
                case OblaLioWebSocketClientData.EventType.Message:
                    Session.Current.StatusQueue.ReportStatus("LiveReview: " + data.PayLoad, StatusMessageType.Information);
                    return;
                case OblaLioWebSocketClientData.EventType.JoinSession:
                    ConnectInfoPanel.Instance.SetParticipantToCamera(data.Command.senderId);
                    return;
                case OblaLioWebSocketClientData.EventType.DrawingStartEvent:
                    {
                        // An event without a command identifies the participant by data.id; one
                        // with a command uses the sender id instead.
                        if (data.Command == null)
                        {
                            ConnectInfoPanel.Instance.SetParticipantPenState(data.id, true);
                            return;
                        }
                        bool hasActiveWindow = InteractionWindow.ActiveWindow != null;
                        string code = data.Command.code;
                        // A participant is marked as drawing only when a window is active and the
                        // command code is "pen", "line" or "text"; other codes are ignored.
                        if (hasActiveWindow && (code == "pen" || code == "line" || code == "text"))
                        {
                            ConnectInfoPanel.Instance.SetParticipantPenState(data.Command.senderId, true);
                            return;
                        }
                        return;
                    }
                case OblaLioWebSocketClientData.EventType.DrawingEndEvent:
                    ConnectInfoPanel.Instance.SetParticipantPenState(data.Command.senderId, false);
                    return;
                case OblaLioWebSocketClientData.EventType.PauseDuringDrawing:
                    {
                        ConnectInfoPanel instance = ConnectInfoPanel.Instance;
                        string senderId = data.Command.senderId;
                        bool paused = false;
                        // Only the exact string "true" counts as paused; any other value,
                        // including "True" or null, clears the pause state.
                        if ((string)data.Command.arg1 == "true")
                        {
                            paused = true;
                        }
                        instance.SetParticipantPauseState(senderId, paused);
                        return;
                    }
                case OblaLioWebSocketClientData.EventType.JoinSessionWithValidModel:
                    ConnectInfoPanel.Instance.SetParticipantToValidModel(data.Command.senderId);
                    return;
                case OblaLioWebSocketClientData.EventType.UserList:
                    {
                        // The payload is a comma-separated list of names, so "a,b,c" rebuilds the
                        // panel with three participants; an empty payload yields a single empty
                        // name.
                        string[] paricipants = data.PayLoad.Split(',');
                        ConnectInfoPanel.Instance.BuildListFromNames(paricipants);
                        return;
                    }
                case OblaLioWebSocketClientData.EventType.ModelAutoFixEvent:
                    Session.Current.StatusQueue.ReportStatus("LiveReview: " + data.Command.arg1, StatusMessageType.Information);
                    return;
                case OblaLioWebSocketClientData.EventType.JoinSessionWithInValidModel:
                    ConnectInfoPanel.Instance.SetPartListToInvalidModel();
                    return;
                case OblaLioWebSocketClientData.EventType.JoinSessionWithInValidModelWithCurrentUser:
                    ConnectInfoPanel.Instance.SetParticipantToInvalidModel(data.Command.senderId);
                    return;
                case OblaLioWebSocketClientData.EventType.MeasureEvent:
                    {
                        string measureInfo = string.Empty;
                        // Selections of one or two entities get a measurement; any other count
                        // broadcasts an empty string, so the requester still gets an answer.
                        if (data.primarySelection.Count == 1)
                        {
                            IInteractionWindow interactionWindow = InteractionWindow.ActiveWindow;
                            measureInfo = MeasureToolHelper.GetMeasureOfOneEntity(data.primarySelection[0], interactionWindow.RootContext.Units);
                        }
                        else if (data.primarySelection.Count == 2)
                        {
                            IInteractionWindow interactionWindow2 = InteractionWindow.ActiveWindow;
                            measureInfo = MeasureToolHelper.GetMeasureofTwoEntities(data.primarySelection[0], data.primarySelection[1], interactionWindow2.RootContext.Units);
                        }
                        // The answer goes back with the original command, so that command travels
                        // with the result.
                        if (OblaLioWebSocketClient.IsConnected())
                        {
                            OblaLioWebSocketClient.GetInstance().BroadcastMeasurement(data.Command, measureInfo);
                        }
                        break;
                    }
                case OblaLioWebSocketClientData.EventType.SetTool:
                    if (OblaLioWebSocketClient.IsConnected())
                    {
                        OblaLioWebSocketClient instance2 = OblaLioWebSocketClient.GetInstance();
                        if (InteractionWindow.ActiveWindow != null)
                        {
                            IInteractionTool activeTool = InteractionWindow.ActiveWindow.ActiveTool;
                            // Only the type name of the active tool is sent, for example the class
                            // name of a pull tool; nothing is sent when no window is active.
                            instance2.BroadcastCurrentTool(((object)activeTool).GetType().Name);
                            return;
                        }
                        break;
                    }
                    break;
                case OblaLioWebSocketClientData.EventType.DocumentModified:
                    if (OblaLioWebSocketClient.IsConnected())
                    {
                        OblaLioWebSocketClient instance3 = OblaLioWebSocketClient.GetInstance();
                        if (InteractionWindow.ActiveWindow != null)
                        {
                            // Sends the active document's id as the new model state; nothing is
                            // sent without an active window.
                            instance3.BroadcastNewModelState(InteractionWindow.ActiveWindow.Document.Id.ToString());
                            return;
                        }
                        break;
                    }
                    break;
                case OblaLioWebSocketClientData.EventType.LeaveSession:
                    // Clears the panel, stops the client and ends any upload tracking here. Hiding
                    // the dock items is sent to the main thread. The handler then unsubscribes, so
                    // later client events are not handled here until Connect subscribes again.
                    ConnectInfoPanel.Instance.ClearView();
                    OblaLioWebSocketClient.TryStop();
                    CheckDisposeConnectProgress();
                    InvokeHelper.ExecuteOnMainThread(delegate
                    {
                        MainForm.Instance?.HideConnectChatDockItem();
                        MainForm.Instance?.HideConnectDockItem();
                    });
                    OblaLioWebSocketClient.ConnectEventChanged -= new OblaLioWebSocketClient.ConnectEvent(this.OblaLioWebSocketClient_ConnectEventChanged);
                    return;
                case OblaLioWebSocketClientData.EventType.Typing:
                    ConnectInfoPanel.Instance.SetParticipantToTyping(data.Command.senderId);
                    return;
                case OblaLioWebSocketClientData.EventType.BoxSelectEvent:
                    {
                        OblaLioCloudCommand command = data.Command;
                        // Only the "box" code is handled. arg1 must hold at least eight
                        // comma-separated fields: x, y, z of the first corner, x, y, z of the
                        // second, then the control and shift flags. For example
                        // "0,0,0,10,5,2,true,false" selects from (0,0,0) to (10,5,2) with control
                        // held.
                        if (command.code == "box")
                        {
                            string boxArgs = command.arg1 as string;
                            string[] fields = boxArgs?.Split(',');
                            // Fields that are missing or not numbers drop the request silently;
                            // the short-circuit order ensures the length is checked before any
                            // field is read.
                            if (fields == null || fields.Length < 8 || !TryParseBoxCorner(fields, 0, out Point3D corner0) || !TryParseBoxCorner(fields, 3, out Point3D corner1))
                            {
                                break;
                            }
                            // A flag that fails to parse leaves its value false, so an unreadable
                            // flag acts as not held.
                            bool.TryParse(fields[6], out bool controlSelection);
                            bool.TryParse(fields[7], out bool shiftSelection);
                            // The selection is queued through InvokeHelper.BeginInvoke, and the
                            // parsed corners and flags are captured by the delegate.
                            InvokeHelper.BeginInvoke(new MethodInvoker(delegate
                            {
                                this.BoxSelect(corner0, corner1, controlSelection, shiftSelection);
                            }));
                        }
                        break;
                    }
                case OblaLioWebSocketClientData.EventType.CheckMesh:
                    {
                        IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
                        if (activeWindow == null)
                        {
                            break;
                        }
                        IDesignContext activeContext = activeWindow.GetActiveContext<IDesignContext>();
                        // The visible meshes are collected here, outside the main-thread delegate,
                        // and the delegate then checks that fixed set. Visibility honours the
                        // window's visual overrides, so hidden meshes are left out.
                        OblaLio.Collections.Set<IMesh> enumerable = new OblaLio.Collections.Set<IMesh>(Walk.Filter<IMesh>(activeContext.RootPart.WalkChildren<IMesh>(), (IMesh mesh) => AppearanceHelper.IsVisible(mesh, activeWindow.VisualOverrides)));
                        InvokeHelper.ExecuteOnMainThread(delegate
                        {
                            // The check runs at the detailed level. The results are flattened to
                            // one line per detail, joined with Environment.NewLine, and sent back
                            // with the requesting command. The connection is checked again inside
                            // the delegate, because it may have been dropped by the time the
                            // delegate runs.
                            CheckMeshFormHelper.CheckMeshes(enumerable, ModelerCheckLevel.Detailed, false, out IList<MeshCheckResult> warnings);
                            if (OblaLioWebSocketClient.IsConnected())
                            {
                                OblaLioWebSocketClient instance4 = OblaLioWebSocketClient.GetInstance();
                                string payLoad = string.Join(Environment.NewLine, from r in warnings
                                                                                  from d in r.Details
                                                                                  select d.displayText);
                                instance4.BroadcastMeshCheck(data.Command, payLoad);
                            }
                        });
                        break;
                    }
                case OblaLioWebSocketClientData.EventType.AutoFixMesh:
                    {
                        IInteractionWindow window3 = InteractionWindow.ActiveWindow;
                        // One auto-fix command is queued per visible mesh, each as its own
                        // main-thread call and so its own command.
                        using (IEnumerator<IMesh> enumerator = new OblaLio.Collections.Set<IMesh>(Walk.Filter(window3.GetActiveContext<IDesignContext>().RootPart.WalkChildren<IMesh>(), (IMesh mesh) => AppearanceHelper.IsVisible(mesh, window3.VisualOverrides))).GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                // The variable is declared inside the loop body, so each queued
                                // delegate captures its own mesh and not the last one reached by
                                // the loop.
                                IMesh auto = enumerator.Current;
                                InvokeHelper.ExecuteOnMainThread(delegate
                                {
                                    MeshAutoFixCommand command3 = new MeshAutoFixCommand(window3, auto);
                                    Session.Current.ExecuteCommand(command3);
                                });
                            }
                        }
                        break;
                    }
                case OblaLioWebSocketClientData.EventType.MakeShell:
                    {
                        IInteractionWindow window2 = InteractionWindow.ActiveWindow;
                        using (IEnumerator<IMesh> enumerator = new OblaLio.Collections.Set<IMesh>(Walk.Filter(window2.GetActiveContext<IDesignContext>().RootPart.WalkChildren<IMesh>(), (IMesh mesh) => AppearanceHelper.IsVisible(mesh, window2.VisualOverrides))).GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                IMesh shell = enumerator.Current;
                                InvokeHelper.ExecuteOnMainThread(delegate
                                {
                                    // arg1 is converted to a double inside each delegate, so the
                                    // same shell value is read again for every mesh.
                                    MeshShellCommand command2 = new MeshShellCommand(window2, shell, Convert.ToDouble(data.Command.arg1));
                                    Session.Current.ExecuteCommand(command2);
                                });
                            }
                        }
                        break;
                    }
                case OblaLioWebSocketClientData.EventType.Merge:
                    {
                        IInteractionWindow window = InteractionWindow.ActiveWindow;
                        IDesignContext activeContext = window.GetActiveContext<IDesignContext>();
                        // The visible meshes are gathered as evaluations, so all of them go to a
                        // single merge command instead of one command per mesh.
                        OblaLio.Collections.Set<IEvaluation> visibleMeshes = new OblaLio.Collections.Set<IEvaluation>(Walk.Filter(activeContext.RootPart.WalkChildren<IMesh>(), (IMesh mesh) => AppearanceHelper.IsVisible(mesh, window.VisualOverrides)));
                        InvokeHelper.ExecuteOnMainThread(delegate
                        {
                            MeshMergeCommand command = new MeshMergeCommand(window, visibleMeshes, false);
                            Session.Current.ExecuteCommand(command);
                        });
                        break;
                    }
                case OblaLioWebSocketClientData.EventType.TransformFaces:
                    {
                        InvokeHelper.ExecuteOnMainThread(delegate
                        {
                            // Tool switches are sent to the main thread, and the command's display
                            // text comes from the UI command with the matching name; ActiveWindow
                            // is read when the delegate runs.
                            SetToolCommand.Execute(ActiveWindow, new TransformTool(ActiveWindow, TransformToolMode.Objects), UICommandManager.Instance.GetUICommand("Transform").Text, SetToolOperation.None);
                        });
                        break;
                    }
                case OblaLioWebSocketClientData.EventType.PullFaces:
                    {
                        InvokeHelper.ExecuteOnMainThread(delegate
                        {
                            SetToolCommand.Execute(ActiveWindow, new PullTool(ActiveWindow), UICommandManager.Instance.GetUICommand("PullTool").Text, SetToolOperation.None);
                        });
                        break;
                    }
                case OblaLioWebSocketClientData.EventType.LoadModelRequested:
                    InvokeHelper.ExecuteOnMainThread(delegate
                    {
                        string documentsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        // Path.GetFileName drops any folder part of the requested name, so the
                        // file is always looked for directly in the user's Personal folder; a
                        // request for "a\b\model.x" opens Documents\model.x.
                        string filePath = documentsFolder + Path.DirectorySeparatorChar + Path.GetFileName(Convert.ToString(data.Command.arg1));
                        ImportFilePersistenceData persistenceData = ImportFilePersistenceData.CreatePersistenceData(filePath);
                        OpenDocumentCommand command = new OpenDocumentCommand(new string[1]
                        {
                            filePath
                        }, persistenceData);
                        Session.Current.ExecuteCommand(command);
                    });
                    break;
                case OblaLioWebSocketClientData.EventType.StartPointOfInterestRecording:
                    {
                        InvokeHelper.ExecuteOnMainThread(delegate
                        {
                            SetToolCommand.Execute(ActiveWindow, new PointOfInterestTool(ActiveWindow), UICommandManager.Instance.GetUICommand("PointOfInterest").Text, SetToolOperation.None);
                        });
                        break;
                    }
            }
        }

        /// <summary>
        /// Reads three consecutive fields starting at offset as x, y and z with invariant number
        /// formatting. A field that is not a number or is out of range returns false with point
        /// left at its default. The caller has already checked that the array is long enough, so
        /// the index is never out of bounds here.
        /// </summary>
        private static bool TryParseBoxCorner(string[] values, int offset, out Point3D point)
        {
            point = default(Point3D);
            try
            {
                point = new Point3D(XmlConvert.ToDouble(values[offset]), XmlConvert.ToDouble(values[offset + 1]), XmlConvert.ToDouble(values[offset + 2]));
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
        }

        private void BoxSelect(Point3D p0, Point3D p1, bool controlSelection, bool shiftSelection)
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow != null)
            {
                // A fresh normal-mode selection tool is pushed as the post filter only for the
                // length of the box select, and popped straight after. This way the remote
                // selection is filtered the same way as a local one without changing the window's
                // active tool.
                IInteractionTool interactionTool = new SelectionTool(activeWindow, SelectionToolMode.Normal);
                activeWindow.PushSelectionPostFilter(interactionTool as ISelectionPostFilter, false);
                activeWindow.ActiveView.BoxSelect(interactionTool, p0, p1, controlSelection, shiftSelection);
                activeWindow.PopSelectionPostFilter(interactionTool as ISelectionPostFilter, false);
            }
        }

        /// <summary>
        /// The name and hint use the width truncated to an integer, while Tag keeps the exact
        /// float; a width of 2.5 gives the name "ConnectMarkupWidth2" and the hint "2px", but Tag
        /// is 2.5.
        /// </summary>
        private void CreateConnectMarkupWidthCommand(float width, Image image)
        {
            UICommand item = new UICommand
            {
                CommandName = "ConnectMarkupWidth" + (int)width,
                Hint = $"{(int)width}px",
                Image = image,
                Tag = width
            };
            UICommandManager.Instance.UICommands.Add(item);
            item.Execute += this.connectMarkupWidth_Execute;
            item.Update += this.connectMarkupWidth_Update;
        }

        /// <summary>
        /// Registers a start-arrow command named after its integer tag, and wires it to the shared
        /// start-arrow Execute and Update handlers; the tag tells those handlers which arrow was
        /// chosen.
        /// </summary>
        private void CreateConnectMarkupStartArrowCommand(int tag, string hint, Image image)
        {
            UICommand item = new UICommand
            {
                CommandName = "ConnectMarkupStartArrow" + tag,
                Hint = hint,
                Image = image,
                Tag = tag
            };
            UICommandManager.Instance.UICommands.Add(item);
            item.Execute += this.connectMarkupStartArrow_Execute;
            item.Update += this.connectMarkupStartArrow_Update;
        }

        /// <summary>
        /// Same pattern as the start arrow, but with the "ConnectMarkupEndArrow" prefix and the
        /// end-arrow handlers.
        /// </summary>
        private void CreateConnectMarkupEndArrowCommand(int tag, string hint, Image image)
        {
            UICommand item = new UICommand
            {
                CommandName = "ConnectMarkupEndArrow" + tag,
                Hint = hint,
                Image = image,
                Tag = tag
            };
            UICommandManager.Instance.UICommands.Add(item);
            item.Execute += this.connectMarkupEndArrow_Execute;
            item.Update += this.connectMarkupEndArrow_Update;
        }

        /// <summary>
        /// Hands the chosen font name to the ConnectMarkupFont command through its Tag, then runs
        /// the command directly.
        /// </summary>
        internal void markupFontComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UICommand uICommand = UICommandManager.Instance.GetUICommand("ConnectMarkupFont");
            uICommand.Tag = ((BaseItem)this.markupFontComboBox).Text;
            uICommand.OnExecute();
        }

        /// <summary>
        /// Passes the combo box text as a string, not as a number, so whoever reads Tag must parse
        /// it.
        /// </summary>
        internal void markupFontSizeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UICommand uICommand = UICommandManager.Instance.GetUICommand("ConnectMarkupFontSize");
            uICommand.Tag = ((BaseItem)this.markupFontSizeComboBox).Text;
            uICommand.OnExecute();
        }

        private void connectSnapshotGalleryCommand_Update(object sender, EventArgs e)
        {
            UICommand uICommand = (UICommand)sender;
            OblaLioWebSocketClient instance = OblaLioWebSocketClient.GetInstance();
            // Enabled only while a client exists and holds at least one snapshot thumbnail.
            if (instance != null && instance.SnapShotThumbnails.Count > 0)
            {
                uICommand.Enabled = true;
            }
            else
            {
                uICommand.Enabled = false;
            }
        }

        /// <summary>
        /// Does nothing unless the component is a button item whose first sub-item is a gallery
        /// container, and only fills the gallery while the button is expanded. The gallery is
        /// cleared and rebuilt each time, so it always matches the client's current thumbnails.
        /// </summary>
        private void connectSnapshotGalleryCommand_Initialize(object sender, UICommandEventArgs e)
        {
            ButtonItem buttonItem = e.Component as ButtonItem;
            if (buttonItem == null || buttonItem.SubItems.Count == 0)
            {
                return;
            }
            if (buttonItem.SubItems[0] is GalleryContainer galleryContainer)
            {
                if (buttonItem.Expanded)
                {
                    galleryContainer.SubItems.Clear();
                    OblaLioWebSocketClient instance = OblaLioWebSocketClient.GetInstance();
                    if (instance != null)
                    {
                        for (int i = 0; i < instance.SnapShotThumbnails.Count; i++)
                        {
                            // Thumbnails are scaled to half size before they are added, and index
                            // i goes to the button helper together with the tuple's third and
                            // second items.
                            this.AddButtonToConnectSnapshotGallery(galleryContainer, i, galleryButton_Execute, ImageOperations.ScaleImage(instance.SnapShotThumbnails[i].Item1, 0.5, PixelFormat.Format32bppPArgb), instance.SnapShotThumbnails[i].Item3, instance.SnapShotThumbnails[i].Item2);
                        }
                    }
                    galleryContainer.IncrementalSizing = false;
                    int thumbnailWidth = 100;
                    int thumbnailHeight = 100;
                    int widthPadding = 50;
                    int heightPadding = 24;
                    galleryContainer.StretchGallery = true;
                    int width;
                    int height;
                    // Up to three snapshots get one row sized to their count. For example, two
                    // give 100 * 2 + 50 = 250 by 100 + 24 = 124, and none give 50 by 124. Four or
                    // more always get a fixed three-by-three area of 350 by 324.
                    int count = instance != null ? instance.SnapShotThumbnails.Count : 0;
                    if (count <= 3)
                    {
                        width = thumbnailWidth * count + widthPadding;
                        height = thumbnailHeight + heightPadding;
                    }
                    else
                    {
                        width = thumbnailWidth * 3 + widthPadding;
                        height = thumbnailHeight * 3 + heightPadding;
                    }
                    galleryContainer.MinimumSize = new System.Drawing.Size(width, height);
                    // The default size is set to the minimum, so the gallery opens at exactly the
                    // computed size.
                    galleryContainer.DefaultSize = galleryContainer.MinimumSize;
                    galleryContainer.RecalcSize();
                }
            }
        }

        /// <summary>
        /// Sends the clicked button's Tag to the session as the snapshot to restore; with no client
        /// present, the click does nothing.
        /// </summary>
        private static void galleryButton_Execute(object sender, UICommandEventArgs e)
        {
            object tag = ((UICommand)sender).Tag;
            OblaLioWebSocketClient instance = OblaLioWebSocketClient.GetInstance();
            if (instance != null)
            {
                instance.BroadcastRestoreSnapshot(tag);
            }
        }
    }
}
