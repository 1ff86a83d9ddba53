using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Connect
{
    /// <summary>
    /// What OblaLioWebSocketClient.ConnectEventChanged reports: the kind of event, the client that
    /// raised it, and what came with it (a received command, a text payload, a camera matrix,
    /// snapshot data, progress counts, a resolved selection).
    /// </summary>
    public class OblaLioWebSocketClientData
    {
        public enum EventType
        {
            ActiveModel,
            AddMarkupText,
            AddPOI,
            AutoFixMesh,
            BoxSelectEvent,
            Camera,
            ChatMessage,
            CheckMesh,
            ClearMarkup,
            ClickCommand,
            ColorPick,
            CurrentTool,
            DisconnectEvent,
            DocumentModified,
            DoubleClickCommand,
            DrawingEndEvent,
            DrawingStartEvent,
            ExpandPOI,
            Failure,
            GuestConnected,
            GuestDisconnected,
            HasLoaded,
            JoinSession,
            JoinSessionWithInValidModel,
            JoinSessionWithInValidModelWithCurrentUser,
            JoinSessionWithValidModel,
            LeaveSession,
            LoadModelRequested,
            MakeShell,
            MarkModelLoadStatusBad,
            MarkModelLoadStatusBadSingleParticipant,
            MarkupActiveTextChanged,
            MeasureEvent,
            Measurement,
            Merge,
            MeshCheck,
            MeshFix,
            MeshMerge,
            MeshShell,
            Message,
            ModelAutoFixEvent,
            MouseDown,
            MouseMove,
            MouseUp,
            OpenFileFromLibrary,
            Participant,
            Pause,
            PauseDuringDrawing,
            ProgressBar,
            PullFaces,
            RemovePOI,
            RenderingMode,
            SCConnectTransformOption,
            Selection,
            ServicesRestartedNotice,
            SetClip,
            SetMarkupLineTool,
            SetMarkupMeasureTool,
            SetMarkupPenTool,
            SetMarkupTextTool,
            SetMoveTool,
            SetPOITool,
            SetPullTool,
            SetSelectTool,
            SetSnapshot,
            SetTool,
            Show,
            StartPointOfInterestRecording,
            TransferringModel,
            TransformFaces,
            TripleClickCommand,
            Typing,
            UpdatePOI,
            UserList
        }

        /// <summary>Progress events: the total count.</summary>
        public int data1;
        /// <summary>Progress events: how far it has come.</summary>
        public int data2;
        /// <summary>The sender id of a message sent from here.</summary>
        public string id;
        public List<IEvaluation> primarySelection;
        public List<IEvaluation> secondarySelection;

        public OblaLioWebSocketClientData(OblaLioWebSocketClient client, string payLoad, EventType type)
        {
            Client = client;
            PayLoad = payLoad;
            Type = type;
        }

        public OblaLioWebSocketClientData(OblaLioWebSocketClient client, EventType type, string payLoad)
            : this(client, payLoad, type)
        {
        }

        public OblaLioWebSocketClientData(OblaLioWebSocketClient client, OblaLioCloudCommand command, EventType type)
        {
            Client = client;
            Command = command;
            Type = type;
        }

        public OblaLioWebSocketClientData(OblaLioWebSocketClient client, EventType type, byte[] snapshot)
        {
            Client = client;
            Snapshot = snapshot;
            Type = type;
        }

        /// <summary>
        /// A camera received from the session (or, with a null matrix, one sent from here).
        /// </summary>
        public OblaLioWebSocketClientData(OblaLioWebSocketClient client, Matrix projection, OblaLioCloudCommand command)
        {
            Client = client;
            Projection = projection;
            Command = command;
            Type = EventType.Camera;
        }

        /// <summary>
        /// A selection received from the session, as text.
        /// </summary>
        public OblaLioWebSocketClientData(OblaLioWebSocketClient client, string selection)
            : this(client, selection, EventType.Selection)
        {
        }

        public EventType Type { get; private set; }

        public OblaLioWebSocketClient Client { get; private set; }

        public string PayLoad { get; private set; }

        public OblaLioCloudCommand Command { get; private set; }

        public Matrix Projection { get; private set; }

        public byte[] Snapshot { get; private set; }
    }
}
