using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Threading;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// An instance of an annotation block.
    /// </summary>
    public class BlockInstance : 
        TransformInstance,
        IBlockInstance,
        ITransformInstance,
        IHasMoniker<IBlockInstance>,
        IAnnotation,
        IHasMoniker<IAnnotation>,
        IHasLayer,
        IHasVisibility,
        IHasModifiableMasterVisibility,
        IHasMasterVisibility,
        IHasLinkedVisibility,
        IHasLocking,
        IHasLineWeight,
        IHasLinkedColor,
        IHasColor,
        IFramedEvaluation,
        IHasMoniker<IFramedEvaluation>,
        IHasScaledDetailSettings,
        IHasDetailSettings<IScaledDetailSettings>,
        IHasDetailSettings,
        IHasObjectDetailSettings,
        IHasDetailSettings<IObjectDetailSettings>,
        IAnnotationBase,
        IBounded,
        IDeleteParent,
        IHasMasterColor,
        IHasLineStyle
    {
        #region Create
        /// <summary>
        /// Create an instance of an annotation block
        /// </summary>
        /// <param name="parent">parent of the instance</param>
        /// <param name="source">source block</param>
        /// <param name="frame">frame</param>
        /// <param name="scale">scale</param>
        /// <param name="flipped">flipped</param>
        /// <param name="textHeight">text height</param>
        /// <param name="color">color</param>
        /// <param name="attachmentPreference">attachment preference</param>
        /// <param name="layer">layer</param>
        /// <param name="overrideCosmeticSpace">override cosmetic space</param>
        /// <param name="variableTextFields">variable text fields</param>
        /// <returns>created instance</returns>
        public static IBlockInstance Create(IEvaluation parent, IBlock source,
            IEvaluatedAnnotationFrame frame, double scale, bool flipped, double? textHeight, Color? color,
            AttachmentMethod? attachmentPreference, ILayer layer, CosmeticSpaceType? overrideCosmeticSpace, IDictionary<IMoniker<INote>, IText> variableTextFields)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("source", source);
            return Create(parent, ((IHasMoniker<IEvaluation>)source).Moniker, frame, scale, flipped, textHeight, source.UseOriginalColor, color,
                attachmentPreference, layer, overrideCosmeticSpace, variableTextFields);
        }

        /// <summary>
        /// Create an instance of an annotation block with no cosmetic space override and no
        /// variable text fields; the scale is 1 unless given, as the API's symbol insert passes.
        /// </summary>
        public static IBlockInstance Create(IEvaluation parent, IBlock source, IEvaluatedAnnotationFrame frame,
            double scale = 1, bool flipped = false, double? textHeight = null, Color? color = null,
            AttachmentMethod? attachmentPreference = null, ILayer layer = null)
        {
            return Create(parent, source, frame, scale, flipped, textHeight, color, attachmentPreference, layer, null, null);
        }

        /// <summary>
        /// Create an instance of an annotation block
        /// </summary>
        /// <param name="parent">parent of the instance</param>
        /// <param name="sourceMoniker">source moniker</param>
        /// <param name="frame">frame</param>
        /// <param name="scale">scale</param>
        /// <param name="flipped">flipped</param>
        /// <param name="textHeight">text height</param>
        /// <param name="useOriginalColor">use original color</param>
        /// <param name="color">color</param>
        /// <param name="attachmentMethod">attachment method</param>
        /// <param name="layer">layer</param>
        /// <param name="overrideCosmeticSpace">override cosmetic space</param>
        /// <param name="variableTextFields">variable text fields</param>
        /// <returns>created instance</returns>
        private static IBlockInstance Create(IEvaluation parent, IMoniker<IEvaluation> sourceMoniker,
            IEvaluatedAnnotationFrame frame, double scale, bool flipped, double? textHeight, bool useOriginalColor, Color? color,
            AttachmentMethod? attachmentMethod, ILayer layer, CosmeticSpaceType? overrideCosmeticSpace, IDictionary<IMoniker<INote>, IText> variableTextFields)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("sourceMoniker", sourceMoniker);
            // Sources from another document are rejected because the definition stores the source
            // by moniker in this document.
            if (sourceMoniker.HasInterDocRelationship)
                throw Error.UnexpectedCaseException(
                    "Incoming source is from another document");

            // mirroring is done above this level because we already have scale as a param, and we want that
            // same for all values (length, center, centroid, etc...). This is the most convenient way to do that

            BlockInstanceDef blockInstanceDef = new BlockInstanceDef(parent.Definition, sourceMoniker, frame, scale, flipped,
                textHeight, useOriginalColor, attachmentMethod, (layer != null) ? ((IEvaluation)layer).Id : ObjectId.Empty, overrideCosmeticSpace, variableTextFields);
            IBlockInstance bi = blockInstanceDef.GetEvaluation(parent.Context);
            OblaLio.Block.LogBlockFirstEncountered();
            // The override colour is set after the definition is evaluated, because it is stored
            // on the evaluated instance's definition, not passed to the constructor.
            bi.Definition.MasterOverrideColor = color;
            return bi;
        }

        /// <summary>
        /// Copies a Block Instance
        /// </summary>
        /// <param name="sourceBlockInstance">Block Instance to copy</param>
        /// <param name="newParent">new parent IEvaluation for the copy</param>
        /// <param name="frame">IEvaluatedAnnotationFrame of the copied Block Instance</param>
        /// <returns>The copied Block Instance</returns>
        public static IBlockInstance CreateCopy(IBlockInstance sourceBlockInstance, IEvaluation newParent, IEvaluatedAnnotationFrame frame)
        {
            // A missing or deleted source or parent, or a null frame, yields null rather than an
            // exception.
            if (sourceBlockInstance == null || sourceBlockInstance.IsDeleted || newParent == null || newParent.IsDeleted || frame == null)
                return null;

            // The colour is read from the master occurrence, so a copy made from an occurrence
            // still receives the master's override colour.
            return Create(newParent, sourceBlockInstance.Block, frame, sourceBlockInstance.Scale, sourceBlockInstance.Flipped,
                sourceBlockInstance.Definition.TextHeight, ((BlockInstance)Occurrence.GetMaster(sourceBlockInstance)).MasterOverrideColor,
                sourceBlockInstance.AttachmentPreference, sourceBlockInstance.Layer, sourceBlockInstance.OverrideCosmeticSpace, sourceBlockInstance.VariableTextFields);
        }

        /// <summary>
        /// Copies a Block Instance
        /// </summary>
        /// <param name="sourceBlockInstance">Block Instance to copy</param>
        /// <param name="newBlock">New source Block for the copy</param>
        /// <returns>The copied Block Instance</returns>
        public static IBlockInstance CreateCopy(IBlockInstance sourceBlockInstance, IBlock newBlock)
        {
            if (sourceBlockInstance == null || sourceBlockInstance.IsDeleted || newBlock == null || newBlock.IsDeleted)
                return null;

            // This copy keeps the original parent and frame and changes only the source block.
            return Create(sourceBlockInstance.Parent, newBlock, sourceBlockInstance.EvaluatedFrame, sourceBlockInstance.Scale, sourceBlockInstance.Flipped,
                sourceBlockInstance.Definition.TextHeight, ((BlockInstance)Occurrence.GetMaster(sourceBlockInstance)).MasterOverrideColor,
                sourceBlockInstance.AttachmentPreference, sourceBlockInstance.Layer, sourceBlockInstance.OverrideCosmeticSpace, sourceBlockInstance.VariableTextFields);
        }

        #endregion
        private bool doCheckUpdate = true;
        private ObjectId updateStateAtLastCacheUpdate = ObjectId.Empty;
        private double? cachedRotation;
        private Matrix cachedTransform;
        private IFrame cachedFrame;
        private BoxUV? cachedPlaneBox;
        private Box? cachedBox;
        private CachedDataStateInDefAndEvalAndDocManager cachedDataState;
        [NonSerialized]
        private Matrix transformToFrame;
        private double? modelScale;
        private bool isSuppressed;
        private double? cachedSettingsScale;
        private double? cachedSettingsLineStyleScale;
        private bool areCachedScaledDetailSettingCached;
        private IScaledDetailSettings cachedScaledDetailSettings;
        private IObjectDetailSettings cachedObjectDetailSettings;
        #region Constructor

        /// <summary>
        /// internal constructor
        /// </summary>
        protected internal BlockInstance(IEvalContext context, IBlockInstanceDef def)
            : base(context, def)
        {
            this.noteCache = new BlockInstanceNoteCache(this);
            this.handleCache = new BlockInstanceHandleCache(this);
        }

        /// <summary>
        /// CreateOccurrence
        /// </summary>
        /// <returns>BlockInstanceOcc</returns>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BlockInstanceOcc((ITransformInstance)instance, this);
        }
        #endregion

        #region IAnnotationInstance Members

        /// <summary>
        /// HandleChildDeletion
        /// </summary>
        public bool HandleChildDeletion(IEvaluation child)
        {
            // Deleting any child deletes the whole instance.
            this.Delete();
            return true;
        }
        #endregion
        /// <summary>
        /// Marks an Annotation intance as suppressed, and therefore invisible to the user
        /// </summary>
        public virtual bool IsSuppressed { get => isSuppressed; set => isSuppressed = value; }

        #region IEvaluation Members

        /// <summary>
        /// Moniker of the instance in the current eval context.
        /// </summary>
        /// <value>The moniker for this instance.</value>
        public IMoniker<IBlockInstance> Moniker
        {
            get { return GetMoniker<IBlockInstance>(Context); }
        }

        /// <summary>
        /// Gets the moniker for this instance given a moniker for the context in which to target it.
        /// </summary>
        /// <param name="sourceContext">The moniker for the eval context on which to base the context for this moniker.</param>
        /// <returns>The moniker of the instance as it would appear in the given eval context.</returns>
        public IMoniker<IBlockInstance> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBlockInstance>(sourceContext);
        }
        #endregion

        #region IBlockInstance Members
        /// <summary>
        /// Returns the Definition of this block instance.
        /// </summary>
        /// <value>The definition.</value>
        public new IBlockInstanceDef Definition
        {
            get { return (IBlockInstanceDef)base.Definition; }
        }

        /// <summary>
        /// Contains all variable text fields of the annotation instance.
        /// </summary>
        public IDictionary<IMoniker<INote>, IText> VariableTextFields { get => Definition.VariableTextFields; }

        /// <summary>
        /// Override cosmetic space for this instance.
        /// </summary>
        public CosmeticSpaceType? OverrideCosmeticSpace
        {
            get
            {
                return Definition.OverrideCosmeticSpace;
            }
            set
            {
                this.Definition.OverrideCosmeticSpace = value;
            }
        }

        /// <summary>
        /// Get or set the attachment preference
        /// </summary>
        public AttachmentMethod? AttachmentPreference
        {
            get => new AttachmentMethod?(Definition.AttachmentPreference);
            set
            {
                // A null value is ignored, so the preference cannot be cleared through this
                // setter.
                if (value.HasValue)
                {
                    Definition.AttachmentPreference = value.Value;

                    // if it's a datum and orientation, need to reorient the block to comply with this attachment
                    if (this.EvaluatedFrame is AnnotationOnDatumAndGeometryFrame daf
                        && AnnotationOnDatumAndGeometryFrame.TryGetFrameOrientationOption(value.Value, out var orientationOption, out var endIsA))
                        this.EvaluatedFrame = new AnnotationOnDatumAndGeometryFrame(orientationOption, endIsA,
                            daf);

                }
            }
        }

        /// <summary>
        /// Specifies (or obtains) whether to use original color of the note or Block (at the time of creation)
        /// Overrides master overridecolor of the note 
        /// </summary>
        public bool UseOriginalColor
        {
            get { return Definition.UseOriginalColor; }
            set { Definition.UseOriginalColor = value; }
        }

        /// <summary>
        /// Gets the connect point handle for the given index, if any such handle is a child of this instance and such handle exists.
        /// </summary>
        /// <param name="index">The index within other connect point handles.</param>
        /// <returns>The handle, if any, for the given index.</returns>
        public IBlockInstanceHandle GetHandle(Pair<bool, Pair<int, int>> index)
        {
            foreach (IBlockInstanceHandle child in handleCache.PossibleChildren)
                if (BlockInstanceHandle.EqualIndices(child.ImplicitEvalIndex, index))
                    return child;
            return null;
        }

        /// <summary>
        /// Gets the connect point handle for the given index, if any such handle is a child of this instance and such handle exists.
        /// </summary>
        /// <param name="translation">If <c>true</c>, then the handle is a translation handle. Otherwise, it's a transformation handle.</param>
        /// <param name="x">The X index of the handle. The numbering is relative to the block, where the origin is the index 0, 0 handle.</param>
        /// <param name="y">The Y index of the handle. The numbering is relative to the block, where the origin is the index 0, 0 handle.</param>
        /// <returns>The handle, if any, for the given index.</returns>
        public IBlockInstanceHandle GetHandle(bool translation, int x, int y)
        {
            return GetHandle(new Pair<bool, Pair<int, int>>(translation, new Pair<int, int>(x, y)));
        }


        /// <summary>
        /// Specifies (or obtains) the text height to use for variable text in this block instance
        /// </summary>
        /// <value>The height of the text.</value>
        public double TextHeight
        {
            get
            {
                if (Definition.TextHeight.HasValue)
                    return Definition.TextHeight.Value;
                return (Block.RulerTextHeight * Scale);
            }
            set
            {
                double textHeight = Block.RulerTextHeight;
                // A non-positive ruler text height would make the division meaningless, so the
                // setter does nothing in that case. A non-positive requested height is ignored the
                // same way, and neither case throws.
                if (!Accuracy.LengthIsPositive(textHeight)) return;
                if (!Accuracy.LengthIsPositive(value)) return;
                Definition.TextHeight = value; // set the override text height to this value
                // Scale is derived so the block's ruler text lands on the requested height.
                // Example: ruler text height 2.5 and a requested height of 5 give scale 2. Both
                // the override height and the scale are stored, and the Scale getter then prefers
                // the override.
                Definition.Scale = value / textHeight; // set the scale so that the ruler text height would match this value
            }
        }

        /// <summary>
        /// Specifies (or obtains) the scale of an annotation block.
        /// </summary>
        /// <value>The scale.</value>
        public double Scale
        {
            get
            {
                double scale = 1.0;
                // If setting the TextHeight or getting the scale of an instance that has TextHeight set then set the scale based upon the text height
                if ((Definition.TextHeight.HasValue) && Accuracy.LengthIsPositive(this.Block.RulerTextHeight))
                {
                    scale = (Definition.TextHeight.Value) / this.Block.RulerTextHeight;
                }
                else
                {
                    scale = this.Definition.Scale;
                }
                return scale;
            }
            set
            {
                Definition.Scale = value;

                // setting the scale overrides the text height setting
                Definition.TextHeight = null;
            }
        }

        /// <summary>
        /// Specifies (or obtains) the rotation of the block instance
        /// </summary>
        /// <value>The rotation angle</value>
        public double Rotation
        {
            get
            {
                CheckUpdate();
                // The rotation is measured in the annotation plane of the parent, not in world
                // space. The same leader seen from another view therefore reports the same angle.
                if (!cachedRotation.HasValue)
                {
                    // if we can find the plane of the leader, use that, otherwise, use the active sketch, or just default to the planeXY (UnknownPlane)
                    // this is so that if we look straight at a leader, the earlier platformXY could lead to an unexpected rotation
                    IPlane dimensionPlane = LeaderHelper.GetAnnotationPlaneFromEvaluation(Parent);

                    // if it's on planeXY, we want the rotation to be around the normal of the plane
                    // the leaders are transformed frames at time of evaluation. could get differently oriented
                    // things if we matrix mulitplied by the reverse rotation
                    Matrix matrixToPlane = Matrix.CreateTransformToFrame(dimensionPlane.Origin, dimensionPlane.DirX, dimensionPlane.DirY);
                    IFrame frame = Frame.CreateTransformedCopy(matrixToPlane.Inverse);

                    Matrix.CreateTransformToFrame(frame).TryGetRotation(out Direction axis, out double angle);
                    // TryGetRotation gives an angle about some axis. If that axis points against
                    // the frame normal, the angle is mirrored to 2π − angle so it is always
                    // measured about the normal.
                    if (axis.IsOppositeTo(frame.DirZ))
                        angle = 2.0 * Math.PI - angle;
                    cachedRotation = AngleHelper.ClampMin(angle, 0.0);
                }
                return cachedRotation.Value;
            }
            // The setter rotates by the difference from the current angle about the frame origin,
            // so setting the value it already has rotates by 0.
            set { AnnotationHelper.RotateAnnotation(this, value - this.Rotation, false, Frame.Origin, false); }
        }

        /// <summary>
        /// Flip (produce mirror image)
        /// </summary>
        public bool Flipped
        {
            get { return Definition.Flipped; }
            set { Definition.Flipped = value; }
        }
        #endregion

        #region TransformInstance Members

        /// <summary>
        /// Block represented by this instance
        /// </summary>
        public IBlock Block
        {
            get
            {
                return Source as IBlock;
            }
        }

        /// <summary>
        /// Block Occ for this instance
        /// </summary>
        public IBlockOcc BlockOccurrence
        {
            get
            {
                return this.SourceOccurrence as IBlockOcc;
            }
        }
        /// <summary>
        /// Contains all variable text fields with versioned notes of the annotation instance.
        /// </summary>
        public IDictionary<IMoniker<INote>, IText> VersionedVariableTextFields { get => Definition.VersionedVariableTextFields; }

        /// <summary>
        /// Contains all variable text fields with unversioned notes of the annotation instance.
        /// </summary>
        public IDictionary<IMoniker<INote>, IText> UnVersionedVariableTextFields { get => Definition.UnVersionedVariableTextFields; }


        /// <summary>
        /// The transform of the instance, as would be evaluated by the Transform property
        /// </summary>
        /// <value>The instance transform</value>
        public override Matrix Transform
        {
            get
            {
                CheckUpdate();
                if (cachedTransform == null)
                {
                    IFrame cachedFrame = this.Frame;
                    Matrix flippedMatrix = Flipped ? Matrix.CreateMirror(Plane.PlaneYZ) : Matrix.Identity;
                    // we cannot assume world space for rotations or translations.
                    // For example, a leader can be drawn on planeXY and have a rotation of 30 degrees,
                    // then viewing that leader on the front plane
                    Matrix scaleMatrix = Matrix.CreateScale(TransformToModelScale);
                    // The mirror is applied before the scale, so the flip happens about the
                    // block's own YZ plane in local coordinates, not after placement.
                    scaleMatrix = flippedMatrix * scaleMatrix;
                    // The frame transform is applied last, so the instance is scaled and mirrored
                    // in block space and then positioned in the frame.
                    cachedTransform = Matrix.CreateTransformToFrame(cachedFrame) * scaleMatrix;
                }

                return cachedTransform;
            }
            set
            {
                Definition.Transform = value;
            }
        }

        /// <summary>
        /// Gets a note of variable block with respect to field type.
        /// If there does not exist a node matching to the given field type, it returns null.
        /// </summary>
        public IBlockInstanceNote GetNote(IMoniker<INote> fieldType)
        {
            if (fieldType == null)
                return null;
            foreach (IBlockInstanceNote note in noteCache.Children)
                if (!note.IsDeleted && note.ImplicitEvalIndex.Equals(fieldType))
                    return note;
            return null;
        }
        #endregion

        #region AnnotationInstance Members
        /// <summary>
        /// Gets or sets the evaluated frame of an annotationinstance.
        /// </summary>
        /// <value>The evaluated frame of the instance.</value>
        public virtual IEvaluatedAnnotationFrame EvaluatedFrame
        {
            get { return Definition.EvaluatedFrame; }
            set { Definition.EvaluatedFrame = value; }
        }

        /// <summary>
        /// Gets or sets the frame of the instance.
        /// </summary>
        /// <value>The frame of the instance.</value>
        public IFrame Frame
        {
            get
            {
                bool checkState = CheckUpdateAndSuspend();
                try
                {
                    if (cachedFrame == null)
                    {
                        // Evaluating the frame resolves the stored frame expression against this
                        // instance. The result is cached until Update clears it.
                        cachedFrame = Definition.EvaluatedFrame.EvaluatedObject(this);
                        OblaLio.Block.LogBlockFirstEncountered();
                    }
                    return cachedFrame;
                }
                finally
                {
                    RestoreCheckUpdate(checkState);
                }
            }
            set { SetFrame(value, null); }
        }

        /// <summary>
        /// Gets the plane box of the instance.
        /// </summary>
        /// <value>The plane UV box of the instance.</value>
        public BoxUV PlaneBox
        {
            get
            {
                CheckUpdate();
                if (!cachedPlaneBox.HasValue)
                {
                    BoxUV box = BoxUV.Empty;
                    IPlane plane = new Plane(Frame.Origin, Frame.DirX, Frame.DirY);
                    Matrix matrix = Matrix.CreateScale(TransformToModelScale);
                    // This builds the same mirror-then-scale matrix that Transform uses, but
                    // without the frame, so child geometry stays in the instance's local space.
                    matrix = (Flipped ? Matrix.CreateMirror(Plane.PlaneYZ) : Matrix.Identity) * matrix;
                    foreach (IBlockInstanceNote n in GetChildren<IBlockInstanceNote>())
                    {
                        BoxUV noteBox = n.PlaneBox;
                        if (!noteBox.IsEmpty)
                        {
                            IFrame frame = n.Frame;
                            if (!(frame is null))
                            {
                                // remap CS around the plane origin of the note into the cached block occ plane frame
                                Plane notePlane = new Plane(frame.Origin, frame.DirX, frame.DirY);
                                // All four corners are taken because the note's plane may be
                                // rotated relative to the instance plane. The projected extent of
                                // the corners bounds the rotated rectangle.
                                Point3D point1 = notePlane.Evaluate(noteBox[0.0, 0.0]).Point;
                                Point3D point2 = notePlane.Evaluate(noteBox[0.0, 1.0]).Point;
                                Point3D point3 = notePlane.Evaluate(noteBox[1.0, 0.0]).Point;
                                Point3D point4 = notePlane.Evaluate(noteBox[1.0, 1.0]).Point;
                                box = BoxUV.Unite(box,
                                    BoxUV.GetExtentFromPointsProjectedOntoPlane(
                                        new[] { point1, point2, point3, point4 }, plane, 0.0));
                            }
                        }
                    }
                    IPlane planeXY = Plane.PlaneXY;
                    foreach (IEvaluation child in Block.GetChildren<IEvaluation>())
                    {
                        IBounded boundedChild = child as IBounded;
                        if (boundedChild == null) continue;
                        INote childNote = child as INote;
                        // Master notes for variable text are skipped here because the instance's
                        // own notes, handled in the loop above, stand in for them. Counting both
                        // would double the extent.
                        if (childNote != null && Block.VariableNoteOriginals.Contains(Occurrence.GetMaster(childNote))) continue;

                        IBlockInstance blockInstance = child as IBlockInstance;
                        Box childBox;
                        if (blockInstance != null)
                        {
                            // we can use annotation instance's local methods to get better results because we
                            // do a lot of own work with it anyway
                            BoxUV childPlaneBox = blockInstance.PlaneBox; // planeFrame case
                            if (!childPlaneBox.IsEmpty)
                            {
                                // remap CS around the plane origin of the note into the cached block occ plane frame
                                Matrix matrix1 = Matrix.CreateTransformToFrame(blockInstance.Frame);
                                // This applies the nested instance's frame first and then this
                                // instance's scale and mirror.
                                matrix1 = matrix * matrix1;
                                Point3D point1 = matrix1 * planeXY.Evaluate(childPlaneBox[0, 0]).Point;
                                Point3D point2 = matrix1 * planeXY.Evaluate(childPlaneBox[0, 1]).Point;
                                Point3D point3 = matrix1 * planeXY.Evaluate(childPlaneBox[1, 0]).Point;
                                Point3D point4 = matrix1 * planeXY.Evaluate(childPlaneBox[1, 1]).Point;
                                box = BoxUV.Unite(box,
                                    BoxUV.GetExtentFromPointsProjectedOntoPlane(new[] { point1, point2, point3, point4 }, planeXY, 0.0));
                            }
                        }
                        else
                        {
                            childBox = boundedChild.GetBoundingBox(Matrix.Identity);
                            childBox = matrix * childBox;
                            box = BoxUV.Unite(box, BoxUV.GetExtentFromBoundingBoxProjectedOntoAPlane(childBox, planeXY, 0.0));
                        }
                    }

                    // need to add the connect point tags so the leaders don't get center bias on connections that aren't particular balanced
                    foreach (ITrimmedCurve tagLocation in Block.ConnectPointLocations)
                    {
                        ITrimmedCurve trimmedCurve = TrimmedCurve.Create(tagLocation, matrix);
                        box = BoxUV.Unite (box, BoxUV.GetExtentFromBoundingBoxProjectedOntoAPlane(trimmedCurve.GetBoundingBox(Matrix.Identity), planeXY, 0.0));
                    }
                    // An empty box is cached as well, so a block with no bounded children and no
                    // connect points returns Empty without recomputing until the next update.
                    cachedPlaneBox = box;
                }
                return cachedPlaneBox.Value;
            }
        }

        /// <summary>
        /// Gets the bounding box evaluated for the given transform.
        /// </summary>
        /// <param name="transf">The transform.</param>
        /// <returns>The box.</returns>
        public Box GetBoundingBox(Matrix transf)
        {
            return GetBoundingBox(transf, 0.0);
        }

        /// <summary>
        /// Gets the bounding box evaluated for the given transform.
        /// </summary>
        /// <returns>Bounding box of the instance.</returns>
        /// <param name="transf">The transform.</param>
        /// <param name="extension">factor to extend bounds by</param>
        /// <returns>The box.</returns>
        public Box GetBoundingBox(Matrix transf, double extension)
        {
            CheckUpdate();
            // The cache holds the box without the transform and without any extension. Each call
            // inflates the cached box by its own extension.
            if (!cachedBox.HasValue)
            {
                Box box = Box.Empty;
                BoxUV plane = this.PlaneBox;
                // An empty plane box or a null frame returns Empty without caching it, so the
                // computation is tried again on the next call.
                if (plane.IsEmpty) return Box.Empty;
                IFrame formingFrame = this.Frame;
                if (formingFrame is null) return Box.Empty;
                var planeForFrame = new Plane(formingFrame.Origin, formingFrame.DirX, formingFrame.DirY);
                // Only two diagonal corners of the plane box are mapped. The result is a box
                // spanned by those two points in the frame's plane.
                box = new Box(planeForFrame.Evaluate(plane[0, 0]).Point,
                    planeForFrame.Evaluate(plane[1, 1]).Point);

                cachedBox = box;
            }
            // The transform is applied on every call, so one cached box serves any caller
            // transform.
            if (cachedBox.Value.IsEmpty)
                return transf * cachedBox.Value;
            return transf * cachedBox.Value.Inflate(extension);
        }

        /// <summary>
        /// Convenience method for when computing the scene extents.
        /// </summary>
        /// <param name="transf">The transform.</param>
        /// <returns>The box.</returns>
        public Box GetSceneBox(Matrix transf)
        {
            return GetBoundingBox(transf, 0.0);
        }

        /// <summary>
        /// Gets or sets the plane location of an annotationinstance.
        /// </summary>
        /// <value>The plane location of an instance.</value>
        public ParamUV PlaneLocation
        {
            get { return new ParamUV(0, 0); }
            set { }
        }

        /// <summary>
        /// sets the frame on the definition so that its expression reduces to the given frame
        /// </summary>
        /// <param name="frame">The frame.</param>
        /// <param name="selectionEps">The selection eps.</param>
        public void SetFrame(IFrame frame, double? selectionEps)
        {
            // The frame is stored as a new expression whose result equals the given frame. Update
            // then drops every cached value derived from the old frame.
            Definition.EvaluatedFrame = Definition.EvaluatedFrame.CopyAndSetForm(frame, this, selectionEps, true);
            Update();
        }

        /// <summary>
        /// Restores the check update.
        /// </summary>
        /// <param name="old">if set to <c>true</c> [old].</param>
        protected void RestoreCheckUpdate(bool old)
        {
            doCheckUpdate = old;
        }

        /// <summary>
        /// Checks the update and suspend.
        /// </summary>
        /// <returns>The suspended state.</returns>
        protected bool CheckUpdateAndSuspend()
        {
            // The previous flag is returned so nested suspended getters restore the outer state.
            // This way only the outermost call re-enables checking.
            bool old = doCheckUpdate;
            CheckUpdate();
            // Checking is suspended while a cached value is built, so getters that call one
            // another do not re-enter CheckUpdate partway through building.
            doCheckUpdate = false;
            return old;
        }

        /// <summary>
        /// Checks the update.
        /// </summary>
        protected void CheckUpdate()
        {
            // A deleted instance never checks its cache state.
            if (doCheckUpdate)
                if (!IsDeleted)
                    this.cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// Gets the transformation from the model as a <see cref="Matrix"/>.
        /// </summary>
        /// <value>The transform from model.</value>
        public Matrix TransformFromModel
        {
            get { return TransformToModel.Inverse; }
        }

        /// <summary>
        /// Gets the transformation to the model.
        /// </summary>
        /// <value>The transform to model.</value>
        public Matrix TransformToModel
        {
            get
            {
                bool checkState = CheckUpdateAndSuspend();
                try
                {
                    if (this.transformToFrame == null)
                    {
                        transformToFrame = Annotation.CreateTransformToModel(this.TransformToModelScale, this.Frame);
                    }
                    return transformToFrame;
                }
                finally
                {
                    RestoreCheckUpdate(checkState);
                }
            }
        }

        /// <summary>
        /// Gets the transform from model scale.
        /// </summary>
        /// <value>The transform from model scale.</value>
        public double TransformFromModelScale
        {
            get
            {
                bool checkState = CheckUpdateAndSuspend();
                try
                {
                    if (!modelScale.HasValue)
                    {
                        // The value starts at 1 so that a missing scaled detail setting still
                        // yields 1 / Scale.
                        modelScale = 1.0;
                        IScaledDetailSettings ds = AnnotationHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(this);
                        if (ds != null)
                            modelScale = (double)ds.Scale;
                        // The detail-settings scale is divided by the instance scale. Example: a
                        // settings scale of 4 with an instance scale of 2 gives 2, so
                        // TransformToModelScale is 0.5. With no settings the value is 1 / Scale.
                        this.modelScale = (modelScale * (1.0 / this.Scale));
                    }
                    return modelScale.Value;
                }
                finally
                {
                    RestoreCheckUpdate(checkState);
                }
            }
        }

        /// <summary>
        /// Gets the transform to model scale.
        /// </summary>
        /// <value>The transform to model scale.</value>
        public double TransformToModelScale
        {
            // This is the reciprocal of TransformFromModelScale, so both values come from the one
            // cached modelScale.
            get { return 1.0 / this.TransformFromModelScale; }
        }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>The width.</value>
        public virtual double Width
        {
            get { return Definition.Width * TransformToModelScale; }
            set { Definition.Width = value * TransformFromModelScale; }
        }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>The height.</value>
        public virtual double Height
        {
            get { return Definition.Height * TransformToModelScale; }
            set { Definition.Height = value * TransformFromModelScale; }
        }

        /// <summary>
        /// Updates the annotation layout.
        /// </summary>
        public virtual void UpdateAnnotationLayout()
        {
            Definition.UpdateAnnotationLayout();
        }

        private IAnnotationConnectPointTag[] cachedConnectPointTags = null;

        /// <summary>
        /// Iterates across connecting tags.
        /// </summary>
        /// <value>Iterates over tags.</value>
        public IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
        {
            get
            {
                CheckUpdate();
                if (cachedConnectPointTags == null)
                {
                    List<IAnnotationConnectPointTag> result = new List<IAnnotationConnectPointTag>();
                    // Tag 0 is always present. The block's connect point locations follow it,
                    // numbered from 1 in order.
                    result.Add(new BlockInstanceConnectPointTag(0));
                    int i = 1;
                    foreach (ITrimmedCurve location in this.Block.ConnectPointLocations)
                    {
                        result.Add(new BlockInstanceConnectPointTag(i++));
                    }                    
                    cachedConnectPointTags = result.ToArray();
                }
                foreach (IAnnotationConnectPointTag tag in cachedConnectPointTags)
                {
                    yield return tag;
                }
            }
        }

        /// <summary>
        /// Attempts to get the connect point represented by this source tag for points in 3d space outside the annotation.
        /// Uses the annotation's attachment preference.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <param name="point">The point.</param>
        public bool TryEvaluateOuterPoint(IAnnotationConnectPointTag tag,
            out Point3D point)
        {
            if (tag == null)
            {
                point = Point3D.Origin;
                return false;
            }
            IBlockInstanceConnectPointTag blockTag = tag as IBlockInstanceConnectPointTag;
            Point3D result;
            if (blockTag != null && blockTag.TryEvaluateOuterPoint(this, out result))
            {
                point = result;
                return true;
            }
            point = Point3D.Origin;
            return false;
        }

        /// <summary>
        /// Attempts to get the connect point represented by this source tag for any inner points of the annotation.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <param name="point">The point.</param>
        public bool TryEvaluateInnerPoint(IAnnotationConnectPointTag tag,
            out Point3D point)
        {
            if (tag == null)
            {
                point = Point3D.Origin;
                return false;
            }
            IBlockInstanceConnectPointTag blockTag = tag as IBlockInstanceConnectPointTag;
            Point3D result;
            if (blockTag != null && blockTag.TryEvaluateInnerPoint(this, out result))
            {
                point = result;
                return true;
            }
            point = Point3D.Origin;
            return false;
        }

        /// <summary>
        /// Tries to get the normal associated with this tag
        /// </summary>
        /// <param name="tag">The IAnnotationConnectPointTag</param>
        /// <param name="direction">normal</param>
        /// <returns><c>true</c>, if successful</returns>
        public bool TryEvaluateNormal(IAnnotationConnectPointTag tag, out Direction direction)
        {
            if (tag == null)
            {
                direction = Direction.Zero;
                return false;
            }


            if (tag is IBlockInstanceConnectPointTag blockTag && blockTag.TryOutwardNormalInFrame(this, out Direction result))
            {
                direction = result;
                return true;
            }
            direction = Direction.Zero;
            return false;
        }

        /// <summary>
        /// Tries to get the disambiguation tag for the given connection tag.  Either returns the same tag or
        /// the discriminator tag.
        /// </summary>
        /// <param name="tag">connection tag in question</param>
        /// <param name="disambiguationTag">disambiguation</param>
        /// <returns>true if there is disambiguation tag</returns>
        public bool TryGetDisambiguationTag(IAnnotationConnectPointTag tag, out IAnnotationConnectPointTag disambiguationTag)
        {
            return LeaderHelper.TryGetSurfaceFinishDisambiguityTag(tag, out disambiguationTag);
        }

        /// <summary>
        /// Updates the children.
        /// </summary>
        public void UpdateChildren()
        {
            Annotation.RecursiveChildrenUpdate(this);
        }

        /// <summary>
        /// Gets or sets the cosmetic space.
        /// </summary>
        public CosmeticSpaceType CosmeticSpace
        {
            get
            {
                var overrideCosmeticSpace = OverrideCosmeticSpace;
                // An instance override of the cosmetic space wins over the block's own value. The
                // setter ignores the value it is given.
                if (overrideCosmeticSpace != null)
                    return overrideCosmeticSpace.Value;
                return Block.CosmeticSpace;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets the trimmed curves.
        /// </summary>
        public ICollection<ITrimmedCurve> TrimmedCurves
        {
            get
            {
                return EmptyCollection<ITrimmedCurve>.Default;
            }
        }

        /// <summary>
        /// Gets or sets the anchor position.
        /// </summary>
        /// <value>The anchor position.</value>
        public virtual AnchorPosition AnchorPosition
        {
            get { return AnchorPosition.LeftTop; }
            set { }
        }

        // collects all the variable text fields tags
        private ICollection<IMoniker<INote>> VariableTextTags { get => Block.Definition.VariableNoteOriginals; }

        /// <summary>
        /// Gets the font properties of all variable text fields.
        /// </summary>
        /// <param name="fontProperties">iFontProperties</param>
        /// <returns>
        /// true if successful; otherwise, false.
        /// </returns>
        public bool TryGetFontProperties(out IFontProperties fontProperties)
        {
            fontProperties = null;

            foreach (var moniker in VariableTextTags)
            {
                var note = GetNote(moniker);

                if (note is null || note.IsDeleted)
                    continue;

                // The first live note seeds the properties, and each later note is merged into
                // them.
                if (fontProperties is null)
                {
                    fontProperties = note.NoteText.WholeTextIFontProperties;
                    continue;
                }

                note.NoteText.MergeWholeTextIFontProperties(ref fontProperties);
            }

            if (fontProperties is null)
                fontProperties = new FontProperties();

            // The font size always reports TextHeight, whatever the notes hold. When no variable
            // note exists, a default FontProperties object carries only that size.
            fontProperties.FontSize = TextHeight; // BlockInstance doesn't store font sizes. Always sets to block instance text height.
            return fontProperties != null;
        }

        /// <summary>
        /// Sets the font properties of all variable text fields.
        /// </summary>
        /// <param name="fontProperties">font properties</param>
        public void SetFontProperties(IFontProperties fontProperties)
        {
            if (fontProperties is null)
                return;

            var fontPropertiesConverted = new FontProperties();
            fontPropertiesConverted.SetFontProperties(fontProperties);

            // need to convert the text height to the scale, not the font size
            if (fontPropertiesConverted.FontSize.HasValue)
            {
                // The font size becomes the instance text height, which rescales the block. It is
                // then cleared so the notes do not also receive a size.
                TextHeight = fontPropertiesConverted.FontSize.Value;
                fontPropertiesConverted.FontSize = null;
            }

            foreach (var moniker in VariableTextTags)
            {
                var note = GetNote(moniker);

                if (note is null || note.IsDeleted)
                    continue;
                note.NoteText.SetFontProperties(fontPropertiesConverted);
            }
        }

        /// <summary>
        /// Gets the paragraph properties of all variable text fields.
        /// </summary>
        /// <param name="paragraphProperties">iParagraphProperties</param>
        /// <returns>
        /// true if successful; otherwise, false.
        /// </returns>
        public bool TryGetParagraphProperties(out IParagraphProperties paragraphProperties)
        {
            paragraphProperties = null;

            foreach (var moniker in VariableTextTags)
            {
                var note = GetNote(moniker);

                if (note is null || note.IsDeleted)
                    continue;

                if (paragraphProperties is null)
                {
                    paragraphProperties = note.NoteText.WholeTextIParagraphProperties;
                    continue;
                }

                note.NoteText.MergeWholeTextIParagraphProperties(ref paragraphProperties);
            }
            // This returns true even when no variable note exists, in which case
            // paragraphProperties stays null.
            return true;
        }

        /// <summary>
        /// Sets the paragraph properties of all variable text fields.
        /// </summary>
        /// <param name="paragraphProperties">paragraph properties</param>
        public void SetParagraphProperties(IParagraphProperties paragraphProperties)
        {
            foreach (var moniker in VariableTextTags)
            {
                var note = GetNote(moniker);

                if (note is null || note.IsDeleted)
                    continue;

                note.NoteText.SetParagraphProperties(paragraphProperties);
            }
        }

        /// <summary>
        /// Increments the width factor.
        /// </summary>
        /// <param name="increment">The increment.</param>
        public void IncrementWidthFactor(double increment)
        {
        }

        /// <summary>
        /// Backs up the annotation
        /// </summary>
        public void Backup()
        {
            Definition.Backup();
        }

        /// <summary>
        /// can the leader be rotated?
        /// </summary>
        public bool CanBeRotated => false;

        /// <summary>
        /// Mirrors the instance.
        /// </summary>
        public void Mirror()
        {
        }

        #region Not implemented
        /// <summary>
        /// Attaches the annotation to the master (slave's port location matches master's connect tag)
        /// </summary>
        /// <param name="slave">Annotation that (hopefully) has a matching port</param>
        public void Attach(IAnnotation slave)
        {
        }

        /// <summary>
        /// Detaches the annotation from a slave (if appropriate)
        /// </summary>
        public void Detach(IAnnotation slave)
        {
        }

        /// <summary>
        /// Tries to get the master of the current annotation instance
        /// </summary>
        /// <param name="master">master (like leader), if any</param>
        /// <returns>true if the current annotation is a slave</returns>
        public bool TryGetMaster(out IAnnotation master)
        {
            master = null;
            return false;
        }

        /// <summary>
        /// All the annotations that are anchored to this one.  For example, a leader's slave is the dimension
        /// that's anchored to it
        /// </summary>
        public IEnumerable<IAnnotation> Slaves
        {
            get
            {
                yield break;
            }
        }
        #endregion

        /// <summary>
        /// Gets the frame from master (if necessary)
        /// </summary>
        /// <param name="frame">frame</param>
        /// <returns>true if successful</returns>
        public bool TryGetFrameFromMaster(out IFrame frame)
        {
            frame = null;
            return false;
        }

        /// <summary>
        /// Adjusts the connection tag for a frame that's doesn't support tags by definition - only a block instance
        /// could possibly support this.
        /// </summary>
        public void AdjustConnectionTag()
        { }
        #endregion

        #region IFramedEvaluation implementation
        //declared explicitly because the public 'Moniker' member is typed for IBlockInstance.
        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(Context); }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(Context); }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }
        #endregion

        #region IHasModifiableViewScale implementation
        private double GetSettingsScale()
        {
            IScaledDetailSettings dSettings = this.ScaledDetailSettings;
            if (dSettings != null)
                return dSettings.Scale;
            return 1;
        }

        /// <summary>
        /// Gets the effective settings scale.
        /// </summary>
        /// <value>The settings scale.</value>
        public double SettingsScale
        {
            get
            {
                bool checkState = CheckUpdateAndSuspend();
                try
                {
                    if (!cachedSettingsScale.HasValue)
                        cachedSettingsScale = GetSettingsScale();
                    return cachedSettingsScale.Value;
                }
                finally
                {
                    RestoreCheckUpdate(checkState);
                }
            }
        }
        #endregion

        #region IHasLineStyle implementation
        private IScaledDetailSettings GetScaledDetailSettingsForLineStyle()
        {
            return DetailSettingsHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(this.Parent);
        }

        private double GetSettingsLineStyleScale()
        {
            IScaledDetailSettings dSettings = GetScaledDetailSettingsForLineStyle();
            if (dSettings != null)
                return dSettings.Scale;
            return 1;
        }

        /// <summary>
        /// Gets the effective settings scale.
        /// </summary>
        /// <value>The settings scale.</value>
        public double SettingsLineStyleScale
        {
            get
            {
                bool checkState = CheckUpdateAndSuspend();
                try
                {
                    if (!cachedSettingsLineStyleScale.HasValue)
                        cachedSettingsLineStyleScale = GetSettingsLineStyleScale();
                    return cachedSettingsLineStyleScale.Value;
                }
                finally
                {
                    RestoreCheckUpdate(checkState);
                }
            }
        }
        #endregion

        #region IHasDetailSettings implementation
        /// <summary>
        /// Gets the effective detail settings of this instance.
        /// </summary>
        public IDetailSettings DetailSettings
        {
            get
            {
                IDetailSettings ds = AnnotationHelper.GetEffectiveDetailSettingsEval<IObjectDetailSettings> (this);
                if (ds != null)
                    return ds;
                return DetailSettingsHelper.GetSettings(this.Context);
            }
        }

        IDetailSettings IHasDetailSettings.DetailSettings
        {
            get { return DetailSettings; }
        }

        #region IHasDetailSettings<IScaledDetailSettings> implementation

        IScaledDetailSettings IHasScaledDetailSettings.DetailSettings
        {
            get { return this.ScaledDetailSettings; }
        }

        #region IHasScaledDetailSettings Members

        IScaledDetailSettings IHasDetailSettings<IScaledDetailSettings>.DetailSettings
        {
            get { return this.ScaledDetailSettings; }
        }

        private IScaledDetailSettings GetScaledDetailSettings()
        {
            return AnnotationHelper.GetEffectiveDetailSettingsEval<IScaledDetailSettings>(this);
        }

        private IScaledDetailSettings ScaledDetailSettings
        {
            get
            {
                bool checkState = CheckUpdateAndSuspend();
                try
                {
                    // A separate flag is used so that a null scaled setting is cached as well.
                    if (!areCachedScaledDetailSettingCached)
                    {
                        cachedScaledDetailSettings = GetScaledDetailSettings();
                        areCachedScaledDetailSettingCached = true;
                    }
                    return cachedScaledDetailSettings;
                }
                finally
                {
                    RestoreCheckUpdate(checkState);
                }
            }
        }

        /// <summary>
        /// Not supported for annotations.
        /// </summary>
        public IScaledDetailSettings DemandSettings
        {
            get { throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation"); }
        }
        #endregion

        #endregion

        #region IHasDetailSettings<IObjectDetailSettings> Members

        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DetailSettings
        {
            get
            {
                CheckUpdate();
                // The object settings are cached until Update. A null result is looked up again on
                // every call.
                return cachedObjectDetailSettings ?? (cachedObjectDetailSettings = GetObjectDetailSettings());
            }
        }

        private IObjectDetailSettings GetObjectDetailSettings()
        {
            return AnnotationHelper.GetEffectiveDetailSettingsEval<IObjectDetailSettings>(this);
        }

        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DemandSettings
        {
            get { throw Error.UnexpectedCaseException("should not demand the detail settings of an annotation"); }
        }

        #endregion

        #endregion

        #region IScaledDetailSettings Members

        /// <summary>
        /// Scales the view space values.
        /// </summary>
        public void ScaleViewSpaceValues(double scale, bool force)
        {
            // should not be scaled
        }

        /// <summary>
        /// Gets whether the view space values are independent.
        /// </summary>
        public bool AreViewSpaceValuesIndependent
        {
            // should not be scaled
            get { return true; }
        }
        #endregion

        #region IAnnotation Members

        /// <summary>
        /// Gets whether the annotation is editable.
        /// </summary>
        public bool Editable => true;

        IMoniker<IAnnotation> IAnnotation.Moniker => GetMoniker<IAnnotation>(Context);

        IMoniker<IAnnotation> IAnnotation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IAnnotation>(sourceContext);
        }

        IAnnotationDef IAnnotation.Definition => (IAnnotationDef)Definition;
        #endregion

        #region IHasMoniker<IAnnotation> members

        IMoniker<IAnnotation> IHasMoniker<IAnnotation>.Moniker => GetMoniker<IAnnotation>(Context);

        IMoniker<IAnnotation> IHasMoniker<IAnnotation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IAnnotation>(sourceContext);
        }
        #endregion

        private class BlockInstanceNoteCache : ImplicitChildCache<IBlockInstance, IBlockInstanceNote, IMoniker<INote>>
        {
            public BlockInstanceNoteCache(IBlockInstance parent)
                : base(parent)
            { }

            protected override void CheckUpdateParent(IBlockInstance parent)
            {
                ((BlockInstance)parent).CheckUpdateNoteCache();
            }

            protected override IEnumerable<IMoniker<INote>> GetChildData(IBlockInstance blockInstance)
            {
                IBlock source = blockInstance.Block;
                if (source == null) 
                    yield break;

                foreach (var moniker in source.Definition.VariableNoteOriginals)
                {
                    INote note = moniker.Resolve(source.Context);
                    // Only variable notes whose originals still resolve and are not deleted become
                    // child notes.
                    if (note != null && !note.IsDeleted)
                        yield return moniker;
                }
            }

            protected override bool ChildDataEqual(IBlockInstanceNote child,
                IMoniker<INote> data)
            {
                return child.ImplicitEvalIndex.Equals(data);
            }

            protected override IBlockInstanceNote GetNewChild(IBlockInstance blockInstance,
                IMoniker<INote> data)
            {
                return new BlockInstanceNote(blockInstance, data);
            }
        }

        private class BlockInstanceHandleCache : ImplicitChildCache<IBlockInstance, IBlockInstanceHandle, Pair<bool, Pair<int, int>>>
        {
            public BlockInstanceHandleCache(IBlockInstance parent)
                : base(parent)
            { }

            protected override void CheckUpdateParent(IBlockInstance parent)
            {
                ((BlockInstance)parent).CheckUpdateNoteCache();
            }

            protected override IEnumerable<Pair<bool, Pair<int, int>>> GetChildData(IBlockInstance blockInstance)
            {
                IBlock source = blockInstance.Block;
                if (source == null) 
                    yield break;

                // There is always one handle with false at index (0, 1), plus translation handles
                // for the eight neighbours of (0, 0). The centre itself has no translation handle.
                foreach(var pair in Walk.Over(new[]
                {
                    new Pair<bool, Pair<int, int>>(false, new Pair<int, int>(0, 1)),
                    new Pair<bool, Pair<int, int>>(true, new Pair<int, int>(-1, -1)),
                    new Pair<bool, Pair<int, int>>(true, new Pair<int, int>(-1, 0)),
                    new Pair<bool, Pair<int, int>>(true, new Pair<int, int>(-1, 1)),
                    new Pair<bool, Pair<int, int>>(true, new Pair<int, int>(0, -1)),
                    new Pair<bool, Pair<int, int>>(true, new Pair<int, int>(0, 1)),
                    new Pair<bool, Pair<int, int>>(true, new Pair<int, int>(1, -1)),
                    new Pair<bool, Pair<int, int>>(true, new Pair<int, int>(1, 0)),
                    new Pair<bool, Pair<int, int>>(true, new Pair<int, int>(1, 1))
                })) yield return pair;
            }

            protected override bool ChildDataEqual(IBlockInstanceHandle child,
                Pair<bool, Pair<int, int>> data)
            {
                return BlockInstanceHandle.EqualIndices(child.ImplicitEvalIndex, data);
            }

            protected override IBlockInstanceHandle GetNewChild(IBlockInstance blockInstance,
                Pair<bool, Pair<int, int>> data)
            {
                return new BlockInstanceHandle(blockInstance, data);
            }
        }

        private readonly BlockInstanceNoteCache noteCache;
        private readonly BlockInstanceHandleCache handleCache;
        private INoteHandleBox noteHandleBox;

        /// <summary>
        /// Updates this instance.
        /// </summary>
        public new void Update()
        {
            base.Update();
            // Update clears every cached value. A new cache field must also be reset here, or it
            // will keep stale data after a change.
            noteCache.Invalidate();
            handleCache.Invalidate();
            // The update state is recorded so that CheckUpdateNoteCache does not invalidate the
            // child caches a second time for the same state.
            this.updateStateAtLastCacheUpdate = this.Definition.UpdateState;
            cachedFrame = null;
            transformToFrame = null;
            modelScale = null;
            cachedObjectDetailSettings = null;
            cachedScaledDetailSettings = null;
            areCachedScaledDetailSettingCached = false;
            cachedSettingsScale = null;
            cachedSettingsLineStyleScale = null;
            cachedBox = null;
            cachedPlaneBox = null;
            cachedRotation = null;
            cachedTransform = null;
            cachedConnectPointTags = null;
        }

        private void CheckUpdateNoteCache()
        {
            if (this.IsDeleted) return;
            ObjectId sourceUpdateState = this.Definition.UpdateState;
            // The child caches are rebuilt only when the definition's update state has changed
            // since they were last invalidated.
            if (sourceUpdateState == updateStateAtLastCacheUpdate)
                return;
            noteCache.Invalidate();
            handleCache.Invalidate();
            this.updateStateAtLastCacheUpdate = sourceUpdateState;
        }

        /// <summary>
        /// Records the current update state of this instance.
        /// </summary>
        /// <param name="state">The state.</param>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

           if (this.EvaluatedFrame != null)
            {
                ICollection<IEvaluation> evaluationDeterminants = this.EvaluatedFrame.Determinants(this);
                if (evaluationDeterminants != null)
                {
                    foreach (IEvaluation determinant in evaluationDeterminants)
                    {
                        if (determinant != null && !determinant.IsDeleted)
                        {
                            state.AddState(determinant.UpdateState);
                        }
                    }
                }
            }

            IObjectDetailSettings dsObject = GetObjectDetailSettings();
            if (dsObject != null)
                state.AddState(dsObject.UpdateState);
            IScaledDetailSettings dsScale = GetScaledDetailSettings();
            // A settings object already added is skipped by reference, so the same update state is
            // not added twice when the object and scaled settings resolve to one instance.
            if (dsScale != null && dsScale != dsObject)
                state.AddState(dsScale.UpdateState);
            // The line style scale is looked up from the parent, not from this instance, so the
            // parent's settings are a separate dependency.
            IScaledDetailSettings dsScaleLineStyle = GetScaledDetailSettingsForLineStyle();
            if (dsScaleLineStyle != null && dsScaleLineStyle != dsScale && dsScaleLineStyle != dsObject)
                state.AddState(dsScaleLineStyle.UpdateState);
        }

        private INoteHandleBox GetNoteHandleBox()
        {
            if (this.noteHandleBox == null)
                Interlocked.CompareExchange(ref noteHandleBox, new NoteHandleBox(this), null);
            return noteHandleBox;
        }

        /// <returns>The children.
        /// This does not include children of children.</returns>
        public override IList<TChild> GetChildren<TChild>()
        {
            EvalArgument.IsNotDeleted("this", this);
            IList<TChild> nominalChildren = base.GetChildren<TChild>();
            int addedChildren = 0;
            // Each kind of implicit child is added only when TChild can hold it. For example,
            // asking for IEvaluation adds notes, handles and the handle box, while asking for a
            // note type adds only notes.
            bool addNotes = typeof(TChild).IsAssignableFrom(typeof(IBlockInstanceNote));
            bool addHandles = typeof(TChild).IsAssignableFrom(typeof(IBlockInstanceHandle));
            bool addHandleBox = typeof(TChild).IsAssignableFrom(typeof(INoteHandleBox));
            if (addNotes) addedChildren += noteCache.Children.Length;
            if (addHandles) addedChildren += handleCache.Children.Length;
            if (addHandleBox) addedChildren += 1;
            // When nothing implicit is needed, the base list is returned unwrapped.
            if (addedChildren == 0) return nominalChildren;
            TChild[] newChildren = new TChild[addedChildren];
            int index = 0;
            if (addNotes)
            {
                noteCache.Children.CopyTo(newChildren, index);
                index += noteCache.Children.Length;
            }
            if (addHandles)
            {
                handleCache.Children.CopyTo(newChildren, index);
                index += handleCache.Children.Length;
            }
            if (addHandleBox)
            {
                newChildren[index] = (TChild)(object)GetNoteHandleBox();
            }
            // The order is the nominal children first, then notes, then handles, then the single
            // handle box.
            return CompoundList<TChild>.Create(nominalChildren, newChildren);
        }

        private ILayer cachedLayer;

        /// <summary>
        /// Gets a value indicating whether this instance is layer read only.
        /// </summary>
        /// <value><c>true</c> if this instance is layer read only; otherwise, <c>false</c>.</value>
        public bool IsLayerReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets the layer.
        /// </summary>
        /// <value>Layer.</value>
        public ILayer Layer
        {
            get
            {
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                // A repeat assignment of the same layer is skipped only once a layer id is stored.
                // The first assignment always runs, so children receive the layer.
                if (!Definition.LayerId.IsEmpty && this.Layer == value)
                    return;

                cachedLayer = LayerHelper.AssignLayer(value, this);
                // The layer is pushed down to every child that has a layer, so notes and handles
                // follow the instance.
                foreach (IHasLayer child in GetChildren<IHasLayer>())
                    child.Layer = cachedLayer;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is locked.
        /// </summary>
        /// <value><c>true</c> if this instance is locked; otherwise, <c>false</c>.</value>
        bool IHasLayer.IsLocked
        {
            get { return ((IHasLocking)this).EffectiveLocking; }
            set { Definition.IsLocked = value; }
        }

        /// <summary>
        /// Gets the line style.
        /// </summary>
        /// <value>Line style.</value>
        public ILineStyle LineStyle
        {
            get { return EffectiveLineStyle; }
            set { Definition.LineStyleId = value?.StyleId; }
        }

        #region IHasLineWeight members
        // just cast down to the interface - don't want to have them be recursive
        protected IAnnotation IAnnotation => this;

        /// <summary>
        /// Gets or sets the width of the lines used for drawing
        /// </summary>
        public virtual LineWeight LineWeight
        {
            get => EffectiveLineWeight;
            set => IAnnotation.OverrideLineWeight = value;
        }

        /// <summary>
        /// Gets the lineweight that is applied to this instance.
        /// </summary>
        public virtual LineWeight EffectiveLineWeight
        {
            get
            {
                // A valid override line weight wins. Otherwise the default annotation line weight
                // from the detail settings is used.
                if(IAnnotation.OverrideLineWeight.IsValid)
                    return IAnnotation.OverrideLineWeight;

                return LineWeight.GetDefaultLineweight(DetailSettingsHelper.GetSettings(this), UserDetailSettings.AnnotationType);
            }
        }
        #endregion

        /// <summary>
        /// Gets a value indicating whether this instance is read only.
        /// </summary>
        /// <value><c>true</c> if this instance is read only; otherwise, <c>false</c>.</value>
        public bool IsReadOnly
        {
            // Read-only status follows UseOriginalColor.
            get { return UseOriginalColor; }
        }

        #region IHasLineStyle members

        /// <summary>
        /// Gets the line style that is applied to this instance.
        /// </summary>
        public ILineStyle OverrideLineStyle
        {
            get { return OblaLio.LineStyle.GetSystemStyle(Definition.OverrideLineStyle); }
            set { Definition.OverrideLineStyle = value == null ? (LineStyleId)null : value.StyleId; }
        }

        /// <summary>
        /// Gets the effective line style used to display this instance.
        /// </summary>
        public ILineStyle EffectiveLineStyle
        {
            get
            {
                ILineStyle value = OverrideLineStyle;

                // When there is no override line style, the layer's style is used. With no layer,
                // the result is null.
                if (value is null)
                {
                    if (Layer is null)
                        return null;

                    value = Layer.LineStyle;
                }
                return value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is read only.
        /// </summary>
        /// <value><c>true</c> if this instance is read only; otherwise, <c>false</c>.</value>
        bool IHasLineStyle.IsReadOnly
        {
            get { return IsReadOnly; }
        }

        #endregion

        #region IHasLineWeight Members

        /// <summary>
        /// Gets the line weight override if it is set to something other than
        /// LineWeight.Unspecified.
        /// <br></br>
        /// <br></br> Note: This value may not be reflected by the instance until after
        /// <see cref="Annotation.Update"></see>.
        /// </summary>
        public virtual LineWeight OverrideLineWeight
        {
            get => Definition.LineWeight;
            set => Definition.LineWeight = value;
        }
        #endregion

        #region IHasMasterColor Members

        /// <summary>
        /// Gets or sets the master override color.
        /// </summary>
        /// <value>The override color on the Master.</value>
        public virtual Color? MasterOverrideColor
        {
            get { return Definition.MasterOverrideColor; }
            set
            {
                // An equal colour is not written again, which avoids touching the definition when
                // nothing changed.
                if (Definition.MasterOverrideColor == value) return;
                Definition.MasterOverrideColor = value;
            }
        }
        #endregion

        #region IHasMasterVisibility Members

        bool? IHasModifiableMasterVisibility.MasterOverrideVisibility
        {
            get { return MasterOverrideVisibility; }
            set { MasterOverrideVisibility = value; }
        }

        bool? IHasMasterVisibility.MasterOverrideVisibility
        {
            get { return MasterOverrideVisibility; }
        }

        private bool? MasterOverrideVisibility
        {
            get { return Definition.MasterOverrideVisibility; }
            set { Definition.MasterOverrideVisibility = value; }
        }

        #endregion

        #region IHasLinkedVisibility Members

        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
        {
            get { return VisibilityLinkageType.Master; }
        }

        bool IHasLinkedVisibility.HasSpecialVisibilityParent
        {
            get { return false; }
        }

        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
        {
            get { return null; }
        }
        #endregion

        #region IHasLocking Members

        bool? IHasLocking.OverrideLocking
        {
            get { return Definition.OverrideLocking; }
            set { Definition.OverrideLocking = value; }
        }

        bool IHasLocking.EffectiveLocking
        {
            get
            {
                // An explicit lock on the definition wins. Otherwise the layer's lock is used, and
                // with no layer the instance is unlocked.
                bool? locking = Definition.IsLocked;

                if (!locking.HasValue)
                {
                    if (Layer is null)
                        return false;
                    return Layer.IsLocked;
                }

                return locking ?? false;
            }
        }
        #endregion

        #region IHasColor Members

        /// <summary>
        /// Optionally provides the color determinant for this instance.
        /// </summary>
        public IHasColor ColorDeterminant
        {
            get { return null; }
        }
        #endregion

        /// <summary>
        /// True if setting color via the IHasColor setter should set the ColorDeterminant, if any.
        /// If false, direct setting of color directly on this instance.
        /// </summary>
        public bool SetColorOnDeterminant => true;
    }
}
