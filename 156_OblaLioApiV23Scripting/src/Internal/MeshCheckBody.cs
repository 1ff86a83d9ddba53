using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal
{
    /// <summary>
    /// Mesh checking results.
    /// </summary>
    internal class MeshCheckResult
    {
        /// <summary>
        /// One result describes one mesh; the counts are derived once from its messages and never
        /// change.
        /// </summary>
        private readonly OblaLio.IMesh _mesh;
        private readonly int _errorCount;
        private readonly int _warningCount;
        private readonly IList<CheckMessage> _messages;

        /// <summary>
        /// Returns null rather than an empty sequence when the check command reports failure, so
        /// callers must handle both cases.
        /// </summary>
        public static IEnumerable<MeshCheckResult> Check(ICollection<IDesignMesh> designMeshes, bool showWarnings = true)
        {
            // The argument name is passed for error reporting when a wrapper cannot be unwrapped.
            var meshes = DesignMeshGeneral.Unwrap("meshes", designMeshes);

            var meshCheckResults = new List<MeshCheckResult>();
            var results = new Dictionary<OblaLio.IMesh, IList<OblaLio.CheckMessage>>();
            // Checks always run at maximum validation; the command fills results with one entry
            // per mesh it examined.
            if (!MeshCheckCommand.Execute(meshes, ModelerCheckLevel.MaximumValidation, showWarnings, results))
            {
                return null;
            }

            //We have at least one body, need to check everyone
            foreach (var item in results)
            {
                // Each modeler message is converted into the API form, and the conversion throws
                // on any type or id it does not map.
                var meshMessages = new MeshCheckResult(item.Key, item.Value.Select(v => new CheckMessage(v)).ToList());

                meshCheckResults.Add(meshMessages);
            }

            // Results are sorted with the most errors first, then the most warnings.
            meshCheckResults.Sort((a, b) => a.ErrorCount != b.ErrorCount
                ? b.ErrorCount.CompareTo(a.ErrorCount)
                : b.WarningCount.CompareTo(a.WarningCount));

            return meshCheckResults;
        }

        public static IEnumerable<MeshCheckResult> Check(ISelection selection, bool showWarnings = true)
        {
            // The selection must be an IScriptSelection or the cast throws; items that are not
            // meshes are dropped before checking.
            return Check(((IScriptSelection)selection).Items.OfType<IDesignMesh>().ToList(), showWarnings);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private MeshCheckResult(OblaLio.IMesh meshes, IList<CheckMessage> messages)
        {
            _mesh = meshes;
            // Only Error and Warning messages are counted; Information and Unknown messages are
            // kept but not counted. For example, two errors, one warning and one information
            // message give ErrorCount 2, WarningCount 1 and four Messages.
            _errorCount = _warningCount = 0;

            _messages = new List<CheckMessage>();

            foreach (CheckMessage message in messages)
            {
                switch (message.MessageType)
                {
                    case CheckMessage.CheckMessageType.Error:
                        _errorCount++;
                        break;
                    case CheckMessage.CheckMessageType.Warning:
                        _warningCount++;
                        break;
                }

                // Every message is kept in input order, whatever its type.
                _messages.Add(message);
            }
        }
        /// <summary>
        /// This overload leaves Messages null and both counts at zero.
        /// </summary>
        private MeshCheckResult(OblaLio.IMesh meshes)
        {
            _mesh = meshes;
        }

        /// <summary>
        /// The messages associated with the body.
        /// </summary>
        public IList<CheckMessage> Messages => _messages;

        /// <summary>
        /// The mesh associated with the body. This is a link to the mesh prior to any facet reduction (if any was done).
        /// </summary>
        public OblaLio.IMesh Mesh => _mesh;

        /// <summary>
        /// The number of errors associated with the body.
        /// </summary>
        public int ErrorCount => _errorCount;

        /// <summary>
        /// The number of warning associated with the body.
        /// </summary>
        public int WarningCount => _warningCount;
    }

    /// <summary>
    /// A single message/error item
    /// </summary>
    internal class CheckMessage
    {
        /// <summary>
        /// Facet error types
        /// </summary>
        public enum CheckMessageType
        {
            /// <summary>
            /// State is unknown
            /// </summary>
            Unknown,

            /// <summary>
            /// Info message
            /// </summary>
            Information,

            /// <summary>
            /// Warning type messages (consider fixing)
            /// </summary>
            Warning,

            /// <summary>
            /// Error type message (must fix)
            /// </summary>
            Error,
        }

        /// <summary>
        /// Facet error IDs
        /// </summary>
        public enum CheckMessageId
        {
            /// <summary>
            /// Unknown
            /// </summary>
            Unknown,

            /// <summary>
            /// No error.
            /// </summary>
            None,

            /// <summary>
            /// NoError when validating a mesh.
            /// </summary>
            NoError,

            /// <summary>
            /// Error message for ErrorBodyTopology when validating a mesh.
            /// </summary>
            ErrorBodyTopology,

            /// <summary>
            /// Error message for ErrorFaceTopology when validating a mesh.
            /// </summary>
            ErrorFaceTopology,

            /// <summary>
            /// Error message for ErrorFaceLoop when validating a mesh.
            /// </summary>
            ErrorFaceLoop,

            /// <summary>
            /// Error message for ErrorFaceGeometry when validating a mesh.
            /// </summary>
            ErrorFaceGeometry,

            /// <summary>
            /// Error message for ErrorFaceEdgeGeometry when validating a mesh.
            /// </summary>
            ErrorFaceEdgeGeometry,

            /// <summary>
            /// Error message for ErrorEdgeGeometry when validating a mesh.
            /// </summary>
            ErrorEdgeGeometry,

            /// <summary>
            /// Error message for ErrorEdgeTopology when validating a mesh.
            /// </summary>
            ErrorEdgeTopology,

            /// <summary>
            /// Error message for ErrorEdgeNonmanifold when validating a mesh.
            /// </summary>
            ErrorEdgeNonmanifold,

            /// <summary>
            /// Error message for ErrorVertex when validating a mesh.
            /// </summary>
            ErrorVertex,

            /// <summary>
            /// Error message for ErrorVertexNonmanifold when validating a mesh.
            /// </summary>
            ErrorVertexNonmanifold,

            /// <summary>
            /// Error message for ErrorMeshSelfIntersects when validating a mesh.
            /// </summary>
            ErrorMeshSelfIntersects,


            /// <summary>
            /// Error message for WarningMultipleShells when validating a mesh.
            /// </summary>
            WarningMultipleShells,

            /// <summary>
            /// Error message for ErrorMeshIsOpen when validating a mesh.
            /// </summary>
            ErrorMeshIsOpen,

            /// <summary>
            /// Error message for ErrorMeshIsNonManifold when validating a mesh.
            /// </summary>
            ErrorMeshIsNonManifold,

            /// <summary>
            /// Face Error when fixing a mesh.
            /// </summary>
            UnknowFaceError,

            /// <summary>
            /// Edge Error when fixing a mesh.
            /// </summary>
            UnknownEdgeError,

            /// <summary>
            /// Internal error when fixing a mesh.
            /// </summary>
            InternalError,

            /// <summary>
            /// ErrorFaceDisplay when validating a mesh.
            /// </summary>
            ErrorFaceDisplay,
        }

        /// <summary>
        /// The message type
        /// </summary>
        public readonly CheckMessageType MessageType;

        /// <summary>
        /// The message ID
        /// </summary>
        public readonly CheckMessageId MessageId;

        /// <summary>
        /// The message
        /// </summary>
        public readonly string Message;

        /// <summary>
        /// Create a CheckMessage.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="id"></param>
        /// <param name="message"></param>
        public CheckMessage(CheckMessageType type, CheckMessageId id, string message)
        {
            MessageType = type;
            MessageId = id;
            Message = message;
        }

        /// <summary>
        /// Both the type and the id go through the mapping helpers, so an unmapped modeler value
        /// throws ArgumentOutOfRangeException here.
        /// </summary>
        internal CheckMessage(OblaLio.CheckMessage message) : this(

        message.MessageType.GetExternalInfillType(),
        message.MessageID.GetExternalInfillType(),
        message.ModelerMessage)
        {
        }
    }

    /// <summary>
    /// These mappings convert name for name between the API enums and the modeler enums in both
    /// directions; a member added to either side must be added to both switches of that pair.
    /// </summary>
    internal static class FacetErrorHelper
    {
        internal static OblaLio.CheckMessageType GetExternalInfillType(this CheckMessage.CheckMessageType type)
        {
            switch (type)
            {
                case CheckMessage.CheckMessageType.Unknown:
                    return OblaLio.CheckMessageType.Unknown;
                case CheckMessage.CheckMessageType.Information:
                    return OblaLio.CheckMessageType.Information;
                case CheckMessage.CheckMessageType.Warning:
                    return OblaLio.CheckMessageType.Warning;
                case CheckMessage.CheckMessageType.Error:
                    return OblaLio.CheckMessageType.Error;
                default:
                    // Values outside the declared members, such as casts from integers, throw
                    // rather than being mapped to Unknown.
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        internal static CheckMessage.CheckMessageType GetExternalInfillType(this OblaLio.CheckMessageType type)
        {
            switch (type)
            {
                case OblaLio.CheckMessageType.Unknown:
                    return CheckMessage.CheckMessageType.Unknown;
                case OblaLio.CheckMessageType.Information:
                    return CheckMessage.CheckMessageType.Information;
                case OblaLio.CheckMessageType.Warning:
                    return CheckMessage.CheckMessageType.Warning;
                case OblaLio.CheckMessageType.Error:
                    return CheckMessage.CheckMessageType.Error;
                default:
                    // Values outside the declared members, such as casts from integers, throw
                    // rather than being mapped to Unknown.
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        internal static OblaLio.CheckMessageID GetExternalInfillType(this CheckMessage.CheckMessageId type)
        {
            switch (type)
            {
                case CheckMessage.CheckMessageId.Unknown:
                    return OblaLio.CheckMessageID.Unknown;
                case CheckMessage.CheckMessageId.None:
                    return OblaLio.CheckMessageID.None;
                case CheckMessage.CheckMessageId.NoError:
                    return OblaLio.CheckMessageID.NoError;
                case CheckMessage.CheckMessageId.ErrorBodyTopology:
                    return OblaLio.CheckMessageID.ErrorBodyTopology;
                case CheckMessage.CheckMessageId.ErrorFaceTopology:
                    return OblaLio.CheckMessageID.ErrorFaceTopology;
                case CheckMessage.CheckMessageId.ErrorFaceLoop:
                    return OblaLio.CheckMessageID.ErrorFaceLoop;
                case CheckMessage.CheckMessageId.ErrorFaceGeometry:
                    return OblaLio.CheckMessageID.ErrorFaceGeometry;
                case CheckMessage.CheckMessageId.ErrorFaceEdgeGeometry:
                    return OblaLio.CheckMessageID.ErrorFaceEdgeGeometry;
                case CheckMessage.CheckMessageId.ErrorEdgeGeometry:
                    return OblaLio.CheckMessageID.ErrorEdgeGeometry;
                case CheckMessage.CheckMessageId.ErrorEdgeNonmanifold:
                    return OblaLio.CheckMessageID.ErrorEdgeNonmanifold;
                case CheckMessage.CheckMessageId.ErrorEdgeTopology:
                    return OblaLio.CheckMessageID.ErrorEdgeTopology;
                case CheckMessage.CheckMessageId.ErrorVertex:
                    return OblaLio.CheckMessageID.ErrorVertex;
                case CheckMessage.CheckMessageId.ErrorVertexNonmanifold:
                    return OblaLio.CheckMessageID.ErrorVertexNonmanifold;
                case CheckMessage.CheckMessageId.ErrorMeshSelfIntersects:
                    return OblaLio.CheckMessageID.ErrorMeshSelfIntersects;
                case CheckMessage.CheckMessageId.WarningMultipleShells:
                    return OblaLio.CheckMessageID.WarningMultipleShells;
                case CheckMessage.CheckMessageId.ErrorMeshIsOpen:
                    return OblaLio.CheckMessageID.ErrorMeshIsOpen;
                case CheckMessage.CheckMessageId.ErrorMeshIsNonManifold:
                    return OblaLio.CheckMessageID.ErrorMeshIsNonManifold;
                case CheckMessage.CheckMessageId.UnknowFaceError:
                    return OblaLio.CheckMessageID.UnknowFaceError;
                case CheckMessage.CheckMessageId.UnknownEdgeError:
                    return OblaLio.CheckMessageID.UnknownEdgeError;
                case CheckMessage.CheckMessageId.InternalError:
                    return OblaLio.CheckMessageID.InternalError;
                case CheckMessage.CheckMessageId.ErrorFaceDisplay:
                    return OblaLio.CheckMessageID.ErrorFaceDisplay;
                default:
                    // Any id without a case throws, so the enum and this switch have to stay in
                    // step.
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        internal static CheckMessage.CheckMessageId GetExternalInfillType(this OblaLio.CheckMessageID type)
        {
            switch (type)
            {
                case OblaLio.CheckMessageID.Unknown:
                    return CheckMessage.CheckMessageId.Unknown;
                case OblaLio.CheckMessageID.None:
                    return CheckMessage.CheckMessageId.None;
                case OblaLio.CheckMessageID.NoError:
                    return CheckMessage.CheckMessageId.NoError;
                case OblaLio.CheckMessageID.ErrorBodyTopology:
                    return CheckMessage.CheckMessageId.ErrorBodyTopology;
                case OblaLio.CheckMessageID.ErrorFaceTopology:
                    return CheckMessage.CheckMessageId.ErrorFaceTopology;
                case OblaLio.CheckMessageID.ErrorFaceLoop:
                    return CheckMessage.CheckMessageId.ErrorFaceLoop;
                case OblaLio.CheckMessageID.ErrorFaceGeometry:
                    return CheckMessage.CheckMessageId.ErrorFaceGeometry;
                case OblaLio.CheckMessageID.ErrorFaceEdgeGeometry:
                    return CheckMessage.CheckMessageId.ErrorFaceEdgeGeometry;
                case OblaLio.CheckMessageID.ErrorEdgeGeometry:
                    return CheckMessage.CheckMessageId.ErrorEdgeGeometry;
                case OblaLio.CheckMessageID.ErrorEdgeNonmanifold:
                    return CheckMessage.CheckMessageId.ErrorEdgeNonmanifold;
                case OblaLio.CheckMessageID.ErrorEdgeTopology:
                    return CheckMessage.CheckMessageId.ErrorEdgeTopology;
                case OblaLio.CheckMessageID.ErrorVertex:
                    return CheckMessage.CheckMessageId.ErrorVertex;
                case OblaLio.CheckMessageID.ErrorVertexNonmanifold:
                    return CheckMessage.CheckMessageId.ErrorVertexNonmanifold;
                case OblaLio.CheckMessageID.ErrorMeshSelfIntersects:
                    return CheckMessage.CheckMessageId.ErrorMeshSelfIntersects;
                case OblaLio.CheckMessageID.WarningMultipleShells:
                    return CheckMessage.CheckMessageId.WarningMultipleShells;
                case OblaLio.CheckMessageID.ErrorMeshIsOpen:
                    return CheckMessage.CheckMessageId.ErrorMeshIsOpen;
                case OblaLio.CheckMessageID.ErrorMeshIsNonManifold:
                    return CheckMessage.CheckMessageId.ErrorMeshIsNonManifold;
                case OblaLio.CheckMessageID.UnknowFaceError:
                    return CheckMessage.CheckMessageId.UnknowFaceError;
                case OblaLio.CheckMessageID.UnknownEdgeError:
                    return CheckMessage.CheckMessageId.UnknownEdgeError;
                case OblaLio.CheckMessageID.InternalError:
                    return CheckMessage.CheckMessageId.InternalError;
                case OblaLio.CheckMessageID.ErrorFaceDisplay:
                    return CheckMessage.CheckMessageId.ErrorFaceDisplay;
                default:
                    // Any modeler id without a case throws, so a new modeler id breaks message
                    // conversion until it is added here.
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }
    }
}
