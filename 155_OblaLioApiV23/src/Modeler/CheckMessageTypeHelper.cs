/*
 * Translates check-result enums in both directions, between the unqualified CheckMessageType and
 * CheckMessageID enums and the same-named types nested in CheckMessage. The extension methods are
 * GetExternal, which converts to the nested types, and GetInternal, which converts from them.
 * Every case matches members by name, so the mapping holds whatever order or numeric values each
 * enum declares. The two families treat a value without a case differently: the severity
 * conversions throw ArgumentOutOfRangeException, while the ID conversions quietly return Unknown.
 * A member added to either ID enum therefore needs a case in both ID methods, or it comes back as
 * Unknown.
 */
using System;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Interface helper for the various check enumerations.  
    /// </summary>
    public static class CheckMessageTypeHelper
        {
            #region CheckMessage.CheckMessageType

            /// <summary>
            /// Maps a severity to the public nested member of the same name. The public enum has
            /// four members, so a value outside the listed cases has no counterpart and is
            /// rejected, not guessed.
            /// </summary>
            public static CheckMessage.CheckMessageType GetExternal(this CheckMessageType type)
            {
                switch (type)
                {
                    case CheckMessageType.Unknown:
                        return CheckMessage.CheckMessageType.Unknown;
                    case CheckMessageType.Information:
                        return CheckMessage.CheckMessageType.Information;
                    case CheckMessageType.Warning:
                        return CheckMessage.CheckMessageType.Warning;
                    case CheckMessageType.Error:
                        return CheckMessage.CheckMessageType.Error;
                    default:
                        // The exception carries the parameter name "type" and the offending value.
                        // For example, a value cast from an integer with no declared member lands
                        // here and throws instead of defaulting.
                        throw new ArgumentOutOfRangeException(nameof(type), type, null);
                }
            }

            /// <summary>
            /// This is the reverse of the severity mapping above. All four public members have a
            /// case, so only a value outside the declared members, such as
            /// (CheckMessage.CheckMessageType)7, reaches the throwing default.
            /// </summary>
            public static CheckMessageType GetInternal(this CheckMessage.CheckMessageType type)
            {
                switch (type)
                {
                    case CheckMessage.CheckMessageType.Unknown:
                        return CheckMessageType.Unknown;
                    case CheckMessage.CheckMessageType.Information:
                        return CheckMessageType.Information;
                    case CheckMessage.CheckMessageType.Warning:
                        return CheckMessageType.Warning;
                    case CheckMessage.CheckMessageType.Error:
                        return CheckMessageType.Error;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(type), type, null);
                }
            }

            #endregion

            #region CheckMessage.CheckMessageID

            /// <summary>
            /// Maps an internal check ID to the public member of the same name. The cases are not
            /// in the public enum's declaration order, which has no effect because matching is by
            /// name, not by position or numeric value.
            /// </summary>
            public static CheckMessage.CheckMessageID GetExternal(this CheckMessageID type)
            {
                // Unknown, None and NoError are separate members in both enums and each maps one
                // to one. Only the default branch folds other values into Unknown, so a returned
                // Unknown does not always mean the input was Unknown.
                switch (type)
                {
                    case CheckMessageID.Unknown:
                        return CheckMessage.CheckMessageID.Unknown;
                    case CheckMessageID.None:
                        return CheckMessage.CheckMessageID.None;
                    case CheckMessageID.NoError:
                        return CheckMessage.CheckMessageID.NoError;
                    case CheckMessageID.ErrorBodyTopology:
                        return CheckMessage.CheckMessageID.ErrorBodyTopology;
                    case CheckMessageID.ErrorFaceTopology:
                        return CheckMessage.CheckMessageID.ErrorFaceTopology;
                    case CheckMessageID.ErrorFaceSelfIntersectingTopology:
                        return CheckMessage.CheckMessageID.ErrorFaceSelfIntersectingTopology;
                    case CheckMessageID.ErrorFaceLoop:
                        return CheckMessage.CheckMessageID.ErrorFaceLoop;
                    case CheckMessageID.ErrorFaceIntersection:
                        return CheckMessage.CheckMessageID.ErrorFaceIntersection;
                    case CheckMessageID.ErrorFaceGeometry:
                        return CheckMessage.CheckMessageID.ErrorFaceGeometry;
                    case CheckMessageID.ErrorFaceEdgeGeometry:
                        return CheckMessage.CheckMessageID.ErrorFaceEdgeGeometry;
                    case CheckMessageID.ErrorEdgeGeometry:
                        return CheckMessage.CheckMessageID.ErrorEdgeGeometry;
                    case CheckMessageID.ErrorEdgeNonmanifold:
                        return CheckMessage.CheckMessageID.ErrorEdgeNonmanifold;
                    case CheckMessageID.ErrorEdgeOffInexact:
                        return CheckMessage.CheckMessageID.ErrorEdgeOffInexact;
                    case CheckMessageID.ErrorEdgeSelfIntersectingTopology:
                        return CheckMessage.CheckMessageID.ErrorEdgeSelfIntersectingTopology;
                    case CheckMessageID.ErrorEdgeTopology:
                        return CheckMessage.CheckMessageID.ErrorEdgeTopology;
                    case CheckMessageID.ErrorVertex:
                        return CheckMessage.CheckMessageID.ErrorVertex;
                    case CheckMessageID.ErrorVertexNonmanifold:
                        return CheckMessage.CheckMessageID.ErrorVertexNonmanifold;
                    case CheckMessageID.ErrorMeshSelfIntersects:
                        return CheckMessage.CheckMessageID.ErrorMeshSelfIntersects;
                    case CheckMessageID.ErrorMeshInconsistentOrientation:
                        return CheckMessage.CheckMessageID.ErrorMeshInconsistentOrientation;
                    case CheckMessageID.WarningMeshHasFoldovers:
                        return CheckMessage.CheckMessageID.WarningMeshHasFoldovers;
                    case CheckMessageID.WarningMultipleShells:
                        return CheckMessage.CheckMessageID.WarningMultipleShells;
                    case CheckMessageID.WarningGeometryNonG1:
                        return CheckMessage.CheckMessageID.WarningGeometryNonG1;
                    case CheckMessageID.WarningGeometrySelfIntersects:
                        return CheckMessage.CheckMessageID.WarningGeometrySelfIntersects;
                    case CheckMessageID.WarningLoopIsNotClosedProperly:
                        return CheckMessage.CheckMessageID.WarningLoopIsNotClosedProperly;
                    case CheckMessageID.WarningCurveIsNotClosedProperly:
                        return CheckMessage.CheckMessageID.WarningCurveIsNotClosedProperly;
                    case CheckMessageID.WarningSurfaceIsNotClosedProperly:
                        return CheckMessage.CheckMessageID.WarningSurfaceIsNotClosedProperly;
                    case CheckMessageID.ErrorMeshIsOpen:
                        return CheckMessage.CheckMessageID.ErrorMeshIsOpen;
                    case CheckMessageID.ErrorMeshIsNonManifold:
                        return CheckMessage.CheckMessageID.ErrorMeshIsNonManifold;
                    case CheckMessageID.UnknowFaceError:
                        return CheckMessage.CheckMessageID.UnknowFaceError;
                    case CheckMessageID.UnknownEdgeError:
                        return CheckMessage.CheckMessageID.UnknownEdgeError;
                    case CheckMessageID.InternalError:
                        return CheckMessage.CheckMessageID.InternalError;
                    case CheckMessageID.ErrorFaceDisplay:
                        return CheckMessage.CheckMessageID.ErrorFaceDisplay;
                    case CheckMessageID.InfoSliverFace:
                        return CheckMessage.CheckMessageID.InfoSliverFace;
                    case CheckMessageID.InfoSliverEdge:
                        return CheckMessage.CheckMessageID.InfoSliverEdge;
                    // Any internal ID without a case here, including an integer cast with no
                    // declared member, becomes Unknown instead of throwing. A check result is
                    // still reported, only with a less specific ID.
                    default:
                        return CheckMessage.CheckMessageID.Unknown;
                }
            }

            /// <summary>
            /// This is the reverse of the ID mapping. Every member declared in the public enum has
            /// a case here, and each resulting internal member has a matching case in GetExternal.
            /// So a declared public ID survives GetInternal followed by GetExternal unchanged.
            /// </summary>
            public static CheckMessageID GetInternal(this CheckMessage.CheckMessageID type)
            {
                switch (type)
                {
                    case CheckMessage.CheckMessageID.Unknown:
                        return CheckMessageID.Unknown;
                    case CheckMessage.CheckMessageID.None:
                        return CheckMessageID.None;
                    case CheckMessage.CheckMessageID.NoError:
                        return CheckMessageID.NoError;
                    case CheckMessage.CheckMessageID.ErrorBodyTopology:
                        return CheckMessageID.ErrorBodyTopology;
                    case CheckMessage.CheckMessageID.ErrorFaceTopology:
                        return CheckMessageID.ErrorFaceTopology;
                    case CheckMessage.CheckMessageID.ErrorFaceLoop:
                        return CheckMessageID.ErrorFaceLoop;
                    case CheckMessage.CheckMessageID.ErrorFaceGeometry:
                        return CheckMessageID.ErrorFaceGeometry;
                    case CheckMessage.CheckMessageID.ErrorFaceEdgeGeometry:
                        return CheckMessageID.ErrorFaceEdgeGeometry;
                    case CheckMessage.CheckMessageID.ErrorEdgeGeometry:
                        return CheckMessageID.ErrorEdgeGeometry;
                    case CheckMessage.CheckMessageID.ErrorEdgeNonmanifold:
                        return CheckMessageID.ErrorEdgeNonmanifold;
                    case CheckMessage.CheckMessageID.ErrorEdgeTopology:
                        return CheckMessageID.ErrorEdgeTopology;
                    case CheckMessage.CheckMessageID.ErrorVertex:
                        return CheckMessageID.ErrorVertex;
                    case CheckMessage.CheckMessageID.ErrorVertexNonmanifold:
                        return CheckMessageID.ErrorVertexNonmanifold;
                    case CheckMessage.CheckMessageID.ErrorMeshSelfIntersects:
                        return CheckMessageID.ErrorMeshSelfIntersects;
                    case CheckMessage.CheckMessageID.WarningMultipleShells:
                        return CheckMessageID.WarningMultipleShells;
                    case CheckMessage.CheckMessageID.ErrorMeshIsOpen:
                        return CheckMessageID.ErrorMeshIsOpen;
                    case CheckMessage.CheckMessageID.ErrorMeshIsNonManifold:
                        return CheckMessageID.ErrorMeshIsNonManifold;
                    case CheckMessage.CheckMessageID.UnknowFaceError:
                        return CheckMessageID.UnknowFaceError;
                    case CheckMessage.CheckMessageID.UnknownEdgeError:
                        return CheckMessageID.UnknownEdgeError;
                    case CheckMessage.CheckMessageID.InternalError:
                        return CheckMessageID.InternalError;
                    case CheckMessage.CheckMessageID.ErrorFaceDisplay:
                        return CheckMessageID.ErrorFaceDisplay;
                    case CheckMessage.CheckMessageID.ErrorFaceIntersection:
                        return CheckMessageID.ErrorFaceIntersection;
                    case CheckMessage.CheckMessageID.ErrorEdgeSelfIntersectingTopology:
                        return CheckMessageID.ErrorEdgeSelfIntersectingTopology;
                    case CheckMessage.CheckMessageID.ErrorFaceSelfIntersectingTopology:
                        return CheckMessageID.ErrorFaceSelfIntersectingTopology;
                    case CheckMessage.CheckMessageID.ErrorEdgeOffInexact:
                        return CheckMessageID.ErrorEdgeOffInexact;
                    case CheckMessage.CheckMessageID.ErrorMeshInconsistentOrientation:
                        return CheckMessageID.ErrorMeshInconsistentOrientation;
                    case CheckMessage.CheckMessageID.WarningGeometryNonG1:
                        return CheckMessageID.WarningGeometryNonG1;
                    case CheckMessage.CheckMessageID.WarningGeometrySelfIntersects:
                        return CheckMessageID.WarningGeometrySelfIntersects;
                    case CheckMessage.CheckMessageID.WarningLoopIsNotClosedProperly:
                        return CheckMessageID.WarningLoopIsNotClosedProperly;
                    case CheckMessage.CheckMessageID.WarningCurveIsNotClosedProperly:
                        return CheckMessageID.WarningCurveIsNotClosedProperly;
                    case CheckMessage.CheckMessageID.WarningSurfaceIsNotClosedProperly:
                        return CheckMessageID.WarningSurfaceIsNotClosedProperly;
                    case CheckMessage.CheckMessageID.WarningMeshHasFoldovers:
                        return CheckMessageID.WarningMeshHasFoldovers;
                    case CheckMessage.CheckMessageID.InfoSliverFace:
                        return CheckMessageID.InfoSliverFace;
                    case CheckMessage.CheckMessageID.InfoSliverEdge:
                        return CheckMessageID.InfoSliverEdge;
                    // Reached only for values outside the public enum's declared members. For
                    // example, (CheckMessage.CheckMessageID)999 maps to Unknown here, rather than
                    // throwing as the severity conversion does for an undeclared value.
                    default:
                        return CheckMessageID.Unknown;
                }
            }

        #endregion
    }
}
