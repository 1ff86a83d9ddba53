/*
 * Stores a transform tool's state: handle axis, rotate and flip flags, selection, handle,
 * principal and symmetric frames, the symmetric plane, the rotate evaluation id and frame, and the
 * radial-move and user-direction flags. It creates TransformToolProxy evaluations from itself, and
 * Clone makes a copy that shares frame and plane instances. GetObjectData writes each field under
 * a fixed name and tags TransformToolProxyDef_v1 as the type to rebuild; that proxy returns the
 * values through SetObjectData. The SelectionFrame, PrincipalFrame and SymmetricPlaneInTranslate
 * setters call Backup before changing state, and the two frame setters skip values that compare
 * Equal.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;
using System.Runtime.Serialization;

namespace OblaLio.UserInterface
{
    [Serializable]
    class TransformToolProxyDef : ToolProxyDef, ITransformToolProxyDef
    {
        /// <summary>
        /// X is also what the HandleAxis property reports when the stored value is unknown.
        /// </summary>
        ExtensibleEnum<HandleAxis> handleAxis = HandleAxis.X;
        [Obsolete]
        Matrix handleTrans = Matrix.Identity;
        bool rotate;
        Frame selectionFrame;
        Frame handleFrame;
        bool flipX = false;
        bool flipY = false;
        bool moveSymmetric = false;
        IPlane symmetricPlaneInTranslate = null;
        Frame symmetricFrameInFrontSide;
        /// <summary>
        /// Serialized as "rotateFaceId"; the frame below is serialized as "rotateFaceFrame".
        /// </summary>
        int? rotateEvaluationId = null;
        Frame rotateEvaluationFrame;
        bool isRadialMove = false;
        bool userSetDirection = false;
        Frame principalFrame = null;

        /// <summary>
        /// The definition TransformToolProxy.Create builds. Frames are stored as new Frames built from
        /// the values given, as the frame setters store them, so later changes to the caller's frames
        /// do not reach the definition.
        /// </summary>
        public TransformToolProxyDef(IStoredSelectionDef parent, IMoniker<IEvaluation> anchor, Point3D? anchorPoint, IMoniker<IEvaluation> endMoniker, Point3D? endPoint, IDerivedValue derivedValue,
            HandleAxis handleAxis, bool rotate, IFrame selectionFrame, IFrame handleFrame, bool flipX, bool flipY,
            bool moveSymmetric, IPlane symmetricPlaneInTranslate, IFrame symmetricFrameInFrontSide,
            int? rotateEvaluationId, IFrame rotateEvaluationFrame, bool isRadialMove, bool userSetDirection, IFrame principalFrame)
            : base(parent, anchor, anchorPoint, endMoniker, endPoint, derivedValue)
        {
            this.handleAxis = handleAxis;
            this.rotate = rotate;
            this.selectionFrame = CopyFrame(selectionFrame);
            this.handleFrame = CopyFrame(handleFrame);
            this.flipX = flipX;
            this.flipY = flipY;
            this.moveSymmetric = moveSymmetric;
            this.symmetricPlaneInTranslate = symmetricPlaneInTranslate;
            this.symmetricFrameInFrontSide = CopyFrame(symmetricFrameInFrontSide);
            this.rotateEvaluationId = rotateEvaluationId;
            this.rotateEvaluationFrame = CopyFrame(rotateEvaluationFrame);
            this.isRadialMove = isRadialMove;
            this.userSetDirection = userSetDirection;
            this.principalFrame = CopyFrame(principalFrame);
        }

        /// <summary>
        /// Builds a new Frame from the origin and X and Y directions, and keeps null as null, so
        /// the constructor accepts any frame argument as optional.
        /// </summary>
        static Frame CopyFrame(IFrame frame)
        {
            return frame == null ? null : new Frame(frame.Origin, frame.DirX, frame.DirY);
        }

        /// <summary>
        /// Frame and plane references are shared with other, not copied. The setters replace a
        /// field with a new Frame rather than altering the shared one, so a set on the clone leaves
        /// the source's frame in place.
        /// </summary>
        protected TransformToolProxyDef(TransformToolProxyDef other)
            : base(other)
        {
            this.handleAxis = other.handleAxis;
            this.rotate = other.rotate;
            this.selectionFrame = other.selectionFrame;
            this.handleFrame = other.handleFrame;
            this.flipX = other.flipX;
            this.flipY = other.flipY;
            this.moveSymmetric = other.moveSymmetric;
            this.symmetricPlaneInTranslate = other.symmetricPlaneInTranslate;
            this.symmetricFrameInFrontSide = other.symmetricFrameInFrontSide;
            this.rotateEvaluationId = other.rotateEvaluationId;
            this.rotateEvaluationFrame = other.rotateEvaluationFrame;
            this.isRadialMove = other.isRadialMove;
            this.userSetDirection = other.userSetDirection;
            this.principalFrame = other.principalFrame;
        }

        /// <summary>
        /// The fields keep their initial values until SetObjectData copies in the deserialized
        /// ones.
        /// </summary>
        protected internal TransformToolProxyDef(IDeserializationProxy proxy) : base(proxy)
        {
        }

        /// <summary>
        /// Hides the base method with a typed result; the cast assumes the evaluation came from
        /// CreateEvaluation.
        /// </summary>
        public new ITransformToolProxy GetEvaluation(IEvalContext context)
        {
            return (ITransformToolProxy)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new TransformToolProxy(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new TransformToolProxyDef(this);
        }

        public HandleAxis HandleAxis
        {
            // An unknown stored axis reads as X, matching the field's default.
            get { return this.handleAxis.HasUnknownValue ? HandleAxis.X : this.handleAxis.Value; }
        }

        public bool IsRotate
        {
            get { return this.rotate; }
        }

        public IFrame SelectionFrame
        {
            get { return this.selectionFrame; }
            set
            {
                // A null current frame always takes the new value. The value itself must not be
                // null, since its Origin is read below.
                if ((object)this.selectionFrame != null && FrameBase.CompareFrames(this.selectionFrame, value) == GeometryComparison.Equal)
                    return;
                // Backup runs only when the frame actually changes, before the field is replaced.
                Backup();
                this.selectionFrame = new Frame(value.Origin, value.DirX, value.DirY);
            }
        }

        public IFrame HandleFrame
        {
            get { return this.handleFrame; }
        }

        public IFrame PrincipalFrame
        {
            get { return this.principalFrame; }
            set
            {
                // Same rule as SelectionFrame: skip equal frames, otherwise Backup, then store a
                // new Frame.
                if ((object)this.principalFrame != null && FrameBase.CompareFrames(this.principalFrame, value) == GeometryComparison.Equal)
                    return;
                Backup();
                this.principalFrame = new Frame(value.Origin, value.DirX, value.DirY);
            }
        }

        public bool FlipX
        {
            get { return this.flipX; }
        }

        public bool FlipY
        {
            get { return this.flipY; }
        }

        public bool IsMoveSymmetric
        {
            get { return this.moveSymmetric; }
        }

        public IPlane SymmetricPlaneInTranslate
        {
            get { return this.symmetricPlaneInTranslate; }
            // Unlike the frame setters, this one keeps the caller's instance.
            set
            {
                // There is no equality check here, so Backup runs on every set, including a set to
                // null or to the same plane.
                Backup();
                this.symmetricPlaneInTranslate = value;
            }
        }

        public IFrame SymmetricFrameInFrontSide
        {
            get { return this.symmetricFrameInFrontSide; }
        }
        public int? RotateEvaluationId
        {
            get { return this.rotateEvaluationId; }
        }

        public IFrame RotateEvaluationFrame
        {
            get { return this.rotateEvaluationFrame; }
        }

        public bool IsRadialMove
        {
            get { return this.isRadialMove; }
        }

        public bool UserSetDirection
        {
            get { return this.userSetDirection; }
        }

        #region ISerializable Members

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The names written here are the keys TransformToolProxyDef_v1.Deserialize reads.
            info.AddValue("handleAxis", this.handleAxis);
            info.AddValue("rotate", this.rotate);
            info.AddValue("selectionFrame", this.selectionFrame);
            info.AddValue("handleFrame", this.handleFrame);
            info.AddValue("flipX", this.flipX);
            info.AddValue("flipY", this.flipY);
            info.AddValue("moveSymmetric", this.moveSymmetric);
            info.AddValue("symmetricPlaneInTranslate", this.symmetricPlaneInTranslate);
            info.AddValue("symmetricFrameInFrontSide", this.symmetricFrameInFrontSide);
            // The rotate evaluation id and frame are written as "rotateFaceId" and
            // "rotateFaceFrame", the names the proxy's fields use.
            info.AddValue("rotateFaceId", this.rotateEvaluationId);
            info.AddValue("rotateFaceFrame", this.rotateEvaluationFrame);
            info.AddValue("isRadialMove", this.isRadialMove);
            info.AddValue("userSetDirection", this.userSetDirection);
            info.AddValue("principalFrame", this.principalFrame);
            // Tags the data so that deserialization builds TransformToolProxyDef_v1 first; that
            // proxy then fills this class.
            DeserializationProxy.SetType(info, typeof(TransformToolProxyDef_v1));
        }

        /// <summary>
        /// Frames from the proxy are stored as given, without passing through CopyFrame.
        /// </summary>
        internal void SetObjectData(TransformToolProxyDef_v1 data)
        {
            this.handleAxis = data.handleAxis;
            this.rotate = data.rotate;
            this.selectionFrame = data.selectionFrame;
            this.handleFrame = data.handleFrame;
            this.flipX = data.flipX;
            this.flipY = data.flipY;
            this.moveSymmetric = data.moveSymmetric;
            this.symmetricPlaneInTranslate = data.symmetricPlaneInTranslate;
            this.symmetricFrameInFrontSide = data.symmetricFrameInFrontSide;
            this.rotateEvaluationId = data.rotateFaceId;
            this.rotateEvaluationFrame = data.rotateFaceFrame;
            this.isRadialMove = data.isRadialMove;
            this.userSetDirection = data.userSetDirection;
            this.principalFrame = data.principalFrame;
        }

        #endregion
    }
}
