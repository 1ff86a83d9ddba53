/*
 * Presents one dynamic mesh message as a status history item. It keeps the message text and a
 * display string built from the evaluations resolved from the message's topology references, and
 * it maps the message type to an image, an image key and a history item type. The constructor
 * resolves the objects and subscribes to the message's repair notification. Each repair event is
 * marshalled to the main thread and replaces the selection text, message and remove flag through
 * notifying properties. The resolved objects drive selection, either all at once or one at a time
 * with wrap-around, and a flashing highlight preview that shows only while the item is Selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Media;
using RalvoLio.ViewModels;
using BriveVik.MeshModeler;
using LorlaLin;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using Color = System.Drawing.Color;

namespace OblaLio.ViewModels
{
    internal class DynamicStatusItemViewModel : BaseViewModel, IDynamicStatusItemViewModel
    {
        #region Members

        private readonly IInteractionWindow _window;

        private readonly MeshMessageType _Type;

        private readonly IDynamicMeshMessage _messageData; 

        /// <summary>
        /// Rebuilt by GetEvalString on each successful resolve and holds only evaluations that
        /// resolved to non-null; its count decides HasMultipleObjects and whether stepping through
        /// objects does anything.
        /// </summary>
        private ICollection<IEvaluation> _Objects = new List<IEvaluation>();

        /// <summary>
        /// Created by Preview and replaced on each call; on Dispose it is unhooked, stopped and
        /// disposed.
        /// </summary>
        private FlashTimer previewTimer;

        /// <summary>
        /// Position used for one-at-a-time selection; the Next and Previous methods may push it out
        /// of range, and SelectCurrentObject wraps it back before use.
        /// </summary>
        private int _currentObjectIndex;

        /// <summary>
        /// Shared by all instances and built once in the static constructor; only their images are
        /// read, by the Image property.
        /// </summary>
        private static readonly ICommandViewModel Error;
        private static readonly ICommandViewModel Warning;
        private static readonly ICommandViewModel Info; 

        #region Properties

        private string _Message;

        private bool _Selected;

        private string _Selection;

        private DateTime _Time;

        private bool _Visible = true;

        private bool _Remove;

        #endregion

        #endregion

        #region Constructor

        static DynamicStatusItemViewModel()
        {
            Error = CommandViewModel.Create(UICommandManager.Instance.GetUICommand("HistoryItemError"), false);
            Warning = CommandViewModel.Create(UICommandManager.Instance.GetUICommand("HistoryItemWarning"), false);
            Info = CommandViewModel.Create(UICommandManager.Instance.GetUICommand("HistoryItemInfo"), false);
        }

        /// <summary>
        /// _window must be assigned before UpdateMessageAndHandlers, because that call resolves
        /// objects against it; the message type is fixed here and never changes afterwards.
        /// </summary>
        public DynamicStatusItemViewModel(IDynamicMeshMessage repairMessage, IInteractionWindow window)
        {
            _window = window;
            _Type = repairMessage.MessageType;
            UpdateMessageAndHandlers(repairMessage);
            _messageData = repairMessage;
        }

        /// <summary>
        /// Leaves the window and message null; the object list starts empty.
        /// </summary>
        public DynamicStatusItemViewModel()
        {
        }

        /// <summary>
        /// Flash is unhooked before the timer is stopped, so no highlight callback reaches a
        /// disposed item; a managed dispose also calls Update(true) on the message, the same call
        /// Clear makes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && previewTimer != null)
            {
                previewTimer.Flash -= previewTimer_Flash;
                if (previewTimer.IsAnimating)
                {
                    previewTimer.Stop();
                }
                previewTimer.Dispose();
                previewTimer = null;
            }
            if (disposing && _messageData != null)
            {
                _messageData.Update(true);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Resolving the selection text also rebuilds _Objects as a side effect, and Item_Repaired
        /// is then registered with this item passed as the owner.
        /// </summary>
        private void UpdateMessageAndHandlers(IDynamicMeshMessage repairMessage)
        {
            _Selection = GetEvalString(repairMessage, _window);
            _Message = repairMessage.Message;
            repairMessage.HandleItemRepaired(this, Item_Repaired);
        }

        /// <summary>
        /// Null arguments and events that arrive after disposal are ignored. When the event is
        /// raised off the main thread, the work is posted to the main thread so that the property
        /// change notifications are raised there.
        /// </summary>
        private void Item_Repaired(object sender, DynamicMessageEventArgs eventArgs)
        {
            if (eventArgs == null)
            {
                return;
            }

            if (IsDisposed)
            {
                return;
            }

            if (InvokeHelper.InvokeRequired)
            {
                InvokeHelper.ExecuteOnMainThread(() => HandleItemRepaired(eventArgs));
                return;
            }
            HandleItemRepaired(eventArgs);
        }

        private void HandleItemRepaired(DynamicMessageEventArgs eventArgs)
        {
            if (eventArgs == null || eventArgs.RepairMessage == null)
            {
                return;
            }
            // Sets Selection, Message and Remove through their properties so each raises change
            // notification.
            Selection = GetEvalString(eventArgs.RepairMessage, _window);
            Message = eventArgs.Message;
            Remove = eventArgs.Remove;
        }

        /// <summary>
        /// Returns an empty string when the message is null or its text is empty, or when no model
        /// manager is found for the window; in those cases _Objects keeps its previous contents.
        /// Otherwise _Objects is rebuilt from the message's references, and any reference that
        /// resolves to null is dropped. For example, three references of which one fails give two
        /// objects, so HasMultipleObjects is true.
        /// </summary>
        private string GetEvalString(IDynamicMeshMessage messageData, IInteractionWindow window)
        {
            if (messageData == null || string.IsNullOrEmpty(messageData.Message))
            {
                return string.Empty;
            }
            ICyroTra modelManager = AmiMeshHelper.GetModelManager(window);
            if (modelManager == null)
            {
                return string.Empty;
            }
            _Objects = new List<IEvaluation>();
            foreach (IMelmedexTopologyReference reference in messageData.Objects)
            {
                IEvaluation eval = modelManager.QueryHelper.GetEvaluationFromTopologyReference(reference);
                if (eval != null)
                {
                    _Objects.Add(eval);
                }
            }
            return NameHelper.CreateList(_Objects, false);
        }

        /// <summary>
        /// Items without a window, such as those built with the parameterless constructor, always
        /// count as being in the active window.
        /// </summary>
        public bool InActiveWindow
        {
            get { return _window == null || _window == InteractionWindow.ActiveWindow; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Does nothing for an item with no message; otherwise it calls Update(true) on the
        /// message, as Dispose does.
        /// </summary>
        public void Clear()
        {
            if (_messageData == null)
            {
                return;
            }
            _messageData.Update(true);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Internal messages share the information image, and Unknown or any unlisted value falls
        /// back to the warning image. ImageKey uses the same grouping, while Type maps Internal to
        /// Progress instead.
        /// </summary>
        public ImageSource Image
        {
            get
            {
                switch (_Type)
                {
                    case (MeshMessageType.Error):
                        return Error.Image;
                    case (MeshMessageType.Information):
                        return Info.Image;
                    case (MeshMessageType.Warning):
                        return Warning.Image;
                    case (MeshMessageType.Internal):
                        return Info.Image;
                    case (MeshMessageType.Unknown):
                    default:
                        return Warning.Image;
                }
            }
        }

        public string ImageKey
        {
            get
            {
                switch (_Type)
                {
                    case (MeshMessageType.Error):
                        return "StatusError";
                    case (MeshMessageType.Information):
                        return "StatusInfo";
                    case (MeshMessageType.Warning):
                        return "StatusWarning";
                    case (MeshMessageType.Internal):
                        return "StatusInfo";
                    case (MeshMessageType.Unknown):
                    default:
                        return "StatusWarning";
                }
            }
        }

        /// <summary>
        /// This setter and the ones below return early on an equal value, so a notification fires
        /// only on a real change.
        /// </summary>
        public string Message
        {
            get { return _Message; }
            set
            {
                if (_Message == value) return;
                _Message = value;
                Notify("Message");
            }
        }

        public bool Selected
        {
            get { return _Selected; }
            set
            {
                if (_Selected == value) return;
                _Selected = value;
                Notify("Selected");
            }
        }

        public string Selection
        {
            get
            {
                return _Selection;
            }
            set
            {
                if (_Selection == value) return;
                _Selection =  value;
                Notify("Selection");
            }
        }

        public DateTime Time
        {
            get { return _Time; }
            set
            {
                if (_Time == value) return;
                _Time = value;
                Notify("Time");
            }
        }

        public StatusHistoryItemType Type
        {
            get
            {
                switch (_Type)
                {
                    case (MeshMessageType.Error):
                        return StatusHistoryItemType.Error;
                    case (MeshMessageType.Information):
                        return StatusHistoryItemType.Information;
                    case (MeshMessageType.Warning):
                        return StatusHistoryItemType.Warning;
                    case (MeshMessageType.Internal):
                        return StatusHistoryItemType.Progress;
                    case (MeshMessageType.Unknown):
                    default:
                        return StatusHistoryItemType.Warning;
                }
            }
        }

        public bool Visible
        {
            get { return _Visible; }
            set
            {
                if (_Visible == value) return;
                _Visible = value;
                Notify("Visible");
            }
        }

        /// <summary>
        /// Setting Remove to true also hides the item, raising Visible's notification before
        /// Remove's; setting it back to false leaves Visible unchanged.
        /// </summary>
        public bool Remove
        {
            get { return _Remove; }
            set
            {
                if (_Remove == value) return;
                _Remove = value;
                if (_Remove)
                {
                    Visible = false;
                }
                Notify("Remove");
            }
        }

        /// <summary>
        /// Only error items that are still visible count, so an error item hidden by Remove drops
        /// out.
        /// </summary>
        public bool IsFailMessage
        {
            get
            {
                return _Type == MeshMessageType.Error && _Visible;
            }
        }

        public bool HasMultipleObjects
        {
            get
            {
                return _Objects.Count > 1;
            }
        }

        /// <summary>
        /// The context holding the objects is looked up in the active window's root context, not in
        /// the item's own window; if no context is found, nothing is selected or zoomed. The
        /// selection is assigned while SetSelectionCommand.SuspendValidation is set, and the flag
        /// lasts only for the using block.
        /// </summary>
        private void SelectObjects(ICollection<IEvaluation> objects, bool zoom)
        {
            IInteractionContext context = InteractionWindow.ActiveWindow.RootContext.GetContext<IInteractionContext, IEvaluation>(objects);
            if (context != null)
            {
                using (new SetFlag(SetSelectionCommand.SuspendValidation, true))
                {
                    context.Selection = objects;
                }
                if (zoom)
                {
                    UICommandManager.Instance.ExecuteUICommand("ZoomExtents");
                }
            }
        }

        /// <summary>
        /// Selects every resolved object together and does nothing when none resolved.
        /// </summary>
        public void Select(bool zoom)
        {
            if (!_Objects.Any())
            {
                return;
            }
            SelectObjects(_Objects, zoom);
        }

        /// <summary>
        /// Steps forward without a bounds check; SelectCurrentObject wraps the index.
        /// </summary>
        public void SelectNextObject(bool zoom)
        {
            _currentObjectIndex++;
            SelectCurrentObject(zoom);
        }

        public void SelectPreviousObject(bool zoom)
        {
            _currentObjectIndex--;
            SelectCurrentObject(zoom);
        }

        /// <summary>
        /// Does nothing with zero or one object. Out-of-range indexes are wrapped one step: with
        /// three objects, index 3 becomes 0 and index -1 becomes 2, and then only that single
        /// object is selected.
        /// </summary>
        public void SelectCurrentObject(bool zoom)
        {
            if (!_Objects.Any())
            {
                return;
            }
            IEvaluation[] objArray = _Objects.ToArray();
            int count = objArray.Length;
            if (count <= 1)
            {
                return;
            }
            if (_currentObjectIndex >= count)
            {
                _currentObjectIndex = 0;
            }
            else if (_currentObjectIndex < 0)
            {
                _currentObjectIndex = count - 1;
            }
            SelectObjects(new Collection<IEvaluation> { objArray[_currentObjectIndex] }, zoom);
        }

        /// <summary>
        /// Any earlier timer is stopped and disposed before a new one starts. The timer is
        /// constructed with 3 when AnimateFullPull is on and 1 otherwise.
        /// </summary>
        public void Preview()
        {
            if (previewTimer != null)
            {
                if (previewTimer.IsAnimating)
                {
                    previewTimer.Stop();
                }
                previewTimer.Dispose();
            }
            previewTimer = new FlashTimer(UserSettings.Default.AnimateFullPull ? (short)3 : (short)1);
            previewTimer.Flash += previewTimer_Flash;
            previewTimer.Start();
        }

        /// <summary>
        /// Runs on every flash tick but highlights only while Selected; null or deleted objects are
        /// filtered out, and if none remain nothing changes. On a flash-on tick the remaining
        /// objects are highlighted in red when Type equals the default StatusHistoryItemType value
        /// and in green otherwise. On a flash-off tick the shared GraphicsScene highlight color is
        /// cleared and the highlight set is emptied.
        /// </summary>
        private void previewTimer_Flash(object sender, FlashTimerEventArgs e)
        {
            if (!Selected)
            {
                return;
            }
            if (_Objects != null && _Objects.Any())
            {
                List<IEvaluation> list = _Objects.Where(obj => obj != null && !obj.IsDeleted).ToList();
                if (list.Any())
                {
                    IInteractionContext context = InteractionWindow.ActiveWindow.RootContext.GetContext<IInteractionContext, IEvaluation>(list);
                    if (context != null)
                    {
                        Color color = Type == default(StatusHistoryItemType) ? Color.Red : Color.Green;
                        GraphicsScene.HighlightColor = e.FlashOn ? color : Color.Empty;
                        context.Highlight = e.FlashOn ? list : Collections.EmptyCollection<IEvaluation>.Default;
                    }
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Event data that tells whether the event concerns a newly added item; NewItem is false unless
    /// it is passed in.
    /// </summary>
    internal class DynamicStatusViewModelEventArgs : EventArgs
    {
        public DynamicStatusViewModelEventArgs(bool newItem = false)
        {
            NewItem = newItem;
        }

        public bool NewItem { get; private set; }
    }
}
