/*
 * Places a note frame at a point on a dimension's leader curve and builds the coordinate frame the
 * note is drawn in. The leader curve comes either from a stored moniker or, when none is stored,
 * from the owner's nearest ancestor (or itself) that has a dimension curve. An interval offset
 * picks the curve parameter, and the curve is evaluated there. A stored rendering shift, angle and
 * pair of shifts then place and orient the note. Dragging projects the new origin back onto the
 * curve and stores a new offset in a clone. The remap methods build copies whose moniker points
 * into a new context. The rendering shift and default shoulder position are not serialized, so a
 * deserialized frame starts without them.
 */
using System;
using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.Xml;
using OblaLio.Xml.Serialization;

using AnalysisTypes = System.Collections.Generic.ICollection<OblaLio.IEvaluation>;

namespace OblaLio.Annotations
{
    [Serializable]
    public class LeaderCurveNoteFrame : EvaluatedAnnotationFrameBase, IDimensionCurveNoteFrame
    {
        // Serialized Members
        IMoniker<IEvaluationWithDimensionCurve> leaderMoniker = null;
        /// <summary>
        /// Null makes GetIntervalOffset fall back to a new SymmetricIntervalOffset(0.5) on each
        /// call.
        /// </summary>
        IIntervalOffset intervalOffset = null;
        DimensionShoulderData? shoulderData = null;

        /// <summary>
        /// These three are set together by SetShiftedOrigin and used only for rotated frames: the
        /// rotation axis runs through the shifted point, moved horzShift along the curve frame's
        /// DirX and vertShift along DirY, parallel to DirZ.
        /// </summary>
        double angle;
        double horzShift;
        double vertShift;

        /// <summary>
        /// Not persisted, so after deserialization this is null until it is set again.
        /// </summary>
        [NonSerialized]
        DimensionShoulderPosition? defaultDimensionShoulderPosition = null;
        /// <summary>
        /// The copy keeps every other field; a null offset stays null, so the copy also falls back
        /// to the default offset.
        /// </summary>
        public IDimensionCurveNoteFrame GetReversedCopy()
        {
            return new LeaderCurveNoteFrame(this, intervalOffset?.GetReversedCopy());
        }

        /// <summary>
        /// Vector from the evaluated point on the curve to the origin set by SetShiftedOrigin; it
        /// is not persisted, so a deserialized frame starts at Vector.Zero.
        /// </summary>
        [NonSerialized]
        Vector renderingOriginShift = Vector.Zero;

        /// <summary>
        /// Used for reversed copies; the rendering shift and default shoulder position are
        /// carried over.
        /// </summary>
        protected LeaderCurveNoteFrame(LeaderCurveNoteFrame other, IIntervalOffset offset)
            : base(other)
        {
            leaderMoniker = other.leaderMoniker;
            intervalOffset = offset;
            shoulderData = other.shoulderData;
            angle = other.angle;
            horzShift = other.horzShift;
            vertShift = other.vertShift;
            renderingOriginShift = other.renderingOriginShift;
            defaultDimensionShoulderPosition = other.defaultDimensionShoulderPosition;
        }

        /// <summary>
        /// The argument checks throw before any field is set. If the owner's master already
        /// resolves upward to this leader curve, no moniker is stored and the frame follows the
        /// owner's parent; any other curve is pinned by its moniker.
        /// </summary>
        public LeaderCurveNoteFrame(IAnnotation owner, IEvaluationWithDimensionCurve leaderCurve)
        {
            Argument.IsNotNull("leaderCurve", leaderCurve);
            Argument.IsNotNull("owner", owner);

            if (((IEvaluation)Occurrence.GetMaster(owner)).GetParentOrSelf<IEvaluationWithDimensionCurve>() == leaderCurve)
            {
                leaderMoniker = null;
            }
            else
            {
                leaderMoniker = leaderCurve.Moniker;
            }

            intervalOffset = null;
            shoulderData = null;
        }

        public LeaderCurveNoteFrame(IAnnotation owner, IEvaluationWithDimensionCurve leaderCurve, IIntervalOffset offset)
            : this(owner, leaderCurve)
        {
            intervalOffset = offset;
        }

        /// <summary>
        /// Hides the base member with new and delegates to the four-argument constructor.
        /// </summary>
        public new IDimensionCurveNoteFrame CreateInstance(IAnnotation owner, IEvaluationWithDimensionCurve leaderCurve, IIntervalOffset offset, IDimensionCurveNoteFrame other)
        {
            return new LeaderCurveNoteFrame(owner, leaderCurve, offset, other);
        }

        /// <summary>
        /// Shoulder data is carried over from any IDimensionCurveNoteFrame, but the rendering shift
        /// only from another LeaderCurveNoteFrame; angle and the two shifts are left at zero.
        /// </summary>
        public LeaderCurveNoteFrame(IAnnotation owner, IEvaluationWithDimensionCurve leaderCurve, IIntervalOffset offset, IDimensionCurveNoteFrame other)
            : this(owner, leaderCurve, offset)
        {
            if (other != null)
            {
                shoulderData = other.ShoulderData;

                if (other is LeaderCurveNoteFrame otherLeaderFrame)
                {
                    renderingOriginShift = otherLeaderFrame.renderingOriginShift;
                }
            }
        }

        /// <summary>
        /// Copies every field, including the non-serialized ones; with a null source all fields
        /// keep their defaults.
        /// </summary>
        protected LeaderCurveNoteFrame(LeaderCurveNoteFrame other)
            : base(other)
        {
            if (other != null)
            {
                leaderMoniker = other.leaderMoniker;
                intervalOffset = other.intervalOffset;
                shoulderData = other.shoulderData;

                angle = other.angle;
                horzShift = other.horzShift;
                vertShift = other.vertShift;
                renderingOriginShift = other.renderingOriginShift;

                defaultDimensionShoulderPosition = other.defaultDimensionShoulderPosition;
            }
        }

        protected LeaderCurveNoteFrame()
        {
        }

        /// <summary>
        /// The clone gets the same moniker and offset object references, so callers that change the
        /// offset (as DoCopyAndSetForm does) replace the field rather than mutate the object.
        /// </summary>
        LeaderCurveNoteFrame Clone()
        {
            return new LeaderCurveNoteFrame(this);
        }

        /// <summary>
        /// After the annotation changes, the dimension graphics of an enclosing dimension
        /// presentation are updated; nothing happens for a null owner or when there is no such
        /// presentation or graphics.
        /// </summary>
        void OnUpdated(IAnnotation owner)
        {
            if (owner != null)
            {
                if (((IEvaluation)owner).Parent is IDimensionPresentation dimensionPresentation && dimensionPresentation.DimensionGraphics != null)
                    ((IEvaluation)dimensionPresentation.DimensionGraphics).Update();
            }
        }

        public override void OnAnnotationUpdated(IAnnotation owner)
        {
            base.OnAnnotationUpdated(owner);
            OnUpdated(owner);
        }

        public override void OnAnnotationUpdatedOutsideCommand(IAnnotation owner)
        {
            base.OnAnnotationUpdatedOutsideCommand(owner);
            OnUpdated(owner);
        }


        /// <summary>
        /// Returns this unchanged when the leader curve cannot be resolved. Otherwise the requested
        /// origin is projected onto the trimmed curve, and the current (or default) offset is
        /// copied with that parameter against the curve's interval, so the note snaps to the curve.
        /// </summary>
        protected override EvaluatedAnnotationFrameBase DoCopyAndSetForm(IFrame frame, IAnnotation owner, double? selectionEps)
        {
            IEvaluationWithDimensionCurve leaderCurveEval;
            IFrame leaderCurveFrame;
            ITrimmedCurve trimCurve;

            // Select nearest point
            if (!TryGetData(owner, out leaderCurveEval, out trimCurve, out leaderCurveFrame))
                return this;

            ICurveEvaluation nearest = trimCurve.ProjectPointToCurve(frame.Origin);

            IIntervalOffset offset = this.GetIntervalOffset(owner).CopyAndSetOffset(trimCurve.Interval, nearest.Param);

            var copy = this.Clone();
            copy.intervalOffset = offset;
            return copy;
        }

        /// <summary>
        /// Falls back to Frame.World when no point on the curve can be computed. Ordinate
        /// dimensions always get the rotated frame; other dimensions get an unrotated frame when
        /// horizontal text is enforced or the detail settings ask for it, and the rotated frame
        /// otherwise.
        /// </summary>
        protected override IFrame DoGetEvaluatedObject(IAnnotation parent)
        {
            IEvaluationWithDimensionCurve leaderCurveEval;
            IFrame leaderCurveFrame;
            ITrimmedCurve trimCurve;
            Point3D point;

            if (!TryGetGeometry(parent, out leaderCurveEval, out trimCurve, out leaderCurveFrame, out point))
                return Frame.World;

            IDetailSettings ds = DetailSettingsHelper.GetSettings(leaderCurveEval);

            IFrame frame = Frame.World;

            if (leaderCurveEval.Dimension != null && leaderCurveEval.Dimension is IOrdinateDimension)
            {
                // With angle 0 the rotation is the identity, so the frame is just the shifted
                // point with the curve frame's DirX and DirY; a nonzero angle turns it about the
                // axis through the point moved by horzShift and vertShift.
                Matrix m = Matrix.CreateRotationAboutAxis(new Line(point + renderingOriginShift + horzShift*leaderCurveFrame.DirX + vertShift * leaderCurveFrame.DirY, leaderCurveFrame.DirZ), angle);
                frame = new Frame(new Frame(point + renderingOriginShift, leaderCurveFrame.DirX, leaderCurveFrame.DirY), m);
            }
            else
            {
                // The enforcement check is told whether the dimension is linear; only when it
                // returns false are the detail settings consulted.
                bool dimensionTextIsHorizontal = parent.EnforceHorizontalDimensionText(leaderCurveEval.Dimension is ILinearDimension);
                if (dimensionTextIsHorizontal == false)
                {
                    dimensionTextIsHorizontal = ds.DimensionTextIsHorizontal;
                }

                if (dimensionTextIsHorizontal == true)
                {
                    frame = new Frame(point + renderingOriginShift, leaderCurveFrame.DirX, leaderCurveFrame.DirY);
                }
                else
                {
                    Matrix m = Matrix.CreateRotationAboutAxis(new Line(point + renderingOriginShift + horzShift * leaderCurveFrame.DirX + vertShift * leaderCurveFrame.DirY, leaderCurveFrame.DirZ), angle);
                    frame = new Frame(new Frame(point + renderingOriginShift, leaderCurveFrame.DirX, leaderCurveFrame.DirY), m);
                }
            }
            return frame;
        }

        /// <summary>
        /// Bridges the base signature to the protected overload that yields an
        /// IDimensionCurveNoteFrame.
        /// </summary>
        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IEvaluatedAnnotationFrame copy)
        {
            // The result of the inner call is returned; on failure the copy is null.
            bool result = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out IDimensionCurveNoteFrame frameCopy);
            copy = frameCopy;
            return result;
        }

        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IEvaluatedAnnotationFrame copy)
        {
            bool result = TryCreateRemappedCopy(remapDelegate, out IDimensionCurveNoteFrame frameCopy);
            copy = frameCopy;
            return result;
        }

      
        /// <summary>
        /// The leader curve is added as a determinant alongside the base ones, so changes to the
        /// curve re-evaluate this frame.
        /// </summary>
        protected override AnalysisTypes DoGetDeterminants(IAnnotation parent)
        {
            AnalysisTypes baseDeterminants = base.DoGetDeterminants(parent);
            AnalysisTypes thisDeterminants = DerivedGeometryHelper.CreateSingleDeterminantCollection(GetLeaderCurve(parent));
            return CombineDeterminantCollections(baseDeterminants, thisDeterminants);
        }

        public override bool IsValid(IDocument doc)
        {
            if (!base.IsValid(doc))
                return false;

            // A null moniker means the curve is found through the owner, so only the base validity
            // matters.
            if (leaderMoniker == null)
                // there's no way for this to be automatically remaped because the leader is the parent.
                return true;

            return leaderMoniker.IsResolvable(doc, null);
        }

        #region " Update "
        public override bool Update(IAnnotationDef def)
        {
            if (!base.Update(def))
                return false;

            return true;
        }
        #endregion

        /// <summary>
        /// Without a moniker the frame depends on its owner itself; with one, it depends only on a
        /// dimension-curve evaluation the moniker resolves to.
        /// </summary>
        public override bool IsDependentOn(IAnnotation owner, IEvaluation possibleDeterminant)
        {
            if (base.IsDependentOn(owner, possibleDeterminant))
                return true;

            if (this.leaderMoniker == null)
            {
                return owner == possibleDeterminant;
            }

            if (possibleDeterminant is IEvaluationWithDimensionCurve possibleCurve)
            {
                return this.leaderMoniker.ResolvesTo(possibleCurve);
            }
            return false;
        }

        /// <summary>
        /// Anything that is not an IDimensionCurveNoteFrame casts to null and so compares unequal.
        /// </summary>
        public override bool Equals(IEvaluatedAnnotationFrame other)
        {
            return Equals(other as IDimensionCurveNoteFrame);
        }

        IEvaluatedAnnotationFrame ICloneable<IEvaluatedAnnotationFrame>.Clone()
        {
            return Clone();
        }

        public DimensionShoulderPosition? DefaultShoulderPosition
        {
            get => this.defaultDimensionShoulderPosition;
            set => this.defaultDimensionShoulderPosition = value;
        }

        public DimensionShoulderData? ShoulderData
        {
            get { return this.shoulderData; }
            set { this.shoulderData = value; }
        }

        /// <summary>
        /// Shoulders cannot be dragged while an inside proportion exists. For a straight leader, a
        /// drag parallel to the line is refused; for curved leaders, or when the curve cannot be
        /// resolved, the drag is allowed.
        /// </summary>
        public bool CanDragShoulder(IAnnotation owner, Point3D leftShoulderPoint, Point3D rightShoulderPoint)
        {
            TryGetInsideAndOutsideParameters(owner, out double? inside, out _);
            if (inside != null)
                return false;

            Direction dragDir = (rightShoulderPoint - leftShoulderPoint).Direction;
            if (this.TryGetData(owner, out var curveEval, out var curve, out var _))
            {
                if (curve.GetCurve<ILine>() != null)
                {
                    // For lines, we only allow you to drag the shoulders if you aren't dragging along the shoulder direction.
                    Direction curveDir = (curve.StartPoint - curve.EndPoint).Direction;
                    return !curveDir.IsParallelTo(dragDir);
                }
                else
                    return true;
            }

            // Always allow it if we don't have a leaderCurve...
            return true;
        }

        /// <summary>
        /// The result is never null: a stored offset is returned as is, otherwise a fresh default
        /// is built.
        /// </summary>
        public IIntervalOffset GetIntervalOffset(IAnnotation owner)
        {
            if (intervalOffset != null)
            {
                return intervalOffset;
            }

            IIntervalOffset offset = new SymmetricIntervalOffset(0.5);
            return offset;
        }

        /// <summary>
        /// When the curve cannot be resolved, the outputs are insideProportion 0.5 and
        /// outsideParameter null, and the method returns false.
        /// </summary>
        public bool TryGetInsideAndOutsideParameters(IAnnotation owner, out double? insideProportion, out double? outsideParameter)
        {
            if (!TryGetData(owner, out IEvaluationWithDimensionCurve curveEval, out ITrimmedCurve curve, out IFrame curveFrame))
            {
                insideProportion = 0.5;
                outsideParameter = null;
                return false;
            }

            IIntervalOffset offset = this.GetIntervalOffset(owner);

            // Starts true when there is no dimension; otherwise it is true only when the master
            // dimension's definition was created before major release 40, which selects the older
            // offset calculations.
            bool createdInV39 = true;
            
            if (curveEval != null && curveEval.Dimension != null)
                createdInV39 = (((IVersionedDefinition)Occurrence.GetMaster(curveEval).Dimension.Definition).CreatedInVersion < (BuildVersion.MajorReleaseVersions)40);

            if (createdInV39)
            {
                insideProportion = offset.TryGetInsideProportion_Old_Obsoleted(curve.Interval);
                outsideParameter = offset.TryGetOutsideParameter_Old_Obsoleted(curve.Interval);
            }
            else
            {
                insideProportion = offset.TryGetInsideProportion(curve.Interval);
                outsideParameter = offset.TryGetOutsideParameter(curve.Interval);
            }

            return true;
        }

        public bool TryGetPointOnCurve(IAnnotation owner, out Point3D point)
        {
            return TryGetGeometry(owner, out _, out _, out _, out point);
        }

        /// <summary>
        /// The shift is stored relative to the current point on the curve, so it follows the note
        /// when the offset later moves it. Example: point (10,0,0) and shiftedOrigin (12,3,0) give
        /// a shift of (2,3,0); if the point later moves to (20,0,0), the origin is (22,3,0). If no
        /// point can be found, nothing changes, including angle and shifts.
        /// </summary>
        public void SetShiftedOrigin(IAnnotation owner, Point3D shiftedOrigin, double angle, double horzShift, double vertShift) 
        {
            if (!TryGetPointOnCurve(owner, out Point3D point))
                return;

            this.renderingOriginShift = shiftedOrigin - point;

            this.angle = angle;
            this.horzShift = horzShift;
            this.vertShift = vertShift;
        }

        /// <summary>
        /// Unlike the constructor, which compares against the owner's master, the upward search
        /// here starts from the owner itself.
        /// </summary>
        protected IEvaluationWithDimensionCurve GetLeaderCurve(IAnnotation owner)
        {
            if (owner == null)
                return null;
            if (this.leaderMoniker != null)
            {
                return this.leaderMoniker.Resolve(((IEvaluation)owner).Context);
            }
            return ((IEvaluation)owner).GetParentOrSelf<IEvaluationWithDimensionCurve>();
        }

        /// <summary>
        /// Fails when the curve cannot be resolved, is invalid, or lacks a dimension curve or
        /// frame; in the last case the out values may still be filled even though false is
        /// returned.
        /// </summary>
        bool TryGetData(IAnnotation owner, out IEvaluationWithDimensionCurve leaderCurveEval, out ITrimmedCurve trimCurve, out IFrame frame)
        {
            leaderCurveEval = GetLeaderCurve(owner);
            if (leaderCurveEval == null)
            {
                trimCurve = null;
                frame = null;
                return false;
            }

            if (!leaderCurveEval.IsValid)
            {
                trimCurve = null;
                frame = null;
                return false;
            }

            trimCurve = leaderCurveEval.DimensionCurve;
            frame = leaderCurveEval.Frame;

            return trimCurve != null && frame != null;
        }

      

        /// <summary>
        /// Evaluates the trimmed curve at the parameter the offset derives from the curve's
        /// interval; on failure the point is Point3D.Origin.
        /// </summary>
        bool TryGetGeometry(IAnnotation owner, out IEvaluationWithDimensionCurve leaderCurveEval, out ITrimmedCurve trimCurve, out IFrame parentFrame, out Point3D pointOnCurve)
        {
            if (!TryGetData(owner, out leaderCurveEval, out trimCurve, out parentFrame))
            {
                pointOnCurve = Point3D.Origin;
                return false;
            }

            double param;
            IIntervalOffset offset = this.GetIntervalOffset(owner);
            if (offset == null)
            {
                param = trimCurve.Interval[0.5];
            }
            else
            {
                param = offset.GetParameter(trimCurve.Interval);
            }

            ICurveEvaluation curveEval = trimCurve.Evaluate(param);

            pointOnCurve = curveEval.Point;
            return true;
        }

        IDimensionCurveNoteFrame ICloneable<IDimensionCurveNoteFrame>.Clone()
        {
            return Clone();
        }

        IDimensionCurveNoteFrame IDimensionCurveNoteFrame.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Beyond reference identity and the base comparison, only the leader monikers are
        /// compared; the offset, shifts and angle take no part in this step.
        /// </summary>
        public bool Equals(IDimensionCurveNoteFrame other)
        {
            if (other == null)
                return false;
            
            if (object.ReferenceEquals(this,other))
                return true;

            if (!base.Equals(other))
                return false;

            return AreEqual(other as LeaderCurveNoteFrame);
        }

        /// <summary>
        /// Two null monikers count as equal; a null moniker against a non-null one does not.
        /// </summary>
        private bool AreEqual(LeaderCurveNoteFrame otherFrame)
        {
            if (otherFrame == null)
                return false;
            if (otherFrame == null)
                return false;
            
            if (leaderMoniker == null)
                return otherFrame.leaderMoniker == null;

            return leaderMoniker.Equals(otherFrame.leaderMoniker);
        }

        /// <summary>
        /// MemberwiseClone copies every field, including the non-serialized shift and shoulder
        /// position, and then only the shoulder data is replaced.
        /// </summary>
        public IDimensionCurveNoteFrame CreateModifiedCopy(DimensionShoulderData? shoulderData)
        {
            var newFrame = (LeaderCurveNoteFrame)MemberwiseClone();
            newFrame.shoulderData = shoulderData;
            return newFrame;
        }

        /// <summary>
        /// A frame without a moniker follows its owner, so a plain clone is enough. Otherwise the
        /// curve is resolved in the old context and mapped through the delegate, and the clone gets
        /// a moniker for the new curve in the new context. A failed resolve or a result that is not
        /// a dimension curve returns false with a null copy.
        /// </summary>
        protected bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDimensionCurveNoteFrame copy)
        {
            copy = null;
            if (leaderMoniker == null)
            {
                copy = Clone();
                return true;
            }

            IEvaluationWithDimensionCurve oldEval = leaderMoniker.Resolve(myOldContext);
            if (oldEval == null)
                return false;

            IEvaluationWithDimensionCurve newEval = remapDelegate(oldEval) as IEvaluationWithDimensionCurve;
            if (newEval == null)
                return false;

            LeaderCurveNoteFrame newFrame = Clone();
            newFrame.leaderMoniker = newEval.GetTargetMoniker(myNewContext);

            copy = newFrame;
            return true;
        }

        /// <summary>
        /// Same shape as the context-based overload, but the delegate maps the moniker directly; a
        /// result of the wrong moniker type returns false.
        /// </summary>
        protected bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDimensionCurveNoteFrame copy)
        {
            copy = null;
            if (leaderMoniker == null)
            {
                copy = Clone();
                return true;
            }

            IMoniker<IEvaluationWithDimensionCurve> newMoniker = remapDelegate(leaderMoniker) as IMoniker<IEvaluationWithDimensionCurve>;
            if (newMoniker == null)
                return false;

            LeaderCurveNoteFrame newFrame = Clone();
            newFrame.leaderMoniker = newMoniker;
            copy = newFrame;
            return true;
        }

        /// <summary>
        /// The note is positioned relative to its leader curve, may be translated (dragged along
        /// the curve), and never rotated directly.
        /// </summary>
        protected override bool IsRelativeToReferenceCore(IAnnotation owner)
        {
            return true;
        }

        protected override bool CanBeRotatedCore(IAnnotation owner)
        {
            return false;
        }

        protected override bool CanBeTranslatedCore(IAnnotation owner)
        {
            return true;
        }
    }
}
