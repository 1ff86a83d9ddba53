using System;
using System.Collections.Generic;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// A class containing information about a problem the check detected.
    /// </summary>
    [Serializable]
    public class CheckMessage
    {
        /// <summary>
        /// The topologies that failed the check.
        /// </summary>
        public ICollection<Topology> ModelerEntities { get; }
        /// <summary>
        /// The problem severity.
        /// </summary>
        public CheckMessageType Type { get; }
        /// <summary>
        /// A unique identifier to distinguish among the errors.
        /// </summary>
        public CheckMessageID MessageId { get; }
        /// <summary>
        /// An error message.
        /// </summary>
        public string ModelerMessage { get; }

        /// <summary>
        /// Construct an instance of the CheckMessage class
        /// </summary>
        /// <param name="type">The constructed message's type.</param>
        /// <param name="messageId">The construccted message's ID</param>
        /// <param name="modelerEntities">The construccted message's entities</param>
        /// <param name="message">understandabale error message to return-</param>
        public CheckMessage(CheckMessageType type, CheckMessageID messageId, ICollection<Topology> modelerEntities, string message)
        {
            // The entity collection is stored as passed, without copying or null checking;
            // ToString enumerates it, so a null value makes ToString throw.
            Type = type;
            MessageId = messageId;
            ModelerEntities = modelerEntities;
            ModelerMessage = message;
        }

        /// <summary>
        ///  String representation of the Check Message 
        /// </summary>
        /// <returns>
        /// a string containing the type id and message and Id of the entity generating the message
        /// </returns>
        public override string ToString()
        {
            // Output for one entity looks like: CheckMessage: ID: ErrorVertex, Type Error, Entity:
            // Vertex, (42) "msg". Each further entity adds a SecondaryEntity section and repeats
            // the message.
            var result = $"CheckMessage: ID: {this.MessageId}, Type {this.Type}, ";
            var count = 0;
            foreach (var modelerEntity in this.ModelerEntities)
            {
                // The first entity is labelled Entity and every later one SecondaryEntity; with no
                // entities, only the ID and type prefix is returned.
                if (count == 0)
                {
                    result += "Entity: ";
                }
                else
                {
                    result += "SecondaryEntity: ";
                }

                // Keeps only the text after the last dot of the entity's ToString, for example the
                // type name from a fully qualified name.
                var arr = modelerEntity.ToString().Split('.');
                var type = arr[arr.Length - 1];
                // RawSubject.Key is read without a null check, so every entity listed must carry a
                // key.
                result += $"{type}, ({modelerEntity.RawSubject.Key.Value}) ";
                result += "\"" + this.ModelerMessage + "\" ";
                count++;
            }

            return result;
        }

        /// <summary>
        /// Message types
        /// </summary>
        public enum CheckMessageType
            {
                /// <summary>
                /// Unknown message.
                /// </summary>
                Unknown,
                /// <summary>
                /// Information.
                /// </summary>
                Information,
                /// <summary>
                /// Warning.
                /// </summary>
                Warning,
                /// <summary>
                /// Error.
                /// </summary>
                Error,
            }

        /// <summary>
        /// Message identifiers
        /// </summary>
        public enum CheckMessageID
        {
            /// <summary>
            /// Unknown.
            /// </summary>
            Unknown,
            /// <summary>
            /// None.
            /// </summary>
            None,
            /// <summary>
            /// No check error.
            /// </summary>
            NoError,
            /// <summary>
            /// Body topology error.
            /// </summary>
            ErrorBodyTopology,
            /// <summary>
            /// Face topology error.
            /// </summary>
            ErrorFaceTopology,
            /// <summary>
            /// Face loop error.
            /// </summary>
            ErrorFaceLoop,
            /// <summary>
            /// Face geometry error.
            /// </summary>
            ErrorFaceGeometry,
            /// <summary>
            /// Face edge geometry error.
            /// </summary>
            ErrorFaceEdgeGeometry,
            /// <summary>
            /// Edge geometry error.
            /// </summary>
            ErrorEdgeGeometry,
            /// <summary>
            /// Edge non manifold error.
            /// </summary>
            ErrorEdgeNonmanifold,
            /// <summary>
            /// Edge topology error.
            /// </summary>
            ErrorEdgeTopology,
            /// <summary>
            /// Vertex error.
            /// </summary>
            ErrorVertex,
            /// <summary>
            /// Vertex non manifold error.
            /// </summary>
            ErrorVertexNonmanifold,
            /// <summary>
            /// Mesh is self intersecting.
            /// </summary>
            ErrorMeshSelfIntersects,
            /// <summary>
            /// MultipleShells.
            /// </summary>
            WarningMultipleShells,
            /// <summary>
            /// Mesh is not closed.
            /// </summary>
            ErrorMeshIsOpen,
            /// <summary>
            /// Mesh is non manifold.
            /// </summary>
            ErrorMeshIsNonManifold,
            /// <summary>
            /// Unknown face error.
            /// </summary>
            UnknowFaceError,
            /// <summary>
            /// Unknown edge error.
            /// </summary>
            UnknownEdgeError,
            /// <summary>
            /// Internal program error.
            /// </summary>
            InternalError,
            /// <summary>
            /// Face display error.
            /// </summary>
            ErrorFaceDisplay,
            /// <summary>
            /// Sliver Face
            /// </summary>
            InfoSliverFace,
            /// <summary>
            /// Sliver Edge
            /// </summary>
            InfoSliverEdge,
            /// <summary>
            /// Face intersection error.
            /// </summary>
            ErrorFaceIntersection,
            /// <summary>
            /// Face has self intersecting topology with other faces
            /// </summary>
            ErrorFaceSelfIntersectingTopology,
            /// <summary>
            /// Edge off of its underlying curve is inexact
            /// </summary>
            ErrorEdgeOffInexact,
            /// <summary>
            /// Edge is self intersecting with other topology
            /// </summary>
            ErrorEdgeSelfIntersectingTopology,
            /// <summary>
            /// Mesh has inconsistently oriented faces (e.g. a boy's surface)
            /// </summary>
            ErrorMeshInconsistentOrientation,
            /// <summary>
            /// Geometry is not G1 a warning that indicates that there is geometry that doesn't have tangent continuitiy between it's edges.
            /// </summary>
            WarningGeometryNonG1,
            /// <summary>
            /// Geometry self intersects.
            /// </summary>
            WarningGeometrySelfIntersects,
            /// <summary>
            /// Loop is not closed properly.
            /// </summary>
            WarningLoopIsNotClosedProperly,
            /// <summary>
            /// Curve is not closed properly.
            /// </summary>
            WarningCurveIsNotClosedProperly,
            /// <summary>
            /// Surface is not closed properly.
            /// </summary>
            WarningSurfaceIsNotClosedProperly,
            /// <summary>
            /// Mesh has faces have folded over on themselves.
            /// </summary>
            WarningMeshHasFoldovers
        }
    }
}
