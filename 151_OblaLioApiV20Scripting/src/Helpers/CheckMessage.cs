using System;
using System.Collections.Generic;
using Topology = OblaLio.Api.V23.Modeler.Topology;

namespace OblaLio.Api.V20.Scripting.Helpers
{
    /// <summary>
    /// Now an External CheckMessage object is created with external enums.
    /// </summary>
    public class CheckMessage
    {
        /// <summary>
        /// Class <c>CheckMessageID</c> gives unique idenfication of several common checkMessages.
        /// </summary>
        /// <seealso cref="OblaLio.Api.V20.Scripting.Helpers.CheckMessage.CheckMessageID"/>
        public enum CheckMessageID
        {
            /// <summary>
            /// Each external ID is mapped by CheckMessageTypeHelper.
            /// </summary>
            Unknown,
            None,
            NoError,
            ErrorBodyTopology,
            ErrorFaceTopology,
            ErrorFaceLoop,
            ErrorFaceGeometry,
            ErrorEdgeGeometry,
            ErrorEdgeNonmanifold,
            ErrorVertex,
            ErrorVertexNonmanifold,
            ErrorMeshSelfIntersects,
            WarningMultipleShells,
            ErrorMeshIsOpen,
            ErrorMeshIsNonManifold,
            UnknowFaceError,
            UnknownEdgeError,
            InternalError, //< Used when an internal error has occurred and no more details can be reported.
            ErrorFaceDisplay,
            ErrorFaceIntersection,
            ErrorFaceSelfIntersectingTopology,
            ErrorEdgeOffInexact,
            ErrorMeshInconsistentOrientation,
            WarningGeometryNonG1,
            WarningGeometrySelfIntersects,
            WarningLoopIsNotClosedProperly
        }

        /// <summary>
        /// Class <c>CheckMessageType</c> describes seriousness of check message.
        /// </summary>
        /// <seealso cref="OblaLio.Api.V20.Scripting.Helpers.CheckMessage.CheckMessageType"/>
        public enum CheckMessageType
        {
            /// <summary>
            /// Each value mirrors the internal CheckMessageType one to one through
            /// CheckMessageTypeHelper.
            /// </summary>
            Unknown,
            Information, //< For things that are not problems but are worth mention
            Warning, //< Things that may be problems but aren't necessary -- e.g., redundant loops.
            Error
        }

        /// <summary>
        /// Involved modeler entities.
        /// </summary>
        public ICollection<Topology> ModelerEntities { get; }

        /// <summary>
        /// Type of check message.
        /// </summary>
        public CheckMessageType Type { get; }

        /// <summary>
        /// Structured message id.
        /// </summary>
        public CheckMessageID MessageId { get; }

        /// <summary>
        /// Modeler level error message.
        /// </summary>
        /// <remarks>
        /// We don't need this string in general since the messageID is structured.
        /// But it can be used for debugging purposes.
        /// </remarks>
        public string ModelerMessage { get; }

        /// <summary>
        /// Constructs the object with all fields.
        /// </summary>
        /// <param name="type">Type of the check message.</param>
        /// <param name="messageId">Unique Id for the check message.</param>
        /// <param name="modelerEntities">Modeler entities associated with the check message.</param>
        /// <param name="message">Modeler level message.</param>
        public CheckMessage(CheckMessageType type, CheckMessageID messageId,
           ICollection<Topology> modelerEntities, string message)
        {
            // The entity collection is stored as given, not copied.
            Type = type;
            MessageId = messageId;
            ModelerEntities = modelerEntities;
            ModelerMessage = message;
        }
    }
}
