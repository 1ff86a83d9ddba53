/*
 * Extension methods that translate check-message severity and ID in both directions between the
 * enums referenced here unqualified and the enums nested in CheckMessage. Each method is a switch
 * that pairs members by name, so the result does not depend on the two enums giving their members
 * the same numeric values. A value with no case, such as an integer cast to the enum, throws
 * ArgumentOutOfRangeException carrying the parameter name and the value. CheckGeometry uses the
 * GetExternal overloads to build its messages, and the GetInternal overloads go the other way.
 */
using System;

namespace OblaLio.Api.V20.Scripting.Helpers
{
    /// <summary>
    /// Being internal, these conversions can be called only inside this assembly, while the public
    /// API exposes only the nested enums.
    /// </summary>
    internal static class CheckMessageTypeHelper
    {
        /// <summary>
        /// For example, a Warning on the unqualified enum becomes
        /// CheckMessage.CheckMessageType.Warning; all four severities have a case.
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
                    // The value is passed to the exception, so the unmapped number appears in its
                    // message.
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Inverse of the method above: each of the four nested severities maps back to the member
        /// of the same name, so GetInternal(GetExternal(x)) returns x for every mapped x.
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
                    // Same failure as the other direction: an undeclared numeric value throws
                    // rather than being mapped to Unknown.
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Every ID the public enum declares is mapped. Any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static CheckMessage.CheckMessageID GetExternal(this CheckMessageID type)
        {
            // Twenty-six cases, one for each member CheckMessage.CheckMessageID declares, listed
            // in its declaration order.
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
                case CheckMessageID.ErrorFaceLoop:
                    return CheckMessage.CheckMessageID.ErrorFaceLoop;
                case CheckMessageID.ErrorFaceGeometry:
                    return CheckMessage.CheckMessageID.ErrorFaceGeometry;
                case CheckMessageID.ErrorEdgeGeometry:
                    return CheckMessage.CheckMessageID.ErrorEdgeGeometry;
                case CheckMessageID.ErrorEdgeNonmanifold:
                    return CheckMessage.CheckMessageID.ErrorEdgeNonmanifold;
                case CheckMessageID.ErrorVertex:
                    return CheckMessage.CheckMessageID.ErrorVertex;
                case CheckMessageID.ErrorVertexNonmanifold:
                    return CheckMessage.CheckMessageID.ErrorVertexNonmanifold;
                case CheckMessageID.ErrorMeshSelfIntersects:
                    return CheckMessage.CheckMessageID.ErrorMeshSelfIntersects;
                case CheckMessageID.WarningMultipleShells:
                    return CheckMessage.CheckMessageID.WarningMultipleShells;
                case CheckMessageID.ErrorMeshIsOpen:
                    return CheckMessage.CheckMessageID.ErrorMeshIsOpen;
                case CheckMessageID.ErrorMeshIsNonManifold:
                    return CheckMessage.CheckMessageID.ErrorMeshIsNonManifold;
                // The member name is used exactly as both enums spell it, so the name-to-name
                // pairing holds here as for every other case.
                case CheckMessageID.UnknowFaceError:
                    return CheckMessage.CheckMessageID.UnknowFaceError;
                case CheckMessageID.UnknownEdgeError:
                    return CheckMessage.CheckMessageID.UnknownEdgeError;
                case CheckMessageID.InternalError:
                    return CheckMessage.CheckMessageID.InternalError;
                case CheckMessageID.ErrorFaceDisplay:
                    return CheckMessage.CheckMessageID.ErrorFaceDisplay;
                case CheckMessageID.ErrorFaceIntersection:
                    return CheckMessage.CheckMessageID.ErrorFaceIntersection;
                case CheckMessageID.ErrorFaceSelfIntersectingTopology:
                    return CheckMessage.CheckMessageID.ErrorFaceSelfIntersectingTopology;
                case CheckMessageID.ErrorEdgeOffInexact:
                    return CheckMessage.CheckMessageID.ErrorEdgeOffInexact;
                case CheckMessageID.ErrorMeshInconsistentOrientation:
                    return CheckMessage.CheckMessageID.ErrorMeshInconsistentOrientation;
                case CheckMessageID.WarningGeometryNonG1:
                    return CheckMessage.CheckMessageID.WarningGeometryNonG1;
                case CheckMessageID.WarningGeometrySelfIntersects:
                    return CheckMessage.CheckMessageID.WarningGeometrySelfIntersects;
                case CheckMessageID.WarningLoopIsNotClosedProperly:
                    return CheckMessage.CheckMessageID.WarningLoopIsNotClosedProperly;
                default:
                    // Reached only for values without a case above; such an ID throws instead of
                    // being folded into Unknown.
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Reverse mapping with the same twenty-six pairs, so converting a nested ID to the
        /// unqualified enum and back yields the original ID.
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
                case CheckMessage.CheckMessageID.ErrorEdgeGeometry:
                    return CheckMessageID.ErrorEdgeGeometry;
                case CheckMessage.CheckMessageID.ErrorEdgeNonmanifold:
                    return CheckMessageID.ErrorEdgeNonmanifold;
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
                default:
                    // An undeclared numeric value in the nested enum throws here as well, with the
                    // value carried in the exception.
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
