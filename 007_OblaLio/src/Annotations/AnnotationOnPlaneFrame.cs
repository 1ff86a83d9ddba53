namespace OblaLio.Annotations
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Xml.Serialization;

    /// <summary>
    /// The <see cref="AnnotationOnPlaneFrame"/> class represents a frame of an annotation
    /// that is defined by an on-plane frame of the annotation. These frames
    /// are created with respect to a plane on which the parent lies (typically, the default
    /// plane).
    /// These frames should be created with respect to a local frame, so that they are transformed
    /// 'relatively' when the parent is rotated and/or translated.
    /// </summary>
    [Serializable]
    [XmlType(IncludeInSchema = true)]
    public class AnnotationOnPlaneFrame : EvaluatedAnnotationFrameBase, IAnnotationOnPlaneFrame
    {
        IMoniker<IPlanarEvaluation> datumMoniker;
        /// <summary>
        /// Stored in the coordinates of the datum plane, not in world coordinates.
        /// </summary>
        IFrame localFrame = Frame.World;

        #region CreateFrame

        /// <summary>
        /// Creates and returns a new <see cref="AnnotationOnPlaneFrame"/> object for the given
        /// planar evaluation/local frame.
        /// This version of the constructor is used for creating independent frames.
        /// A moniker to the given planarEval is saved, and the local frame is taken as
        /// relative to its plane.
        /// </summary>
        public AnnotationOnPlaneFrame(IPlanarEvaluation planarEval, IFrame localFrame)
        {
            // A null planarEval leaves the moniker null, so the plane is resolved from the owner's
            // parents instead.
            if (planarEval != null)
                datumMoniker = planarEval.Moniker;
            this.localFrame = localFrame;
        }

        /// <summary>
        /// Creates and returns a new <see cref="AnnotationOnPlaneFrame"/> object for the given
        /// local frame.
        /// This version of the constructor is used for creating child frames.
        /// </summary>
        protected AnnotationOnPlaneFrame(IFrame localFrame)
        {
            this.localFrame = localFrame;
        }

        /// <summary>
        /// Creates a <see cref="OblaLio.Geometry.Frame"/> for the given world coordinate,
        /// expressed in the coordinates of the given planar evaluation's plane.
        /// The new frame uses the world X/Y directions.
        /// </summary>
        public static Frame CreateFrameInPlane(IPlanarEvaluation planarEval, Point3D worldCoord)
        {
            return CreateFrameInPlane((planarEval == null) ? null : planarEval.Plane, worldCoord);
        }

        /// <summary>
        /// Creates a <see cref="OblaLio.Geometry.Frame"/> for the given world coordinate,
        /// expressed in the coordinates of the given plane (or unchanged if there is no plane).
        /// The new frame uses the world X/Y directions.
        /// </summary>
        public static Frame CreateFrameInPlane(IPlane plane, Point3D worldCoord)
        {
            if(plane == null)
            {
                // With no plane, the point stays in world coordinates, which is consistent with
                // DoGetEvaluatedObject returning the world frame when no plane resolves.
                return new Frame(worldCoord, Direction.DirX, Direction.DirY);
            }
            else
            {
                Matrix mat = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY);
                // The inverse of the plane-to-world transform maps the world point into plane
                // coordinates. For example, with a plane whose origin is (0,0,5) and which uses
                // the world axes, the world point (1,2,5) becomes (1,2,0).
                return new Frame(mat.Inverse*worldCoord, Direction.DirX, Direction.DirY);
            }
        }

        /// <summary>
        /// Returns the planar evaluation to consider as the 'datum' for the given annotation
        /// with an optional datum moniker. If no moniker is specified, the closest parent
        /// planar evaluation to the owner is returned. If the moniker does not resolve, null is returned.
        /// </summary>
        public static IPlanarEvaluation Resolve(IAnnotation owner, IMoniker optionalDatumMoniker)
        {
            if (owner == null)
                return null;
            if (optionalDatumMoniker != null)
            {
                // An explicit moniker takes precedence over the owner's parents; an unresolved
                // moniker gives null and never falls back to the parent chain.
                return GetPlanarParent(optionalDatumMoniker.Resolve(owner.Context));
            }
            else
            {
                // Starts from the parent, so the owner itself is never chosen as its own datum.
                return GetPlanarParent(owner.Parent);
            }
        }

        /// <summary>
        /// Gets the 'not annotation' planar parent of the given eval ... that is, if the
        /// given eval is a planar parent, it is returned; if it's an annotation, the parent chain
        /// is walked until a 'no annotation' planar eval is found; if there is none, the outermost
        /// planar annotation in the chain is returned, or null if there is no planar eval at all.
        /// This is different from 'GetPlanarParent(GetPlanarParent(eval))' since the planar eval
        /// that is looked for is that of the argument, rather than that of the argument's parent.
        /// </summary>
        public static IPlanarEvaluation GetPlanarParent(IEvaluation eval)
        {
            IPlanarEvaluation annotParent = null;
            while (eval != null)
            {
                IPlanarEvaluation planarParent = eval as IPlanarEvaluation;
                if (planarParent != null)
                {
                    // A planar annotation is only remembered as a fallback; the walk keeps
                    // climbing until it finds a planar evaluation that is not an annotation.
                    if ((eval is IAnnotation) == false)
                        return planarParent;
                    else
                        annotParent = planarParent;
                }
                // The argument itself is tested first, so a planar non-annotation passed in is
                // returned as is.
                eval = eval.Parent;
            }
            // Null when the chain holds no planar evaluation; otherwise the outermost planar
            // annotation, since each later match overwrites the earlier one.
            return annotParent;
        }

        /// <summary>
        /// Creates and returns an <see cref="AnnotationOnPlaneFrame"/> with the given local
        /// frame set on the given planar evaluation. No moniker is saved, since the created
        /// frame will be assigned as the annotation's frame.
        /// </summary>
        public static IAnnotationOnPlaneFrame CreateChildFrame(
            IPlanarEvaluation planarEval, IFrame localFrame)
        {
            // planarEval is not used; the frame gets its plane from the owner's parents at
            // evaluation time.
            return new AnnotationOnPlaneFrame(localFrame);
        }

        /// <summary>
        /// Creates and returns an <see cref="AnnotationOnPlaneFrame"/> with the given local
        /// frame set on the given planar evaluation.
        /// A moniker to the given planar evaluation will be saved.
        /// This is used to create frames that are independent of thir parents
        /// ('detached' in the sense that, if their annotation is moved, so is the frame).
        /// </summary>
        public static IAnnotationOnPlaneFrame CreateIndependentFrame(
            IPlanarEvaluation planarEval, IFrame localFrame)
        {
            return new AnnotationOnPlaneFrame(planarEval, localFrame);
        }

        /// <summary>
        /// Creates and returns an <see cref="AnnotationOnPlaneFrame"/> with the given world
        /// coordinate in the planar eval's plane frame.
        /// </summary>
        public static IAnnotationOnPlaneFrame CreateChildFrame(
            IPlanarEvaluation planarEval, Point3D worldCoord)
        {
            return new AnnotationOnPlaneFrame(CreateFrameInPlane(planarEval, worldCoord));
        }

        /// <summary>
        /// Creates and returns an <see cref="AnnotationOnPlaneFrame"/> with the given world
        /// coordinate in the planar eval's plane frame.
        /// A moniker to the given planar evaluation will be saved.
        /// This is used to create frames that are independent of thir parents
        /// ('detached' in the sense that, if their annotation is moved, so is the frame).
        /// </summary>
        public static IAnnotationOnPlaneFrame CreateIndependentFrame(
            IPlanarEvaluation planarEval, Point3D worldCoord)
        {
            return new AnnotationOnPlaneFrame(planarEval, CreateFrameInPlane(planarEval, worldCoord));
        }

        // creates a frame in the plane, rotated about its Z axis by the given angle
        public static IAnnotationOnPlaneFrame CreateChildFrame(IPlane plane, Point3D worldCoord, double rotationAngle)
        {
            IFrame frame = CreateFrameInPlane(plane, worldCoord);
            // Rotates about an axis through the frame's own origin: translate it to the world
            // origin, rotate about DirZ, then translate back. Without the outer translations the
            // rotation would swing the origin around the world origin.
            Matrix mat = Matrix.CreateTranslation( frame.Origin-Point3D.Origin ) * 
                Matrix.CreateRotationAboutAxis(new Line(Point3D.Origin, frame.DirZ), rotationAngle) *
                Matrix.CreateTranslation( Point3D.Origin-frame.Origin );
            // No planar evaluation is given, so no moniker is stored and the frame later resolves
            // its plane from the owner's parent chain.
            return AnnotationOnPlaneFrame.CreateIndependentFrame((IPlanarEvaluation)null, frame.CreateTransformedCopy(mat));
        }

        #endregion CreateFrame

        #region 'Internal' constructors

        internal AnnotationOnPlaneFrame(IMoniker<IPlanarEvaluation> datumMoniker, IFrame localFrame)
        {
            Argument.IsNotNull("localFrame", (object)localFrame);
            this.datumMoniker = datumMoniker;
            this.localFrame = localFrame;
        }

        #endregion 'Internal' constructors

        #region Construction / Cloning

        /// <inheritdoc/>
        protected AnnotationOnPlaneFrame(AnnotationOnPlaneFrame other)
            : base(other)
        {
            if (other != null)
            {
                datumMoniker = other.datumMoniker;
                localFrame = other.localFrame;
            }
        }

        /// <inheritdoc/>
        protected AnnotationOnPlaneFrame()
        {
        }

        AnnotationOnPlaneFrame Clone()
        {
            return new AnnotationOnPlaneFrame(this);
        }

        IAnnotationOnPlaneFrame IAnnotationOnPlaneFrame.Clone()
        {
            return Clone();
        }
        
        #endregion Construction / Cloning

        #region Evaluated implementation

        /// <summary>
        /// Determines the effective planar evaluation from the given <paramref name="owner"/>,
        /// using the datum moniker and owner as necessary. See the 'public Resolve()' function for more details.
        /// </summary>
        protected IPlanarEvaluation Resolve(IAnnotation owner)
        {
            return Resolve(owner, datumMoniker);
        }

        /// <inheritdoc/>
        protected override EvaluatedAnnotationFrameBase DoCopyAndSetForm(
            IFrame frame, IAnnotation owner, double? selectionEps)
        {
            // Throws when the datum resolves to nothing, so a plane must resolve for the owner;
            // DoGetEvaluatedObject falls back to the world frame in that case, but this method
            // does not.
            IPlane plane = Resolve(owner).Plane;
            Matrix fromPlaneMat = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY);
            Matrix fromFormMat = Matrix.CreateTransformFromFrameToFrame(this.EvaluatedObject(owner), frame);
            // Conjugates the world-space move into plane space: leave the plane, apply the change
            // from the current evaluated frame to the target frame, then return. The result
            // applies to localFrame, which is stored relative to the plane.
            Matrix mat = fromPlaneMat.Inverse * fromFormMat * fromPlaneMat;
            if (!mat.IsWellFormed)
            {
                mat = mat.WellFormed;
            }
            IFrame localFrame = new Frame(this.localFrame, mat);
            Matrix fromLocalMat = Matrix.CreateTransformToFrame(this.localFrame);
            // If applying the matrix to the frame yields a degenerate frame, the full plane-space
            // transform is rebuilt on the unit frame at the origin and normalized in one step
            // instead.
            if (!Matrix.CreateTransformToFrame(localFrame).IsWellFormed)
            {
                Matrix fullMatrix = mat * fromLocalMat;
                localFrame = new Frame(Point3D.Origin, Direction.DirX, Direction.DirY);
                localFrame = new Frame(localFrame, fullMatrix.WellFormed);
            }

            // The datum moniker is kept unchanged, so the copy still resolves against the same
            // plane and only its placement differs.
            return new AnnotationOnPlaneFrame(datumMoniker, localFrame);
        }

        /// <inheritdoc/>
        protected override IFrame DoGetEvaluatedObject(IAnnotation owner)
        {
            if (owner == null)
                return Frame.World;

            // Returns the world frame when no plane is found, so that evaluation never throws for
            // an unresolved datum.
            IPlanarEvaluation plane = Resolve(owner);
            if (plane == null)
                return Frame.World;

            IPlane eplane = plane.Plane;
            Matrix fromPlaneMat = Matrix.CreateTransformToFrame(eplane.Origin, eplane.DirX, eplane.DirY);
            // Maps the plane-relative local frame into world coordinates using the plane's current
            // position, which is how the note follows the plane when it moves.
            return new Frame(this.localFrame, fromPlaneMat);
        }

        /// <summary>
        /// Replaces the evaluation reference for the datum, if it exists.
        /// </summary>
        /// <returns><c>false</c> if the reference cannot be reestablished; otherwise <c>true</c>.</returns>
        public override bool TryCreateRemappedCopy(
            IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IEvaluatedAnnotationFrame copy)
        {
            AnnotationOnPlaneFrame temp;
            bool remapped = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out temp);
            copy = temp;
            return remapped;
        }

        /// <summary>
        /// Gets the planar evaluation that the given parent's frame is determined from.
        /// If no planar evaluation is found, null is returned.
        /// If no datum moniker is given and the found planar evaluation is immutable, it isn't added as a determinant.
        /// </summary>
        public static IEvaluation GetPlanarEvaluationDeterminant(
            IAnnotation parent, IMoniker optionalDatumMoniker)
        {
            IPlanarEvaluation planeDep = Resolve(parent, optionalDatumMoniker);
            if (planeDep == null)
                // datum moniker didn't resolve to anything
                return null;
            // When the plane is only implicit, an immutable plane cannot change the result, so it
            // is not reported as a determinant. An explicit moniker always reports it.
            if (optionalDatumMoniker == null && planeDep.IsPlaneImmutable)
                // no specified datum, and it's immutable ... since it nolonger scores itself
                // as its children's determinants, don't add it..
                return null;

            return planeDep;
        }

        /// <inheritdoc/>
        protected override ICollection<IEvaluation> DoGetDeterminants(IAnnotation parent)
        {
            IEvaluation eval = GetPlanarEvaluationDeterminant(parent, datumMoniker);
            // CreateNonNull drops a null eval, so an unresolved or skipped plane adds nothing to
            // the base determinants.
            return CollectionHelper.CreateNonNull(
                Walk.Over(base.DoGetDeterminants(parent), eval));
        }

        /// <summary>
        /// Whether or not the given frame is valid.
        /// </summary>
        public override bool IsValid(IDocument doc)
        {
            if (!base.IsValid(doc))
                return false;
            if (datumMoniker == null)
                return true;
            // Only an explicit datum can make the frame invalid; an implicit plane is found at
            // evaluation time.
            return ((IMoniker)datumMoniker).IsResolvable(doc, (IDefinition)null);
        }

        /// <summary>
        /// Whether or not this frame is dependent on (i.e. requires) the given evaluation
        /// to be evaluated before evaluating databases.
        /// </summary>
        public static bool IsDependentOnPlanarEval(IAnnotation owner, IMoniker optionalDatumMoniker, IEvaluation eval)
        {
            IPlanarEvaluation plane = eval as IPlanarEvaluation;
            if (plane == null)
                return false;

            if (optionalDatumMoniker == null)
            {
                // Without a moniker, this compares by reference against the plane resolved now
                // from the owner's parents.
                return Resolve(owner, optionalDatumMoniker) == plane;
            }
            else
            {
                return optionalDatumMoniker.ResolvesTo(plane);
            }
        }

        /// <inheritdoc/>
        public override bool IsDependentOn(IAnnotation owner, IEvaluation eval)
        {
            if (base.IsDependentOn(owner, eval))
                return true;
            if (IsDependentOnPlanarEval(owner, datumMoniker, eval))
                return true;
            return false;
        }

        /// <inheritdoc/>
        public override bool Equals(IEvaluatedAnnotationFrame other)
        {
            if (other == null)
                return false;
            if ((object)this == other)
                return true;

            if (base.Equals(other) == false)
                return false;

            AnnotationOnPlaneFrame oembF = other as AnnotationOnPlaneFrame;
            if (oembF == null)
                return false;

            // Equal references, including both null, count as a match; after this check a null
            // moniker on this frame means the other one is not null.
            if (datumMoniker == oembF.datumMoniker)
                return true;
            if (datumMoniker == null)
                return false;
            // localFrame is not compared here; only the base comparison and the datum moniker take
            // part.
            return ((object)datumMoniker).Equals(oembF.datumMoniker);
        }

        #endregion Evaluated implementation

        #region IEvaluatedAnnotationFrame implementation

        IEvaluatedAnnotationFrame ICloneable<IEvaluatedAnnotationFrame>.Clone()
        {
            return Clone();
        }

        bool TryCreateRemappedCopy(
            IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate,
            out AnnotationOnPlaneFrame copy )
        {
            copy = null;

            // Without a datum there is nothing to remap, so a plain clone always succeeds.
            if (datumMoniker == null)
            {
                copy = Clone();
                return true;
            }

            // The moniker is resolved in the old context so the delegate can map the evaluation it
            // points to; failing to resolve, or mapping to a non-planar evaluation, makes the copy
            // fail.
            IPlanarEvaluation oldEval = datumMoniker.Resolve(myOldContext);

            if (oldEval == null)
                return false;

            IPlanarEvaluation newEval = remapDelegate(oldEval) as IPlanarEvaluation;

            if (newEval == null)
                return false;

            // A new moniker is built in the new context; the local frame carries over unchanged
            // because it is relative to the plane.
            copy = new AnnotationOnPlaneFrame(newEval.GetTargetMoniker(myNewContext), localFrame);
            return true;
        }

        /// <summary>
        /// Replaces the evaluation reference for the datum, if it exists.
        /// </summary>
        /// <returns><c>false</c> if the reference cannot be reestablished; otherwise <c>true</c>.</returns>
        public override bool TryCreateRemappedCopy(
            RemapMoniker remapDelegate, out IEvaluatedAnnotationFrame copy)
        {
            copy = null;
            if (datumMoniker == null)
            {
                copy = Clone();
                return true;
            }

            // The remapped moniker must still target a planar evaluation, or the copy fails.
            IMoniker<IPlanarEvaluation> newMoniker = remapDelegate(datumMoniker) as IMoniker<IPlanarEvaluation>;
            if (newMoniker == null)
                return false;
            
            copy = new AnnotationOnPlaneFrame(newMoniker, localFrame);
            return true;
        }

        #endregion IEvaluatedAnnotationFrame implementation

        #region StringFormat implementation

        /// <summary>
        /// Gets the formattable string form of the object.
        /// </summary>
        protected override StringFormat StringFormat
        {
            get
            {
                try
                {
                    StringFormat format = base.StringFormat;

                    if (datumMoniker != null)
                    {
                        format.AddProperty("datumMoniker", datumMoniker);
                    }
                    return format;
                }
                catch (Exception)
                {
                    // If building the detailed form throws, a minimal form is returned, so
                    // formatting never throws from here.
                    return new StringFormat(this);
                }
            }
        }

        #endregion StringFormat implementation

        #region EvaluatedAnnotationFrameBase

        /// <summary>
        /// It is used by <see cref="Annotation.IsRelativeToReference"/>.
        /// </summary>
        protected override bool IsRelativeToReferenceCore(IAnnotation owner)
        {
            return false;
        }

        /// <summary>
        /// It is used by <see cref="Annotation.CanBeRotated"/> 
        /// </summary>
        protected override bool CanBeRotatedCore(IAnnotation owner)
        {
            return true;
        }

        /// <summary>
        /// It is used by <see cref="Annotation.CanBeTranslated"/>.
        /// </summary>
        protected override bool CanBeTranslatedCore(IAnnotation owner)
        {
            return true;
        }

        #endregion EvaluatedAnnotationFrameBase

    }
}
