/*
 * Declares the fixed-layout records and numeric codes that managed code shares with native meshing
 * code. Four sequential structs carry a node displacement, an entity reference, a node position
 * and a message header. The enums cover diagnostics, errors, states, projection and transformation
 * kinds. Nothing here runs any logic: the field order and the numeric value of each member are the
 * whole contract, because the other side reads raw memory and plain integers. Most enums put an
 * Unknown-style member at 0, so a zero-filled struct or default(T) reads as that member.
 */
namespace Melmedex.Common.Interop
{
    namespace ParaMeshDefines
    {
        /// <summary>
        /// Sequential layout keeps the fields in declaration order. Reordering or inserting a field
        /// shifts every later offset that the other side reads.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential)]
        public struct sDisplacement
        {
            /// <summary>
            /// An int node id followed by three doubles; with sequential layout the doubles come
            /// after this 4-byte field, subject to the runtime's default packing.
            /// </summary>
            public int lNodeId;

            public double dDx;

            public double dDy;

            public double dDz;
        }

        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential)]
        public struct sEntity
        {
            /// <summary>
            /// This is a raw pointer, so its size follows the process bitness (4 or 8 bytes), and
            /// the struct size and later offsets change with it. Managed code receives an address
            /// rather than a string and must read the characters itself.
            /// </summary>
            public global::System.IntPtr sGeometryName;

            public uint ulRefId;

            public _eEntityType eEntityType;

            /// <summary>
            /// ByValArray with SizeConst 3 stores three doubles inline inside the struct instead of
            /// a pointer to them. The managed field is still an array reference, so a new sEntity
            /// holds null here until an array is assigned.
            /// </summary>
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 3)]
            public double[] dGravityCenter;
        }

        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential)]
        public struct sNode
        {
            /// <summary>
            /// Uses the same inline three-double layout as dGravityCenter, so the native record is
            /// exactly 24 bytes.
            /// </summary>
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 3)]
            public double[] dPosition;
        }

        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential)]
        public struct sParaMeshMessage
        {
            public int lMessageLength;

            public _eMessageType eMessageType;
        }

        /// <summary>
        /// The values are implicit, running 0 to 10 in declaration order. Inserting a member
        /// anywhere but the end renumbers every member after it and breaks agreement with the
        /// native codes.
        /// </summary>
        public enum eDiagnosticItem
        {
            UnknownDiagnosticItem,
            SemiParabolicElement,
            ElementCutByDiagonal,
            ShellBetweenTwoElements,
            OverloadFacet,
            UnjoinedSecondaryEdges,
            BadNumberOfFacet,
            EdgeNotFound,
            StuckFacet,
            InconsistentConnectivity,
            Element1DWithoutProperty,
        }

        public enum eEntityType
        {
            UnknownEntity,
            /// <summary>
            /// The single entity kinds are separate bits (Body 1, Face 2, Edge 4, Vertex 8, Part
            /// 16). They combine with bitwise OR and are tested with AND.
            /// </summary>
            BodyEntity = 1,
            FaceEntity = 2,
            EdgeEntity = 4,
            VertexEntity = 8,
            /// <summary>
            /// 14 = 2 | 4 | 8, that is face, edge and vertex. For example,
            /// (AllExceptBodiesAndPartsEntities &amp; EdgeEntity) != 0 is true, while the same test
            /// with BodyEntity is false.
            /// </summary>
            AllExceptBodiesAndPartsEntities = 14,
            PartEntity = 16,
            /// <summary>
            /// 30 = 14 | 16, which adds parts to the previous mask. 255 sets all eight low bits, so
            /// it covers every single-kind bit above.
            /// </summary>
            AllExceptBodiesEntities = 30,
            AllEntities = 255,
        }

        public enum eExecutionStage
        {
            UnknownExecutionStage,
            DoExecutionStage,
            UndoExecutionStage,
            RedoExecutionStage,
        }

        public enum eFaceOffsetType
        {
            UnknownFaceOffset,
            UniformFaceOffset,
            NonUniformFaceOffset,
        }

        public enum eFunctionType
        {
            /// <summary>
            /// The sequence starts at 10, so the members run 10 to 14 and none has the value 0. A
            /// default value or a zero-filled field therefore matches no name.
            /// </summary>
            UnknownFunctionType = 10,
            LinearFunctionType,
            DoubleTangentFunctionType,
            LinearTangentFunctionType,
            TangentLinearFunctionType,
        }

        public enum eGenerationErrors
        {
            UnknownError,
            NoComponentsError,
            NoElementsError,
            MeshTransferError,
            AssociativityError,
            GeometryCreationError,
            BRepCreationError,
            ImportationError,
            AssoNodeAssignedToTwoEdgesError,
            AssoVirtualEdgesWithoutVertexError,
            AssoVirtualEdgeNotMappedError,
            AssoCannotMatchVirtualTopoError,
            AssoVertexNotOnSameBodyError,
            AssoMeshGeoNotIsoTopoologyError,
            AssoPolyPartError,
        }

        public enum eGeometryToolType
        {
            UnknownGeometryToolType,
            BasicGeometryToolType,
            SewGeometryToolType,
        }

        public enum eGeometryType
        {
            UnknownGeometryType,
            SolidGeometryType,
            SheetGeometryType,
            BeamGeometryType,
            SpringGeometryType,
        }

        public enum eMessageType
        {
            UnknowMessageType,
            FatalErrorMessageType,
            ErrorMessageType,
            WarningMessageType,
            InformationMessageType,
            QuestionMessageType,
        }

        public enum eParaMeshObjectState
        {
            UnknowState,
            NoState,
            OKState,
            ErrorState,
            OffState,
            UndefinedState,
            UpdateState,
            HalfOKState,
            OKStateHidden,
            OffStateHidden,
            UpdateFailed,
            NoStateButWithBlankSpace,
            OKStatePlus,
            BadAssociationGuessState,
        }

        public enum eProjectionMethod
        {
            UnknownProjectionMethod,
            ImmediateEdgeProjectionMethod,
            ImmediateVertexProjectionMethod,
            DirectionProjectionMethod,
            OriginalNormalProjectionMethod,
            TargetNormalProjectionMethod,
        }

        public enum eProjectionType
        {
            UnknownProjectionType,
            VertexToUnknownProjectionType,
            EdgeToUnknownProjectionType,
            FaceToUnknownProjectionType,
            /// <summary>
            /// From 11 onward, the tens digit is the source and the units digit the target, with 1
            /// vertex, 2 edge and 3 face; for example, 23 is edge to face. Only pairs whose target
            /// digit is equal to or higher than the source digit exist.
            /// </summary>
            VertexToVertexProjectionType = 11,
            VertexToEdgeProjectionType = 12,
            VertexToFaceProjectionType = 13,
            EdgeToEdgeProjectionType = 22,
            EdgeToFaceProjectionType = 23,
            FaceToFaceProjectionType = 33,
        }

        public enum ePublicationCondition
        {
            /// <summary>
            /// NoSpecificPublicationCondition is 0, so it is the value a default or zero-filled
            /// field carries.
            /// </summary>
            NoSpecificPublicationCondition,
            PublishOnlyDuringBatchMode,
        }

        public enum eResultOfExecution
        {
            eUnknownResult,
            eOKResult,
            eHalfOKResult,
            eKOResult,
        }

        public enum eRotationAxisSelection
        {
            /// <summary>
            /// Starts at 20, giving 20, 21 and 22; like eFunctionType, it has no member at 0.
            /// </summary>
            UnknownRotationAxisSelection = 20,
            TwoPointsRotationAxisSelection,
            PointVectorRotationAxisSelection,
        }

        public enum eThreeState
        {
            /// <summary>
            /// The order is 0 Unknown, 1 True, 2 False. A bool converted through int therefore does
            /// not map cleanly: false becomes 0, which reads here as UnknownState.
            /// </summary>
            UnknownState,
            TrueState,
            FalseState,
        }

        public enum eTransformationType
        {
            UnknownTransformationType,
            BasicTransformationType,
            TranslationTransformationType,
            RotationTransformationType,
            FaceOffsetTransformationType,
            EdgeOffsetTransformationType,
            ProjectionTransformationType,
        }

        public enum eTransformationTypeConstraint
        {
            /// <summary>
            /// NoConstraint is 0, so an unset constraint field means no constraint rather than an
            /// unknown one.
            /// </summary>
            NoConstraint,
            AnalyticConstraint,
            LinkConstraint,
        }

        public enum eVectorDirection
        {
            UnknownDirection,
            PositiveDirection,
            NegativeDirection,
        }

        public enum eVisibilityType
        {
            UnknownVisibility,
            HiddenVisibility,
            ShownVisibility,
            ShownTransformationsVisibility,
        }
    }
}
