/*
 * Stores the definition of a reference image or video placed in a document: the image bytes or
 * media source, its frame, anchor, textured corner points and their bounding box, transparency,
 * lock flags, color and visibility overrides, and optional data for wrapping the image onto a
 * face. Setters call Backup before they change state, most of them skip the call when the value is
 * unchanged, and any change to the points recomputes the box. Serialization either embeds the
 * image bytes and source name or writes package relationship ids, depending on the static
 * SaveImageWithDef flag, and SetObjectData reads the fields back through the RefImageDef_v1 proxy
 * under the same flag. The two package extensions map image arrays to relationship ids while
 * writing and ids back to arrays while reading, and RefImageWrapDataDef is the serialized form of
 * the wrap data.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

namespace OblaLio
{
    [Serializable]
    public class RefImageDef : LayeredDefinition, IRefImageDef, IDefinition, ICloneable, IVersionedDefinition, IHasLayerDef, IHasMasterColorDef, IHasMasterVisibilityDef, IHasVisibilityDef, IHasLockingDef, ISerializable
    {
        private int createdInVersion;

        private Frame frame;

        private Point3D anchor;

        private float transparency;

        private bool stickyAnchor;

        private double initialWidth;

        private double initialHeight;

        private byte[] image;

        /// <summary>
        /// Corner vertices with texture coordinates; ComputeBox needs at least one entry, since it
        /// reads points[0] without a check.
        /// </summary>
        private Point3DTextured[] points;

        private int[] colorKeys;

        /// <summary>
        /// Axis-aligned bounds of points, rebuilt by ComputeBox whenever the points change and used
        /// by ReplaceImage to find the current size and center.
        /// </summary>
        private Box box;

        private bool keepAspect;

        [XmlAlwaysAllowUnknownDataInField]
        private ExtensibleEnum<RefImageLock> locked;

        private bool isVideo;

        private string mediaSource;

        /// <summary>
        /// Internal so that CheckUpdateWrapData and ReplaceImage can work on it even when the
        /// public WrapData getter returns null.
        /// </summary>
        internal RefImageWrapData wrapData;

        /// <summary>
        /// Null means no override; false and null are treated as different values by the setter.
        /// </summary>
        private bool? visible;

        private Color? color;

        /// <summary>
        /// Read by GetObjectData and SetObjectData to choose between embedding the image and
        /// writing relationship ids, so both sides must see the same value.
        /// </summary>
        public static readonly Flag SaveImageWithDef;

        static RefImageDef()
        {
            SaveImageWithDef = false;
        }

        public RefImageDef(IDefinition parent, RefImageWrapData wrapData, ObjectId layerId, Frame frame, byte[] image, string source, float transparency, Point3D anchor, Point3DTextured[] points, int[] colorKeys, double width, double height)
            : base(parent, layerId)
        {
            this.image = image;
            this.transparency = transparency;
            this.frame = frame;
            this.anchor = anchor;
            stickyAnchor = false;
            this.points = points;
            this.colorKeys = colorKeys;
            createdInVersion = 600;
            initialWidth = width;
            initialHeight = height;
            mediaSource = source;
            isVideo = RefImageHelper.IsSourceVideo(mediaSource);
            this.wrapData = wrapData;
            // The box is derived here from the points passed in, so the points array must not be
            // empty.
            ComputeBox();
        }

        protected RefImageDef(RefImageDef other)
            : base(other)
        {
            // The image array is shared with the source, while points and colorKeys are copied
            // into new arrays and wrapData is cloned, so edits to those on the copy leave the
            // original alone.
            image = other.image;
            frame = other.frame;
            anchor = other.anchor;
            transparency = other.transparency;
            locked = other.locked;
            createdInVersion = other.createdInVersion;
            points = (Point3DTextured[])other.points.Clone();
            colorKeys = (int[])other.colorKeys.Clone();
            box = other.box;
            stickyAnchor = other.stickyAnchor;
            keepAspect = other.keepAspect;
            initialWidth = other.initialWidth;
            initialHeight = other.initialHeight;
            isVideo = other.isVideo;
            mediaSource = other.mediaSource;
            visible = other.visible;
            color = other.color;
            if (other.wrapData != null)
            {
                wrapData = other.wrapData.Clone();
            }
        }

        private void ComputeBox()
        {
            // The box starts at the first vertex and grows to hold each later one; texture
            // coordinates play no part.
            Point3D pt = new Point3D(points[0].X, points[0].Y, points[0].Z);
            this.box = new Box(pt);
            for (int i = 1; i < points.Length; i++)
            {
                pt = new Point3D(points[i].X, points[i].Y, points[i].Z);
                this.box += pt;
            }
        }

        public IRefImage GetEvaluation(IEvalContext context)
        {
            return (IRefImage)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new RefImage(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new RefImageDef(this);
        }

        public BuildVersion.MajorReleaseVersions CreatedInVersion
        {
            get
            {
                return (BuildVersion.MajorReleaseVersions)createdInVersion;
            }
            protected set
            {
                if (createdInVersion == (int)value)
                {
                    return;
                }
                Backup();
                createdInVersion = (int)value;
            }
        }

        /// <summary>
        /// Reparents each reference image whose parent is a datum to the datum's own parent,
        /// mapping its frame through the datum plane frame so it stays where it was; nothing
        /// happens for a null or lightweight document.
        /// </summary>
        public static void MoveRefImageFromDatumToPart(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            if (doc != null && !isLightweight)
            {
                List<Pair<IRefImageDef, IDefinition>> pairs = new List<Pair<IRefImageDef, IDefinition>>();
                foreach (IRefImageDef refImageDef in Walk.Filter<IRefImageDef>(doc.Definitions))
                {
                    IDefinition def = refImageDef.Parent;
                    IDatumDef datumDef = def as IDatumDef;
                    if (datumDef != null)
                    {
                        // The new frame is built from the old one and a transform to the datum
                        // plane frame, which is done before the parent changes.
                        refImageDef.Frame = new Frame(refImageDef.Frame, Matrix.CreateTransformToFrame(datumDef.Plane.Frame));
                        pairs.Add(new Pair<IRefImageDef, IDefinition>(refImageDef, def.Parent));
                    }
                }
                // Reparenting waits until this second loop so the walk over doc.Definitions has
                // finished before any parent is changed.
                foreach (Pair<IRefImageDef, IDefinition> pair in pairs)
                {
                    pair.First.Parent = pair.Second;
                }
            }
        }

        /// <summary>
        /// These layer and locking members have no storage here: reads give null or LineWeight.None
        /// and writes are ignored.
        /// </summary>
        bool? IHasLayerDef.IsLocked { get => null; set { } }

        LineStyleId IHasLayerDef.LineStyleId { get => null; set { } }

        LineWeight IHasLayerDef.LineWeight { get => LineWeight.None; set { } }

        Color? IHasMasterColorDef.MasterOverrideColor
        {
            get
            {
                return color;
            }
            set
            {
                Color? color = value;
                Color? color2 = this.color;
                // No change when both values are null or both hold equal colors; only then is
                // Backup skipped.
                if (color.HasValue == color2.HasValue && (!color.HasValue || color.GetValueOrDefault() == color2.GetValueOrDefault()))
                {
                    return;
                }
                Backup();
                this.color = value;
            }
        }

        public bool? MasterOverrideVisibility
        {
            get
            {
                return visible;
            }
            private set
            {
                bool? newValue = value;
                bool? oldValue = visible;
                // Both the value and HasValue must match, because GetValueOrDefault alone would
                // treat null and false as equal.
                if (newValue.GetValueOrDefault() == oldValue.GetValueOrDefault() && newValue.HasValue == oldValue.HasValue)
                {
                    return;
                }
                Backup();
                visible = value;
            }
        }

        bool? IHasLockingDef.OverrideLocking { get => null; set { } }

        protected internal RefImageDef(Serialization.IDeserializationProxy proxy) : base(proxy) { }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // With the flag set, the raw bytes are embedded; otherwise only the relationship id is
            // written, and it is null when the write extension has no entry for this exact array.
            if (SaveImageWithDef)
            {
                info.AddValue("targetImageData", image);
            }
            else
            {
                string id = GetImageId();
                info.AddValue("targetImage", id);
            }
            info.AddValue("frame", frame);
            info.AddValue("anchor", anchor);
            info.AddValue("transparency", transparency);
            info.AddValue("points", points);
            info.AddValue("colorKeys", colorKeys);
            info.AddValue("keepAspect", keepAspect);
            info.AddValue("locked", locked);
            info.AddValue("stickyAnchor", stickyAnchor);
            info.AddValue("initialWidth", initialWidth);
            info.AddValue("initialHeight", initialHeight);
            // Visibility is written only when there is an override, so the field is missing from
            // the data when visible is null.
            if (visible.HasValue)
            {
                info.AddValue("visible", visible);
            }
            if (SaveImageWithDef)
            {
                info.AddValue("targetSourceName", mediaSource);
            }
            else
            {
                string @string = GetSourceId();
                info.AddValue("targetSource", @string);
            }
            info.AddValue("createdInVersion", createdInVersion);
            // The getter is checked instead of the field, so wrap data without a nominal face is
            // not saved.
            if (WrapData != null)
            {
                info.AddValue("wrapDataDef", new RefImageWrapDataDef(wrapData));
            }
            // Marks the stream so it is read back through the RefImageDef_v1 proxy, which then
            // calls SetObjectData.
            Serialization.DeserializationProxy.SetType(info, typeof(Serialization.RefImageDef_v1));
        }

        internal void SetObjectData(Serialization.RefImageDef_v1 data)
        {
            // Must match the branch taken in GetObjectData: either the embedded bytes, or a lookup
            // of the relationship id in the read extension.
            if (SaveImageWithDef)
            {
                image = data.targetImageData;
            }
            else
            {
                image = GetImage(data.targetImage);
            }
            if (SaveImageWithDef)
            {
                mediaSource = data.targetSourceName;
            }
            else
            {
                mediaSource = GetSource(data.targetSource);
            }
            // isVideo is not stored in the data; it is derived again from the restored source.
            isVideo = RefImageHelper.IsSourceVideo(mediaSource);
            frame = data.frame;
            anchor = data.anchor;
            transparency = data.transparency;
            points = data.points;
            colorKeys = data.colorKeys;
            keepAspect = data.keepAspect;
            locked = data.locked;
            stickyAnchor = data.stickyAnchor;
            initialWidth = data.initialWidth;
            initialHeight = data.initialHeight;
            visible = data.visible;
            createdInVersion = data.createdInVersion;
            if (data.wrapDataDef != null)
            {
                wrapData = new RefImageWrapData(data.wrapDataDef);
            }
            // The box is not serialized either and is rebuilt from the restored points.
            ComputeBox();
        }

        private string GetImageId()
        {
            string id = null;
            RefImageDocPackageWriteExtension extension = DocPackage.CurrentDocPackage.GetExtension<RefImageDocPackageWriteExtension>();
            if (extension != null)
            {
                // The dictionary is keyed by byte[], which compares by reference, so only this
                // same array instance is found.
                extension.ImageToRelId.TryGetValue(image, out id);
            }
            return id;
        }

        private static byte[] GetImage(string id)
        {
            // In standalone mode no package lookup is done and the image is null.
            if (RuntimeHelper.IsStandalone)
            {
                return null;
            }
            byte[] value = null;
            RefImageDocPackageReadExtension extension = DocPackage.CurrentDocPackage.GetExtension<RefImageDocPackageReadExtension>();
            if (extension != null)
            {
                extension.RelIdToImage.TryGetValue(id, out value);
            }
            return value;
        }

        private string GetSourceId()
        {
            // When there is no media source an empty id is written, which GetSource then reads
            // back as a null source.
            string result = string.Empty;
            if (mediaSource != null)
            {
                // Each call asks the current package to create a relationship to the source and
                // returns its id.
                result = DocPackage.CurrentDocPackage.CreateRelationship(mediaSource, DocumentRelationshipType.RefMediaSource).Id;
            }
            return result;
        }

        private string GetSource(string id)
        {
            if (RuntimeHelper.IsStandalone)
            {
                return null;
            }
            string result = null;
            if (id != null && id.Length > 0)
            {
                result = DocPackage.CurrentDocPackage.GetRelationship(id).TargetAbsolutePath;
            }
            return result;
        }

        public Frame Frame
        {
            get
            {
                return frame;
            }
            set
            {
                // Frames are compared with the geometry comparer rather than by reference, so an
                // equal frame causes no Backup.
                if (FrameBase.CompareFrames(value, frame) == GeometryComparison.Equal)
                {
                    return;
                }
                Backup();
                frame = value;
            }
        }

        public Point3D Anchor
        {
            get
            {
                return anchor;
            }
            set
            {
                if (value == anchor)
                {
                    return;
                }
                Backup();
                anchor = value;
            }
        }

        public Point3DTextured[] Points
        {
            get
            {
                return points;
            }
            set
            {
                // Backup is always called here, even for the same array, and the box is recomputed
                // from the new points, so the value must not be empty.
                Backup();
                points = value;
                ComputeBox();
            }
        }

        public float Transparency
        {
            get
            {
                return transparency;
            }
            set
            {
                if (value == transparency)
                {
                    return;
                }
                Backup();
                transparency = value;
            }
        }

        public bool KeepAspect
        {
            get
            {
                return keepAspect;
            }
            set
            {
                if (value == keepAspect)
                {
                    return;
                }
                Backup();
                keepAspect = value;
            }
        }

        public RefImageLock Lock
        {
            get { return (RefImageLock)locked; }
            set
            {
                // The lock value is wrapped in an ExtensibleEnum so it can be compared with the
                // stored field.
                if ((ExtensibleEnum<RefImageLock>)value == locked)
                {
                    return;
                }
                Backup();
                locked = (ExtensibleEnum<RefImageLock>)value;
            }
        }

        public int[] ColorKeys
        {
            get
            {
                return colorKeys;
            }
            set
            {
                Backup();
                colorKeys = value;
            }
        }

        public Box Box
        {
            get
            {
                return box;
            }
        }

        public byte[] Image
        {
            get
            {
                return image;
            }
        }

        public double InitialWidth
        {
            get
            {
                return initialWidth;
            }
        }

        public double InitialHeight
        {
            get
            {
                return initialHeight;
            }
        }

        public string MediaSource
        {
            get
            {
                return mediaSource;
            }
        }

        public bool IsVideo
        {
            get
            {
                return isVideo;
            }
        }

        public RefImageWrapData WrapData
        {
            get
            {
                // Wrap data with no resolved nominal face is reported as none.
                if (wrapData != null && wrapData.nominalFace != null)
                {
                    return wrapData;
                }
                return null;
            }
            set
            {
                Backup();
                wrapData = value;
            }
        }

        /// <summary>
        /// Keeps the wrap data tied to a live face. If the stored face still exists, the wrap is
        /// rebuilt only when the master definition's UpdateState differs from the recorded one; if
        /// the face is deleted, a replacement is chosen from the moniker's survivors, the wrap is
        /// rebuilt and the new state is recorded.
        /// </summary>
        internal void CheckUpdateWrapData(IRefImage refImage)
        {
            if (wrapData != null)
            {
                // A face that is present but deleted follows the same path as a missing one.
                if (wrapData.nominalFace != null && !((IDeleteStateProvider)wrapData.nominalFace).IsDeleted)
                {
                    ObjectId updateState = Occurrence.GetMaster(wrapData.nominalFace).Definition.UpdateState;
                    if (wrapData.faceUpdateState == updateState)
                    {
                        return;
                    }
                    wrapData.nominalBody = wrapData.nominalFace.Parent;
                    wrapData.modelerFace = ((IDesignFace)wrapData.nominalFace).ModelerFace;
                    wrapData.Update(refImage);
                    wrapData.faceUpdateState = updateState;
                    return;
                }
                // The stale face is cleared first, so the definition is left with no face when no
                // survivor is found.
                wrapData.nominalFace = null;
                wrapData.modelerFace = null;
                ICollection<INominalFace> collection = wrapData.wrapFaceMoniker.ResolveSurvivors(((IEvaluation)refImage).Context);
                if (collection.Count > 1)
                {
                    double bestArea = -1.0;
                    ParamUV imageOrigin = wrapData.ImageOrigin;
                    ParamUV imageScale = wrapData.ImageScale;
                    BoxUV faceBoxUV = wrapData.FaceBoxUV;
                    // The image's UV extent is the face box span divided by the image scale,
                    // centered on the image origin. For example, a U span of 4 with scale 2 gives
                    // a half span of 1, and with origin 0.5 the interval is -0.5 to 1.5.
                    double halfSpanU = faceBoxUV.IntervalU.Span / imageScale.U / 2.0;
                    double halfSpanV = faceBoxUV.IntervalV.Span / imageScale.V / 2.0;
                    BoxUV imageBox = new BoxUV(
                        new Interval(imageOrigin.U - halfSpanU, imageOrigin.U + halfSpanU),
                        new Interval(imageOrigin.V - halfSpanV, imageOrigin.V + halfSpanV));
                    // The survivor whose UV box overlaps the image box with the largest area is
                    // kept. Faces that do not overlap are skipped, and on equal areas the first
                    // one wins because the test is a strict less-than.
                    foreach (INominalFace collectionItem in collection)
                    {
                        IDesignFace designFace = (IDesignFace)collectionItem;
                        BoxUV boxUV = BoxUV.Intersect(((ITrimmedSurface)designFace.ModelerFace).BoxUV, imageBox, ((IHasSurface)designFace.ModelerFace).ParameterizationU.Epsilon, ((IHasSurface)designFace.ModelerFace).ParameterizationV.Epsilon);
                        if (boxUV.IsEmpty)
                        {
                            continue;
                        }
                        double area = boxUV.IntervalU.Span * boxUV.IntervalV.Span;
                        if (bestArea < area)
                        {
                            bestArea = area;
                            wrapData.nominalFace = collectionItem;
                        }
                    }
                }
                else
                {
                    // With one survivor it is taken; with none, nominalFace stays null and the
                    // method returns below.
                    foreach (INominalFace collectionItem2 in collection)
                    {
                        wrapData.nominalFace = collectionItem2;
                    }
                }
                if (wrapData.nominalFace == null)
                {
                    return;
                }
                wrapData.nominalBody = wrapData.nominalFace.Parent;
                wrapData.modelerFace = ((IDesignFace)wrapData.nominalFace).ModelerFace;
                ISurface surface = wrapData.modelerFace.Surface;
                // The period is read from the new face's surface, as it may differ from the old
                // face's.
                wrapData.period = new ParamUV(surface.ParameterizationU.Period, surface.ParameterizationV.Period);
                wrapData.Update(refImage);
                wrapData.faceUpdateState = Occurrence.GetMaster(wrapData.nominalFace).Definition.UpdateState;
            }
        }

        /// <summary>
        /// Swaps in new media and resizes the placement around the current box center. It returns
        /// true early, without Backup, when the source matches ignoring case and both sizes are
        /// equal, and it also returns true after a change.
        /// </summary>
        public bool ReplaceImage(byte[] newImage, string source, double width, double height)
        {
            if (String.Compare(mediaSource, source, true) == 0 && Accuracy.EqualDoubles(width, initialWidth) && Accuracy.EqualDoubles(height, initialHeight))
            {
                return true;
            }

            Backup();

            this.image = newImage;
            this.mediaSource = source;
            this.isVideo = RefImageHelper.IsSourceVideo(mediaSource);
            // The size is adjusted only when the Size bit is clear in the lock flags; the image,
            // source and initial size are replaced either way.
            bool sizeUnlocked = ((RefImageLock)this.locked & RefImageLock.Size) == 0;
            if (sizeUnlocked && wrapData != null)
            {
                // The wrap scale changes in inverse proportion to the size. For example, scale 1
                // with initial width 200 and new width 400 gives 0.5.
                var scaleX = wrapData.imageScale.U * initialWidth / width;
                var scaleY = wrapData.imageScale.V * initialHeight / height;
                wrapData.imageScale = new ParamUV(scaleX, scaleY);
            }
            if (sizeUnlocked)
            {
                var prevWidth = box.Max.X - box.Min.X;
                var prevHeight = box.Max.Y - box.Min.Y;
                // Model units per unit of initial size. For example, a box width of 10 with
                // initial width 200 gives 0.05, so a new width of 400 gives a half width of 10.
                var scaleX = prevWidth / initialWidth;
                var scaleY = prevHeight / initialHeight;
                var halfWidth = width * scaleX / 2;
                var halfHeight = height * scaleY / 2;

                Point3D pt1;
                Point3D pt2;
                Point3D pt3;
                Point3D pt4;

                var center = box.Center;
                // The corners are laid out in the X/Y plane around the box center, and for video
                // the top and bottom rows are swapped so texture row 0 starts at the bottom
                // instead of the top.
                if (isVideo)
                {
                    pt1 = center - halfHeight * Direction.DirY - halfWidth * Direction.DirX;
                    pt2 = center - halfHeight * Direction.DirY + halfWidth * Direction.DirX;
                    pt3 = center + halfHeight * Direction.DirY + halfWidth * Direction.DirX;
                    pt4 = center + halfHeight * Direction.DirY - halfWidth * Direction.DirX;
                }
                else
                {
                    pt1 = center + halfHeight * Direction.DirY - halfWidth * Direction.DirX;
                    pt2 = center + halfHeight * Direction.DirY + halfWidth * Direction.DirX;
                    pt3 = center - halfHeight * Direction.DirY + halfWidth * Direction.DirX;
                    pt4 = center - halfHeight * Direction.DirY - halfWidth * Direction.DirX;
                }

                // Six vertices make two triangles, (pt1, pt2, pt4) and (pt2, pt3, pt4), with
                // texture coordinates running 0 to 1 across the image.
                points = new Point3DTextured[]
                {
                    new Point3DTextured(pt1.X, pt1.Y, pt1.Z, 0, 0),
                    new Point3DTextured(pt2.X, pt2.Y, pt2.Z, 1, 0),
                    new Point3DTextured(pt4.X, pt4.Y, pt4.Z, 0, 1),
                    new Point3DTextured(pt2.X, pt2.Y, pt2.Z, 1, 0),
                    new Point3DTextured(pt3.X, pt3.Y, pt3.Z, 1, 1),
                    new Point3DTextured(pt4.X, pt4.Y, pt4.Z, 0, 1)
                };
                ComputeBox();
            }
            this.initialWidth = width;
            this.initialHeight = height;
            // Color keys are cleared for the new image, whether or not the size was changed.
            this.colorKeys = EmptyArray<int>.Default;
            return true;
        }

        ObjectId IHasLayerDef.LayerId { get => LayerId; set => LayerId = value; }
    }

    [Extension(typeof(RefImage))]
    public class RefImageDefaultName : IDefaultName
    {
        /// <summary>
        /// Gives RefImage.DefaultName for any IRefImage evaluation; for other evaluations it
        /// returns false with empty strings.
        /// </summary>
        public bool TryGetDefaultName(IEvaluation eval, out string name, out string description)
        {
            description = string.Empty;
            if (eval is IRefImage)
            {
                name = RefImage.DefaultName;
                return true;
            }
            name = string.Empty;
            return false;
        }
    }

    public class RefImageDocPackageWriteExtension : IDocPackageExtension
    {
        public void Clear()
        {
            imageToRelId.Clear();
        }

        /// <summary>
        /// Filled during a package write and read by GetImageId; the byte[] keys compare by
        /// reference, so the same image array instance must be used.
        /// </summary>
        public Dictionary<byte[], string> ImageToRelId
        {
            get
            {
                return imageToRelId;
            }
        }

        private Dictionary<byte[], string> imageToRelId = new Dictionary<byte[], string>();
    }

    public class RefImageDocPackageReadExtension : IDocPackageExtension
    {
        public void Clear()
        {
            relIdToImage.Clear();
        }

        /// <summary>
        /// Filled during a package read and read by GetImage to turn stored relationship ids back
        /// into image bytes.
        /// </summary>
        public Dictionary<string, byte[]> RelIdToImage
        {
            get
            {
                return relIdToImage;
            }
        }

        private Dictionary<string, byte[]> relIdToImage = new Dictionary<string, byte[]>();
    }

    [Serializable]
    public class RefImageWrapDataDef
    {
        internal IMoniker<INominalFace> wrapFaceMoniker;

        internal BoxUV faceBoxUV;

        internal ParamUV imageOrigin;

        internal ParamUV imageScale;

        internal ParamUV facePeriod;

        internal ParamUV faceFactor;

        internal double angle;

        internal RefImageWrapDataDef() { }

        internal RefImageWrapDataDef(RefImageWrapData data)
        {
            this.wrapFaceMoniker = data.wrapFaceMoniker;
            this.faceBoxUV = data.faceBoxUV;
            this.imageOrigin = data.imageOrigin;
            this.imageScale = data.imageScale;
            // The wrap's period and factor are stored here under the names facePeriod and
            // faceFactor.
            this.facePeriod = data.period;
            this.faceFactor = data.factor;
            this.angle = data.angle;
        }
    }
}
