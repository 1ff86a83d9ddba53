/*
 * Represents a reference image placed in a model, with a frame, anchor, textured points,
 * transparency, color keys and optional wrap data that lays it onto a modeler face. Three static
 * Create overloads build a RefImageDef, from raw arguments or from an existing image, and ask it
 * for its evaluation in the parent's context. Nearly every property reads or writes the definition
 * directly. The evaluation itself keeps only a cached layer and a cached-data state that the
 * WrapData getter checks first. Bounds come from the frame-transformed box, or for wrapped images
 * from points sampled across the image's outline on the face.
 */
#pragma warning disable 1591
namespace OblaLio
{
    using System;
    using System.Drawing;

    using Geometry;
    using Modeler;
    using Properties;

    public class RefImage : Evaluation, IRefImage, ITransformable, IVersionedEvaluation, IBounded, IHasLayer, IHasVisibility, IHasColor, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasOccurrenceVisibility, IUsesVisualOverrides, ICopyToNewParent<IPart>, IHasMasterColor
    {
        /// <summary>
        /// Consulted through CheckUpdate, which the WrapData getter calls before returning the
        /// definition's wrap data.
        /// </summary>
        CachedDataState cachedDataState;
        /// <summary>
        /// Last resolved layer. Every read of Layer passes it back through
        /// LayerHelper.GetUpdatedLayer, and the setter replaces it with the layer LayerHelper
        /// assigns.
        /// </summary>
        ILayer cachedLayer;

        /// <summary>
        /// Registers the default-name extension with the caption manager once, before the type is
        /// first used, so captions for new reference images can fall back to it.
        /// </summary>
        static RefImage ()
        {
            CaptionHelper.Manager.AddExtension(new RefImageDefaultName());
        }

        /// <summary>
        /// Only parent, layerId, image and points are checked for null here. A null or empty
        /// caption skips naming, so the new image keeps whatever name the caption system gives it.
        /// </summary>
        public static IRefImage Create (IEvaluation parent, string caption, RefImageWrapData wrapData, ObjectId layerId, Frame frame, byte[] image, string source, float transparency, Point3D anchor, Point3DTextured[] points, int[] colorKeys, double width, double height)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("layerId", layerId);
            Argument.IsNotNull("image", image);
            Argument.IsNotNull("points", points);
            RefImageDef def = new RefImageDef(parent.Definition, wrapData, layerId, frame, image, source, transparency, anchor, points, colorKeys, width, height);
            IRefImage img = def.GetEvaluation(parent.Context);
            if (!string.IsNullOrEmpty(caption))
                CaptionHelper.SetName(img, caption, false, true);
            return img;
        }

        /// <summary>
        /// Copies every setting of other into a new definition under parent, but uses the given
        /// frame instead of other's. Points, color keys and wrap data are cloned, so later edits to
        /// either image do not touch the other's arrays. The image byte array is passed as the same
        /// instance. other.Points and other.ColorKeys are dereferenced for Clone, so both must be
        /// non-null.
        /// </summary>
        public static IRefImage Create (IEvaluation parent, IRefImage other, Frame frame)

        {
            ObjectId layerId = other.Layer.Id;
            byte[] image = other.Image;
            float transparency = other.Transparency;
            Point3D anchor = other.Anchor;
            Point3DTextured[] points = (Point3DTextured[])other.Points.Clone();
            int[] colorKeys = (int[])other.ColorKeys.Clone();
            double width = other.InitialWidth;
            double height = other.InitialHeight;
            string source = other.MediaSource == null ? null : (string)other.MediaSource.Clone();
            RefImageWrapData wrapData = other.WrapData == null ? null : other.WrapData.Clone();

            RefImageDef def = new RefImageDef(parent.Definition, wrapData, layerId, frame, image, source, transparency, anchor, points, colorKeys, width, height);
            IRefImage img = def.GetEvaluation(parent.Context);
            ICaption caption = CaptionHelper.GetCaption(other);
            if (caption != null)
                CaptionHelper.SetName(img, caption.Name, false, true);
            return img;
        }

        /// <summary>
        /// Puts the copy under the master of other's parent. When that parent is a transform
        /// occurrence, the frame is carried through the inverse of its transform from master, so
        /// the copy sits in master coordinates at the spot other appears in the occurrence.
        /// Otherwise the frame is copied as is.
        /// </summary>
        public static IRefImage Create (IRefImage other)
        {
            Argument.IsNotNull("refImage", other);
            Frame frame;
            IEvaluation parent = other.Parent;
            if (parent is ITransformOcc)
            {
                frame = new Frame(other.Frame, TransformOcc.GetTransformFromMaster(parent).Inverse);
                parent = Occurrence.GetMaster<IEvaluation>(parent);
            }
            else
                frame = Frame.Create(other.Frame);
            ObjectId layerId = other.Layer.Id;
            byte[] image = other.Image;
            float transparency = other.Transparency;
            Point3D anchor = other.Anchor;
            Point3DTextured[] points = (Point3DTextured[])other.Points.Clone();
            int[] colorKeys = (int[])other.ColorKeys.Clone();
            double width = other.InitialWidth;
            double height = other.InitialHeight;
            string source = other.MediaSource == null ? null : (string)other.MediaSource.Clone();
            RefImageWrapData wrapData = other.WrapData == null ? null : other.WrapData.Clone();

            RefImageDef def = new RefImageDef(parent.Definition, wrapData, layerId, frame, image, source, transparency, anchor, points, colorKeys, width, height);
            IRefImage img = def.GetEvaluation(parent.Context);
            ICaption caption = CaptionHelper.GetCaption(other);
            if (caption != null)
                CaptionHelper.SetName(img, caption.Name, false, true);
            return img;
        }

        protected internal RefImage(IEvalContext context, IRefImageDef def) : base(context, def) { }

        #region Commands


        public IMoniker<IRefImage> GetTargetMoniker (IEvalContext sourceContext)
        {
            return GetMoniker<IRefImage>(sourceContext);
        }

        /// <summary>
        /// Builds the copy under newParent with this image's current frame and caption name. When a
        /// mapping table is given, it records this original against the new image so later copy
        /// steps can find it.
        /// </summary>
        public void Copy (IPart newParent, bool sameName = false, ICopyMappingTable mapTable = null)
        {
            IRefImage newImage = Create(newParent, this, Frame);
            ICaption caption = CaptionHelper.GetCaption(this);
            if (caption != null)
                CaptionHelper.SetName(newImage, caption.Name, false, true);

            if (mapTable != null)
                mapTable[this] = newImage;
        }

        #endregion

        #region IDocObject Members

        public IMoniker<IRefImage> Moniker
        {
            get { return GetMoniker<IRefImage>(Context); }
        }

        public new IRefImageDef Definition
        {
            get { return (IRefImageDef)definition; }
        }

        public new IEvaluation Parent
        {
            get { return base.Parent; }
            set { base.Parent = value; }
        }

        protected void CheckUpdate ()
        {
            cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// After the base state, the definition re-checks the wrap data against this evaluation.
        /// When wrap data exists, the update state of the nominal face it wraps onto is added as
        /// well.
        /// </summary>
        public void RecordUpdateState (IUpdateState state)
        {
            base.RecordUpdateState(state);

            RefImageDef def = this.Definition as RefImageDef;
            def.CheckUpdateWrapData(this);

            if (def.WrapData != null)
               state.AddState(def.wrapData.nominalFace.UpdateState);
        }

        public new void Update ()
        {
            base.Update();
        }

        #endregion

        #region IInstantiate Members

        /// <summary>
        /// instance must be an ITransformInstance, otherwise the cast throws InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence (IInstance instance)
        {
            return new RefImageOcc((ITransformInstance)instance, this);
        }

        #endregion

        #region ITransformable Members

        /// <summary>
        /// Composes the matrix with the stored frame by building a new Frame and writing it back to
        /// the definition, so the change goes through the definition's setter.
        /// </summary>
        public void Transform (Matrix transform)
        {
            Definition.Frame = new Frame(Definition.Frame, transform);
        }

        #endregion

        #region IVersionedEvaluation Members

        public BuildVersion.MajorReleaseVersions CreatedInVersion
        {
            get { return Definition.CreatedInVersion; }
        }

        #endregion

        public bool IsLayerReadOnly
        {
            get { return false; }
        }
        #region IHasLayer Members

        /// <summary>
        /// Each read refreshes cachedLayer through LayerHelper before returning it.
        /// </summary>
        public ILayer Layer
        {
            get
            {
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                // Skips the assignment only when the definition already has a layer id and the
                // current layer is the same object as value. The object casts force reference
                // comparison.
                if (!Definition.LayerId.IsEmpty && (object)Layer == (object)value)
                    return;

                cachedLayer = LayerHelper.AssignLayer(value, this);

                // Pushes the newly resolved layer down to every child that has a layer, so
                // children follow the image's layer.
                foreach (var image in GetChildren<IHasLayer>())
                    image.Layer = cachedLayer;
            }
        }

        /// <summary>
        /// Reads the effective locking (own override first, then the layer). Writing sets the
        /// definition's IsLocked, the value EffectiveLocking checks first.
        /// </summary>
        bool IHasLayer.IsLocked
        {
            get
            {
                return ((IHasLocking)this).EffectiveLocking;
            }
            set
            {
                Definition.IsLocked = value;
            }
        }

        #endregion

        /// <summary>
        /// Reference images carry no line style or weight. Both getters return empty values and
        /// both setters ignore what they are given.
        /// </summary>
        ILineStyle IHasLayer.LineStyle
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        LineWeight IHasLayer.LineWeight
        {
            get
            {
                return LineWeight.None;
            }
            set
            {
            }
        }

        public virtual Color? MasterOverrideColor
        {
            get { return Definition.MasterOverrideColor; }
            set { Definition.MasterOverrideColor = value; }
        }
		
        bool? IHasMasterVisibility.MasterOverrideVisibility
        {
            get
            {
                return MasterOverrideVisibility;
            }
        }

        bool? MasterOverrideVisibility
        {
            get
            {
                return Definition.MasterOverrideVisibility;
            }
        }
        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
        {
            get { return VisibilityLinkageType.Layer; }
        }
		
        bool IHasLinkedVisibility.HasSpecialVisibilityParent
        {
            get
            {
                return false;
            }
        }

        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
        {
            get { return null; }
        }

        #region IHasLocking Members

        bool? IHasLocking.OverrideLocking
        {
            get { return Definition.OverrideLocking; }
            set { Definition.OverrideLocking = value; }
        }

        /// <summary>
        /// Resolution order is the definition's own IsLocked value when set, otherwise the layer's
        /// IsLocked. With neither value nor layer it returns false. Each use of Layer re-resolves
        /// it through the getter.
        /// </summary>
        bool IHasLocking.EffectiveLocking
        {
            get
            {
                bool? local = Definition.IsLocked;
                if (local == null)
                {
                    if (Layer == null)
                        return false;
                    return Layer.IsLocked;
                }
                return (bool)local;
            }
        }

        #endregion

        public static string DefaultName
        {
            get { return Resources.RefImageDefaultName; }
        }

        #region IRefImage Members

        public Frame Frame
        {
            get
            {
                return Definition.Frame;
            }
            set
            {
                Definition.Frame = value;
            }
        }

        public Point3D Anchor
        {
            get
            {
                return Definition.Anchor;
            }
            set
            {
                Definition.Anchor = value;
            }
        }

        public Point3DTextured[] Points
        {
            get
            {
                return Definition.Points;
            }
            set
            {
                Definition.Points = value;
            }
        }

        public float Transparency
        {
            get
            {
                return Definition.Transparency;
            }
            set
            {
                Definition.Transparency = value;
            }
        }

        public int[] ColorKeys
        {
            get
            {
                return Definition.ColorKeys;
            }
            set
            {
                Definition.ColorKeys = value;
            }
        }

        public Box Box
        {
            get
            {
                return Definition.Box;
            }
        }

        public bool KeepAspect
        {
            get
            {
                return Definition.KeepAspect;
            }
            set
            {
                Definition.KeepAspect = value;
            }
        }

        public RefImageLock Lock
        {
            get
            {
                return Definition.Lock;
            }
            set
            {
                Definition.Lock = value;
            }
        }

        public byte[] Image
        {
            get
            {
                return Definition.Image;
            }
        }

        public double InitialWidth
        {
            get
            {
                return Definition.InitialWidth;
            }
        }

        public double InitialHeight
        {
            get
            {
                return Definition.InitialHeight;
            }
        }

        public bool IsVideo
        {
            get
            {
                return Definition.IsVideo;
            }
        }

        public string MediaSource
        {
            get
            {
                return Definition.MediaSource;
            }
        }

        /// <summary>
        /// CheckUpdate runs before the definition's wrap data is read, so callers such as
        /// ImageSurface and GetBoundingBox see wrap data after the cached-data check.
        /// </summary>
        public RefImageWrapData WrapData
        {
            get
            {
                CheckUpdate();
                return this.Definition.WrapData;
            }
            set
            {
                Definition.WrapData = value;
            }
        }

        public bool ReplaceImage (byte[] image, string source, double width, double height)
        {
            return Definition.ReplaceImage(image, source, width, height);
        }

        /// <summary>
        /// Wrapped images report the modeler face they lie on. Unwrapped ones get a new plane
        /// through the frame origin spanned by its X and Y directions, built on each read.
        /// </summary>
        public IHasSurface ImageSurface
        {
            get
            {
                if (WrapData != null)
                    return WrapData.modelerFace;
                else
                    return new Plane(Frame.Origin, Frame.DirX, Frame.DirY);
            }
        }

        /// <summary>
        /// Unwrapped images map the local Box into world space through their frame, then apply
        /// trans. Wrapped images sample points of the image rectangle in face parameter space and
        /// evaluate them on the face. The face's own bounds are the fallback when too few samples
        /// land.
        /// </summary>
        public Box GetBoundingBox (Matrix trans)
        {
            if (this.WrapData == null)
            {
                return trans * Matrix.CreateTransformToFrame(this.Frame) * Box;
            }
            else
            {
                Box bbox = Box.Empty;
                RefImageWrapData originalWrapData = WrapData;

                var modelerFace = originalWrapData.ModelerFace;
                var modelerSurface = modelerFace.Surface;
                var uParam = modelerSurface.ParameterizationU;
                var vParam = modelerSurface.ParameterizationV;

                // scaling factor
                double uFactor = originalWrapData.Factor.U;
                double vFactor = originalWrapData.Factor.V;

                // vectors for U flip and V flip
                Point3D flipU = new Point3D((originalWrapData.FaceBoxUV.IntervalU.High - originalWrapData.FaceBoxUV.IntervalU.Low) * 0.5 * uFactor, 0, 0);
                Point3D flipV = new Point3D(0, (originalWrapData.FaceBoxUV.IntervalV.High - originalWrapData.FaceBoxUV.IntervalV.Low) * 0.5 * vFactor, 0);
                // The signs only decide which end of each interval counts as low or high. A
                // positive dot product gives -1 for U but +1 for V.
                double uFlip = Vector.Dot(Direction.DirX, new Vector(flipU.X, flipU.Y, flipU.Z)) > 0 ? -1 : 1;
                double vFlip = Vector.Dot(Direction.DirY, new Vector(flipV.X, flipV.Y, flipV.Z)) > 0 ? +1 : -1;

                // refimage face extents
                double uRadius = originalWrapData.FaceBoxUV.IntervalU.Span / originalWrapData.ImageScale.U * 0.5 * uFlip;
                double vRadius = originalWrapData.FaceBoxUV.IntervalV.Span / originalWrapData.ImageScale.V * 0.5 * vFlip;

                // image origin
                double uLow = (originalWrapData.ImageOrigin.U - uRadius);
                double uHigh = (originalWrapData.ImageOrigin.U + uRadius);
                double vLow = (originalWrapData.ImageOrigin.V - vRadius);
                double vHigh = (originalWrapData.ImageOrigin.V + vRadius);

                // image angle
                bool rotateImage = false;
                double cos = 0;
                double sin = 0;
                // An exact zero angle skips the trigonometry and leaves the rectangle axis
                // aligned.
                if (originalWrapData.ImageAngle != 0)
                {
                    cos = Math.Cos(originalWrapData.ImageAngle);
                    sin = Math.Sin(originalWrapData.ImageAngle);
                    rotateImage = true;
                }

                int count = 0;

                // The first pass samples only the four corners, at fraction 0 or 1 on each axis.
                float[] fractions = { 0.0f, 1.0f };

                for (int iter = 0; iter < 2; iter++)
                {
                    foreach (float _u in fractions)
                    {
                        foreach (float _v in fractions)
                        {
                            // Fraction 0 picks uHigh and fraction 1 picks uLow. With the example
                            // above, 0 gives 6.5 and 1 gives 1.5.
                            double u = (uLow * _u) + (uHigh * (1 - _u));
                            double v = (vLow * _v) + (vHigh * (1 - _v));

                            // Rotates the sample about the image origin by ImageAngle, using the
                            // standard 2D rotation of the offset from the origin.
                            if (rotateImage)
                            {
                                double relu = u - originalWrapData.ImageOrigin.U;
                                double rely = v - originalWrapData.ImageOrigin.V;

                                double relx = (cos * relu) - (sin * rely);
                                double rel = (sin * relu) + (cos * rely);

                                u = relx + originalWrapData.ImageOrigin.U;
                                v = rel + originalWrapData.ImageOrigin.V;
                            }

                            // The rectangle is laid out in scaled parameters, so dividing by the
                            // wrap factors gives the face's own parameters before evaluation.
                            u /= uFactor;
                            v /= vFactor;

                            ParamUV uv = new ParamUV(u, v);
                            RefImageWrapData.AdjustParamUV(ref uv, originalWrapData.FaceBoxUV, modelerSurface);
                            Point3D onModelerSurface = modelerFace.Evaluate(uv).Point;
                            Point3D projectedPoint = modelerFace.ProjectPoint(onModelerSurface).Point;
                            // A sample counts only when projecting its surface point back onto the
                            // face returns the same point. Samples whose projection lands
                            // elsewhere add nothing to the box.
                            if (onModelerSurface == projectedPoint)
                            {
                                bbox += trans * onModelerSurface;
                                count++;
                            }
                        }
                    }

                    // A plane whose four corners all land needs no more samples. Otherwise one
                    // second pass runs, and the loop never goes past it.
                    if ((iter == 0 && modelerSurface.SurfaceType == SurfaceType.Plane && count == 4) || iter > 0)
                        break;

                    // The second pass samples a 9 by 9 interior grid at tenths. It adds to the box
                    // and count from the first pass, which are not reset.
                    fractions = new float[] { 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f, 0.7f, 0.8f, 0.9f };
                }

                // At least four landed samples are needed to trust the sampled box. Otherwise the
                // face's own bounding box under trans is returned.
                return count > 3 ? bbox : WrapData.ModelerFace.GetBoundingBox(trans);
            }
        }
        #endregion
    }

}
#pragma warning restore
