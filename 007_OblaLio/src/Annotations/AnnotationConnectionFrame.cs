#pragma warning disable 1591
#if DOCUMENT_INTERNAL
#pragma warning disable 1573
#endif

#region Using directives

using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Collections;

#endregion

namespace OblaLio.Annotations
{
    #region AnnotationConnectionFrame

    /// <summary>
    /// Represents the position of an <see cref="IAnnotation"/> object attached to another <see cref="IAnnotation"/> object.
    /// </summary>
    [Serializable]
    public sealed class AnnotationConnectionFrame : EvaluatedAnnotationFrameBase
    {
        private readonly IAnnotationConnectPointTag connectTag;
        private readonly IEvaluatedAnnotationFrame baseFrame;

        private AnnotationConnectionFrame(IAnnotationConnectPointTag connectTag, IEvaluatedAnnotationFrame baseFrame)
        {
            this.connectTag = connectTag;
            this.baseFrame = baseFrame;
        }

        private AnnotationConnectionFrame()
        {
        }

        private static IEvaluatedAnnotationFrame GetBaseFrame(IAnnotation parent, IEvaluatedAnnotationFrame baseFrame)
        {
            while (true)
            {
                if (baseFrame == null)
                    baseFrame = AnnotationFrameFactory.CreateFreeFrame(parent, Frame.World);
                else if (baseFrame is AnnotationConnectionFrame connectionFrame)
                {
                    baseFrame = connectionFrame.baseFrame;
                    continue;
                }
                break;
            }
            return baseFrame;
        }

        /// <summary>
        /// Determines whether a particular base frame can be specified for the CreateAndShiftLocation() and CreateAndPreserveLocation() methods.
        /// </summary>
        /// <param name="baseFrame">The frame to be checked.</param>
        /// <returns>Returns true if the frame is supported as a base frame, otherwise false.</returns>
        public static bool IsSupportedFrame(IEvaluatedAnnotationFrame baseFrame)
        {
            if (baseFrame == null)
                return false;
            if (baseFrame is LeaderCurveNoteFrame)
                return false;
            return true;
        }

        /// <summary>
        /// Returns the Frame of the object that is attached to the connector. If the connector is null, this will be the same as the BaseFrame.
        /// </summary>
        public IEvaluatedAnnotationFrame BaseFrame
        {
            get { return baseFrame; }
        }

        /// <summary>
        /// Creates an AnnotationConnectionFrame based on the given base frame and connector, adjusting the base frame as necessary to attach to the connector.
        /// </summary>
        /// <param name="parent">The annotation that this frame will belong to</param>
        /// <param name="baseFrame">The frame of the object that the connector is attached to, or null to use the default value of the World frame at the origin</param>
        /// <param name="connectTag">The connector, or null if the position should not be relative to the baseFrame</param>
        /// <returns>The new frame.</returns>
        public static AnnotationConnectionFrame CreateAndShiftLocation(IAnnotation parent, IEvaluatedAnnotationFrame baseFrame, IAnnotationConnectPointTag connectTag)
        {
            baseFrame = GetBaseFrame(parent, baseFrame);
            if (connectTag != null && (parent == null || connectTag.TryEvaluateOuterPoint(parent, out _)))
                return new AnnotationConnectionFrame(connectTag, baseFrame);
            return null;
        }

        /// <summary>
        /// Creates an AnnotationConnectionFrame based on the given base frame and connector, preserving the world position when the connection is made.
        /// </summary>
        /// <param name="parent">The annotation that this frame will belong to</param>
        /// <param name="baseFrame">The frame of the object that the connector is attached to, or null to use the default value of the World frame at the origin</param>
        /// <param name="connectTag">The connector, or null if the position should not be relative to the baseFrame</param>
        /// <returns>The new frame. May be null or other un-connected frame where doing so would move the annotation in the world</returns>
        public static IEvaluatedAnnotationFrame CreateAndPreserveLocation(IAnnotation parent, IEvaluatedAnnotationFrame baseFrame, IAnnotationConnectPointTag connectTag)
        {
            if (baseFrame == null)
                baseFrame = GetBaseFrame(parent, baseFrame);

            IFrame currentWorldFrame = baseFrame.EvaluatedObject(parent);
            if (currentWorldFrame == null)
                return CreateAndShiftLocation(parent, baseFrame, connectTag);
            return CreateAndShiftLocation(parent, baseFrame, connectTag)?.CopyAndSetForm(currentWorldFrame, parent, null);
        }

        /// <summary>
        /// Replaces an existing AnnotationConnectionFrame with an equivalent frame not based on the connection, preserving the world position the annotation would be in.
        /// </summary>
        /// <param name="parent">The annotation to modify</param>
        /// <param name="oldFrame">The frame to use as a base to build from if no frame already exists</param>
        /// <returns>The new frame.</returns>
        public static IEvaluatedAnnotationFrame RemoveAndPreserveLocation(IAnnotation parent, IEvaluatedAnnotationFrame oldFrame)
        {
            IEvaluatedAnnotationFrame baseFrame = GetBaseFrame(parent, oldFrame);
            // Return the oldFrame if the baseFrame is the oldFrame or if the new baseFrame is null.
            if (oldFrame == baseFrame || baseFrame == null)
                return oldFrame;

            IFrame currentWorldFrame = oldFrame.EvaluatedObject(parent);
            if (currentWorldFrame == null)
                return baseFrame;
            return baseFrame.CopyAndSetForm(currentWorldFrame, parent, null);
        }

        public override void OnAnnotationUpdatedOutsideCommand(IAnnotation owner)
        {
            base.OnAnnotationUpdatedOutsideCommand(owner);
            if (owner != null)
                owner.Update();
        }

        protected override IFrame DoGetEvaluatedObject(IAnnotation parent)
        {
            if (baseFrame == null)
                return null;
            IFrame baseEvaluatedFrame = baseFrame.EvaluatedObject(parent);
            if (baseEvaluatedFrame == null)
                return null;

            if (!connectTag.TryEvaluateOuterPoint(parent, out Point3D connectPoint) || connectPoint == Point3D.Origin)
                return baseEvaluatedFrame;

            // Join frames: keep world orientation but make the world origin line up with the connector
            Matrix transformToModel = Annotation.CreateTransformToModel(parent.TransformToModelScale, baseEvaluatedFrame);
            Point3D connectPointInModel = transformToModel * connectPoint;
            Point3D originInModel = transformToModel * Point3D.Origin;
            Matrix joinedTransformToModel = Matrix.CreateTranslation(originInModel - connectPointInModel) * transformToModel;
            return new Frame(Frame.World, joinedTransformToModel);
        }

        protected override ICollection<IEvaluation> DoGetDeterminants(IAnnotation parent)
        {
            if (baseFrame == null)
                return base.DoGetDeterminants(parent);

            // Return the determinants of children and this node.
            ICollection<IEvaluation> children = baseFrame.Determinants(parent);
            return ListHelper.CreateNonNull(Walk.Over<IEvaluation>(base.DoGetDeterminants(parent), children));
        }

        public override bool IsDependentOn(IAnnotation owner, IEvaluation possibleDeterminant)
        {
            if (base.IsDependentOn(owner, possibleDeterminant))
                return true;

            // Return whether children are dependent on this node.
            if (baseFrame != null && baseFrame.IsDependentOn(owner, possibleDeterminant))
                return true;
            return false;
        }

        // Creates a copy based on the given remap delegate.
        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IEvaluatedAnnotationFrame copy)
        {
            if (baseFrame == null)
                return TryGetHelper.Failed(out copy);
            if (baseFrame.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out IEvaluatedAnnotationFrame baseFrameChild))
            {
                copy = new AnnotationConnectionFrame(connectTag, baseFrameChild);
                return true;
            }
            return TryGetHelper.Failed(out copy);
        }

        // Creates a copy based on the given remap delegate.
        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IEvaluatedAnnotationFrame copy)
        {
            if (baseFrame == null)
                return TryGetHelper.Failed(out copy);
            if (baseFrame.TryCreateRemappedCopy(remapDelegate, out IEvaluatedAnnotationFrame baseFrameChild))
            {
                copy = new AnnotationConnectionFrame(connectTag, baseFrameChild);
                return true;
            }
            return TryGetHelper.Failed(out copy);
        }

        protected override bool IsRelativeToReferenceCore(IAnnotation owner)
        {
            if (baseFrame == null)
                return false;
            return baseFrame.IsRelativeToReference(owner);
        }

        protected override bool CanBeRotatedCore(IAnnotation owner)
        {
            if (baseFrame == null)
                return true;
            return baseFrame.CanBeRotated(owner);
        }

        protected override bool CanBeTranslatedCore(IAnnotation owner)
        {
            if (baseFrame == null)
                return true;
            return baseFrame.CanBeTranslated(owner);
        }

        // Returns a copy of the frame with a possibly different form.
        protected override EvaluatedAnnotationFrameBase DoCopyAndSetForm(IFrame frame, IAnnotation owner, double? selectionEps)
        {
            if (frame == null || owner == null)
                return this;

            IEvaluatedAnnotationFrame resultingFrame = baseFrame;
            if (resultingFrame == null)
                resultingFrame = AnnotationFrameFactory.CreateFreeFrame(owner, frame);

            if (!connectTag.TryEvaluateOuterPoint(owner, out Point3D connectPoint) || connectPoint == Point3D.Origin)
                return new AnnotationConnectionFrame(connectTag, resultingFrame.CopyAndSetForm(frame, owner, selectionEps));


            //Create Transform Matrix for our specified frame and connect point
            Matrix transformToModel = Annotation.CreateTransformToModel(owner.TransformToModelScale, frame);
            Point3D transformedConnectPoint = transformToModel * connectPoint;
            Point3D originPoint = transformToModel * Point3D.Origin;
            Matrix transformConnectPointToOrigin = Matrix.CreateTranslation(transformedConnectPoint - originPoint) * transformToModel;

            //Create orientation from Transform Matrix and try to set to the base frame
            Frame frameWithConnectPoitAsOrigin = new Frame(Frame.World, transformConnectPointToOrigin);
            IEvaluatedAnnotationFrame newFrame = resultingFrame.CopyAndSetForm(frameWithConnectPoitAsOrigin, owner, selectionEps);

            //Unable to update base word frame, revert to previous base.
            if (newFrame == null)
                return this;

            return new AnnotationConnectionFrame(connectTag, newFrame);
        }
    };

    [Serializable]
    internal class StubAnnotationConnectPointTag : ExtensibleData, IAnnotationConnectPointTag
    {
        protected StubAnnotationConnectPointTag()
        {
        }

        /// <summary>
        /// See IMergable&lt;IAnnotationConnectPointTag&gt;.Equals().
        /// </summary>
        public bool Equals(IAnnotationConnectPointTag other)
        {
            if (this == other)
                return true;
            if (other == null)
                return false;
            if (this.GetType() != other.GetType()) //note: the point of this line is to ensure that the next line has valid casts; it shouldn't be removed despite how it may look
                return false;

            return SameXmlUnknownData(other as StubAnnotationConnectPointTag);
        }

        /// <summary>
        ///  Attempts to get the point on the Annotation outside of the extents
        /// </summary>
        /// <param name="parent">The Annotation</param>
        /// <param name="point">The resulting point</param>
        /// <returns>True if the point can be successfully evaluated, else false.</returns>
        public bool TryEvaluateOuterPoint(IAnnotation parent, out Point3D point)
        {
            return TryGetHelper.Failed(out point);
        }

        /// <summary>
        /// Attempts to get the point on the Annotation inside the extents
        /// </summary>
        /// <param name="parent">The Annotation</param>
        /// <param name="point">The resulting point</param>
        /// <returns>True if the point can be successfully evaluated, else false.</returns>
        public bool TryEvaluateInnerPoint(IAnnotation parent, out Point3D point)
        {
            return TryGetHelper.Failed(out point);
        }
    }

    #endregion
}
