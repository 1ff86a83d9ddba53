/*
 * Exposes document images to API callers in two forms: Image wraps the master image subject, and
 * ImageGeneral wraps an occurrence of it. Each wrapper is built by a creator registered for its
 * subject type. ImageGeneral forwards size, source and opacity to its Master, converting lengths
 * through TransformToMaster. Image reads and writes its subject inside RemoteObject read or write
 * blocks. It reports placement as an AttachToFrame when the subject has no wrap data and as an
 * AttachToFace when it does. Setters that replace placement or source capture Width and Height
 * first and assign them again afterwards, so the image keeps its size.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Occurrence wrapper. Visibility, moniker and Transform act on the occurrence subject itself,
    /// while Source, Width, Height and Opacity write through to the master Image.
    /// </summary>
    internal class ImageGeneral : DocObjectGeneral, IImage
    {
        /// <summary>
        /// Creates the wrapper for an IRefImageOcc.
        /// </summary>
        [Extension(typeof(IRefImageOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // The cast assumes the wrapping machinery only hands this creator IRefImageOcc
                // subjects, as the Extension attribute declares; any other subject type throws
                // InvalidCastException.
                return new ImageGeneral((IRefImageOcc)subject);
            }
        }

        internal ImageGeneral(IRefImageOcc subject)
            : base(subject)
        { }

        /// <summary>
        /// Non-debug only property (running on any thread)
        /// to be used to access the object instead of accessing the Subject directly.
        /// </summary>
        internal new IRefImageOcc RawSubject
        {
            get { return (IRefImageOcc)base.RawSubject; }
        }

        /// <summary>
        /// Property to be used to access the object instead of accessing the RawSubject directly.
        /// </summary>
        private IRefImageOcc Subject
        {
            get { return (IRefImageOcc)Unwrap("this", this); }
        }

        internal static new IImage Wrap(IRefImage subject)
        {
            return (IImage)DocObjectGeneral.Wrap(subject);
        }

        internal static ICollection<IImage> Wrap(ICollection<IRefImage> subjects)
        {
            // Each subject is mapped through the single-subject Wrap overload above.
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<IImage> Wrap(IList<IRefImage> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IRefImage Unwrap(string argName, IImage wrapper)
        {
            return (IRefImage)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static ICollection<IRefImage> Unwrap(string argName, ICollection<IImage> wrappers)
        {
            // The caller's argument name is passed to every element's Unwrap, so a failure on any
            // element names the caller's parameter.
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<IRefImage> Unwrap(string argName, IList<IImage> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        public Moniker<IImage> Moniker
        {
            // The moniker is taken from the occurrence subject, not from the master, so it
            // identifies this particular occurrence.
            get { return OblaLio.Api.V9.Moniker<IImage>.GetMoniker(Subject); }
        }

        new public IImage Original
        {
            get { return (IImage)base.Original; }
        }

        new public Image Master
        {
            get { return (Image)base.Master; }
        }

        new public IImage GetOccurrence(IList<Instance> instancePath)
        {
            return (IImage)base.GetOccurrence(instancePath);
        }

        new public IImage GetOccurrence(Instance instance)
        {
            return (IImage)base.GetOccurrence(instance);
        }

        new public IImage GetOccurrence(IDocObject companionOcc)
        {
            return (IImage)base.GetOccurrence(companionOcc);
        }

        public string Source
        {
            // Source has no occurrence-level value; reading or writing it goes straight to the
            // master, whose setter validates the path and preserves placement and size.
            get { return Master.Source; }
            set { Master.Source = value; }
        }

        public double Width
        {
            // Width is stored on the master in master coordinates: the getter maps it back through
            // the inverse of TransformToMaster and the setter maps through TransformToMaster, so a
            // value read and written back round-trips. For example, if TransformToMaster scales
            // lengths by 2, a master width of 20 reads as 10, and setting 10 stores 20 on the
            // master.
            get { return TransformToMaster.Inverse * Master.Width; }
            set { Master.Width = TransformToMaster * value; }
        }

        public double Height
        {
            get { return TransformToMaster.Inverse * Master.Height; }
            set { Master.Height = TransformToMaster * value; }
        }

        public double TrueAspectRatio
        {
            // A ratio is unaffected by uniform scaling, so it is read from the master without any
            // transform.
            get { return Master.TrueAspectRatio; }
        }

        public double Opacity
        {
            get { return Master.Opacity; }
            set { Master.Opacity = value; }
        }

        IHasLayer IHasVisibility.Master
        {
            get { return Master; }
        }

        public bool? GetVisibility(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                // Visibility is evaluated against the occurrence subject inside a read block, so
                // each occurrence can report its own state for the given context.
                return VisibilityHelper.GetVisible(Subject, context);
            });
        }

        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                VisibilityHelper.SetVisible(Subject, context, visible);
            });
        }

        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                return VisibilityHelper.IsVisible(Subject, context);
            });
        }

        public void Transform(OblaLio.Api.V9.Geometry.Matrix trans)
        {
            // Transforms the occurrence subject rather than the master; the subject must implement
            // ITransformable or the cast throws.
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                ((OblaLio.Geometry.ITransformable)Subject).Transform(OblaLio.Api.V9.Geometry.Matrix.Unwrap("trans", trans));
            });
        }
    }

    /// <summary>
    /// Represents an image that can be added to the model.
    /// </summary>
    public class Image : DocObject, IImage, IHasLayer, IHasName
    {
        /// <summary>
        /// Creates the wrapper for an IRefImage.
        /// </summary>
        [Extension(typeof(IRefImage))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // Registered for IRefImage subjects; the cast throws if any other subject type
                // reaches this creator.
                return new Image((IRefImage)subject);
            }
        }

        internal Image(IRefImage subject)
            : base(subject)
        { }

        /// <summary>
        /// Property to be used to access the object instead of accessing the RawSubject directly.
        /// </summary>
        private IRefImage Subject
        {
            get { return Unwrap("this", this); }
        }

        internal static new Image Wrap(IRefImage subject)
        {
            return (Image)DocObject.Wrap(subject);
        }

        internal static ICollection<Image> Wrap(ICollection<IRefImage> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<Image> Wrap(IList<IRefImage> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IRefImage Unwrap(string argName, Image wrapper)
        {
            return (IRefImage)DocObject.Unwrap(argName, wrapper);
        }

        internal static ICollection<IRefImage> Unwrap(string argName, ICollection<Image> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<IRefImage> Unwrap(string argName, IList<Image> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Gets the moniker for this image, which may be used to identify the same image
        /// across API connections.
        /// </summary>
        public Moniker<Image> Moniker
        {
            get { return OblaLio.Api.V9.Moniker<Image>.GetMoniker(Subject); }
        }

        Moniker<IImage> IImage.Moniker
        {
            // The explicit interface version reads the same subject as the public Moniker and
            // differs only in its type parameter.
            get { return OblaLio.Api.V9.Moniker<IImage>.GetMoniker(Subject); }
        }

        /// <summary>
        /// Gets the non-occurrence image that is being instanced.
        /// </summary>
        Image IImage.Master
        {
            // A master image is its own master.
            get { return this; }
        }

        /// <summary>
        /// Gets the image that is being instanced.
        /// </summary>
        IImage IImage.Original
        {
            // A master instances nothing, so it has no original; only occurrences have one.
            get { return null; }
        }

        new public IImage GetOccurrence(IList<Instance> instancePath)
        {
            return (IImage)base.GetOccurrence(instancePath);
        }

        new public IImage GetOccurrence(Instance instance)
        {
            return (IImage)base.GetOccurrence(instance);
        }

        new public IImage GetOccurrence(IDocObject companionOcc)
        {
            return (IImage)base.GetOccurrence(companionOcc);
        }

        /// <summary>
        /// Shared singleton that performs the actual creation of new image subjects.
        /// </summary>
        private static ImageStatic Static { get { return ImageStatic.Instance; } }

        /// <summary>
        /// Creates an image (an alternative to using the static <see cref="IImage.Create"/> method).
        /// </summary>
        /// <param name="parent">The parent of the image (use <see cref="Part.Images"/> for a part)</param>
        /// <param name="attachment">The attachment type</param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="source">The path for the image source</param>
        /// <returns>The newly created image.</returns>
        public static Image Create(IImageParentMaster parent, ImageAttachment attachment, double width, double height, string source)
        {
            var image = Static.Create(parent, attachment, width, height, source);
            // The attachment is assigned again through the Attachment setter after creation, so it
            // takes the setter's path: a frame gets its axes flipped to match the image's points,
            // and a face gets freshly computed wrap data.
            image.Attachment = attachment;
            return image;
        }

        /// <summary>
        /// Gets or sets the attachment for the image.
        /// </summary>
        /// <value>The attachment.</value>
        public ImageAttachment Attachment
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    var image = Subject;
                    var wrapData = image.WrapData;

                    // No wrap data means the image lies on a plane. Its stored frame is passed
                    // through FlipFrame before being returned; the setter applies the same flip,
                    // so the axis signs stay consistent between the two.
                    if (wrapData == null)
                    {
                        var frame = image.Frame;
                        frame = FlipFrame(image, frame);
                        return (ImageAttachment)new AttachToFrame(OblaLio.Api.V9.Geometry.Frame.Wrap(frame));
                    }

                    var factor = wrapData.ImageScale;
                    // For video images the V scale sign is inverted first, so the tests below use
                    // one convention for stills and videos alike. The setter creates video wrap
                    // data with 1.0 and still wrap data with -1.0 as the last argument to
                    // GetWrapData.
                    if (image.IsVideo)
                        factor = new OblaLio.Geometry.ParamUV(factor.U, -factor.V);

                    // Reversed when exactly one scale component is negative. For example, U = 0.5
                    // and V = -0.2 gives reversed, while U = -0.5 and V = -0.2 gives not reversed.
                    var isReversed = factor.U < 0 != factor.V < 0;
                    var angle = wrapData.ImageAngle;
                    // A positive V scale adds a half turn, so a stored angle of 0.3 with V = 0.2
                    // is reported as 0.3 + π.
                    if (factor.V > 0.0)
                        angle += Math.PI;
                    var origin = wrapData.ImageOrigin;
                    var faceFactor = wrapData.Factor;
                    // The reported location divides the image origin by the face factor, one
                    // component at a time. For example, origin (2, 3) with factor (4, 6) gives
                    // (0.5, 0.5). A zero factor component produces an infinite or NaN coordinate.
                    var imageFactor = OblaLio.Api.V9.Geometry.PointUV.Create(origin.U / faceFactor.U, origin.V / faceFactor.V);

                    return new AttachToFace(DesignFaceGeneral.Wrap(wrapData.Face), imageFactor, isReversed) { Angle = angle };
                });
            }
            set
            {
                Argument.ObjectIsNotNull("value", value);

                // Dispatches on the concrete attachment type. An ImageAttachment of any other
                // subclass matches neither branch and leaves the image unchanged.
                var toFrame = value as AttachToFrame;
                if (toFrame != null)
                {
                    RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                    {
                        var image = Subject;
                        // Size is read before the placement changes and assigned afterwards.
                        // Clearing WrapData switches Width and Height from the wrap-data formula
                        // to the box size, so they must be restored under the new placement.
                        var width = Width;
                        var height = Height;
                        var frame = new OblaLio.Geometry.Frame(OblaLio.Api.V9.Geometry.Frame.Unwrap("value", toFrame.Frame));
                        // The frame is flipped with the same rule the getter uses, so reading
                        // Attachment back returns axes consistent with what was set.
                        image.Frame = FlipFrame(image, frame);
                        image.WrapData = null;
                        Width = width;
                        Height = height;
                    });
                    return;
                }

                var toFace = value as AttachToFace;
                if (toFace != null)
                {
                    // The face must share the image's root. This check runs before the write
                    // block, so a mismatch throws ArgumentException without touching the image.
                    if (toFace.Face.Root != Root)
                        throw new ArgumentException("The design face is not from the same coordinate space as the image.", "value");

                    RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                    {
                        var image = Subject;
                        var face = DesignFaceGeneral.Unwrap("value", toFace.Face);
                        var location = OblaLio.Api.V9.Geometry.PointUV.Unwrap("value", toFace.Location);
                        // Wrap data is built from the face, the UV location and the image's
                        // initial width and height. The last argument is 1.0 for video and -1.0
                        // otherwise, which matches the V sign inversion in the getter.
                        var wrapData = CreateImageCommandInfo.GetWrapData(face, location, image.InitialWidth, image.InitialHeight, -1.0, image.IsVideo ? 1.0 : -1.0);

                        if (wrapData == null)
                            throw Error.OperationFailed;

                        wrapData.ImageAngle = toFace.Angle;
                        // Reversal is stored by negating only the U scale. The getter then detects
                        // it as a sign mismatch between U and V.
                        if (toFace.IsReversed)
                        {
                            var factor = wrapData.ImageScale;
                            wrapData.ImageScale = new OblaLio.Geometry.ParamUV(-factor.U, factor.V);
                        }

                        // This.Width and this.Height are read before the new wrap data is
                        // assigned, so they capture the size under the old placement.
                        var width = this.Width;
                        var height = this.Height;
                        image.WrapData = wrapData;
                        Width = width;
                        Height = height;
                    });
                    return;
                }
            }
        }

        /// <summary>
        /// Compares two of the image's textured points, chosen by whether it is a video, and
        /// negates each frame axis whose coordinate difference is negative. For example, a right X
        /// of 2 and a left X of 5 give -3, so DirX is reversed. The Y test uses the same pair of
        /// points, so both axes can flip. Still images need at least six points and videos at least
        /// five, or the indexing throws.
        /// </summary>
        private static OblaLio.Geometry.Frame FlipFrame(IRefImage subject, OblaLio.Geometry.Frame frame)
        {
            var points = subject.Points;
            var isVideo = subject.IsVideo;
            var ptLeft = isVideo ? 0 : 5;
            var ptRight = isVideo ? 4 : 3;
            var dirX = points[ptRight].X - points[ptLeft].X;
            if (dirX < 0.0)
                frame = new OblaLio.Geometry.Frame(frame.Origin, -frame.DirX, frame.DirY);

            var dirY = points[ptRight].Y - points[ptLeft].Y;
            if (dirY < 0.0)
                frame = new OblaLio.Geometry.Frame(frame.Origin, frame.DirX, -frame.DirY);

            return frame;
        }

        /// <summary>
        /// Gets or sets the source path of the image.
        /// </summary>
        public string Source
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.MediaSource); }
            set
            {
                // The path is validated and the file checked for existence before the write block
                // starts, so a bad path fails before anything changes.
                Argument.PathIsValid("value", value);
                Argument.FileExists("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    // Attachment, Width and Height are captured before the source is replaced and
                    // reassigned afterwards, so the image keeps its placement and size across the
                    // replacement.
                    var attachment = Attachment;
                    var width = Width;
                    var height = Height;

                    ReplaceRefImageCommand.SetImageSource(Subject, value);

                    Attachment = attachment;
                    Width = width;
                    Height = height;
                });
            }
        }

        /// <summary>
        /// The aspect ratio of the true image dimensions (not wrapped to a surface).
        /// </summary>
        public double TrueAspectRatio
        {
            // Ratio of the image's initial width to its initial height, for example 800 / 600 ≈
            // 1.333. A zero initial height yields infinity or NaN, since this is double division.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { var image = Subject; return image.InitialWidth / image.InitialHeight; }); }
        }

        public double Width
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    var imageMaster = Subject;
                    var wrapData = imageMaster.WrapData;
                    // On a face, width is the face box's U span divided by the U image scale,
                    // taken as an absolute value because a reversed image has a negative U scale.
                    // For example, span 10 and scale -0.5 gives 20. On a plane, width is the box's
                    // X size.
                    if (wrapData != null)
                        return Math.Abs(wrapData.FaceBoxUV.IntervalU.Span / wrapData.ImageScale.U);
                    else
                        return imageMaster.Box.Size.X;
                });
            }

            set
            {
                Argument.LengthIsPositive("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    var image = Subject;
                    var wrapData = image.WrapData;
                    if (wrapData == null)
                    {
                        // On a plane, every point's X coordinate is multiplied by the ratio of the
                        // new width to the current one, so scaling is about X = 0 of the point
                        // coordinates. For example, a current width of 20 set to 10 gives scale
                        // 0.5, halving each X.
                        var scale = value / Width;
                        image.Points = CollectionHelper.ToArray(image.Points, point => new OblaLio.Geometry.Point3DTextured(scale * point.X, point.Y, point.Z, point.U, point.V));
                    }
                    else
                    {
                        var factor = wrapData.Clone();
                        // On a face, the U scale becomes span / value while keeping its old sign,
                        // so a reversed image stays reversed. For example, span 10, value 20 and
                        // an old U scale of -0.3 gives -0.5. A modified clone is assigned rather
                        // than the existing wrap data being changed in place.
                        factor.ImageScale = new OblaLio.Geometry.ParamUV(Math.Sign(wrapData.ImageScale.U) * wrapData.FaceBoxUV.IntervalU.Span / value, wrapData.ImageScale.V);
                        image.WrapData = factor;
                    }
                });
            }
        }

        public double Height
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    var imageMaster = Subject;
                    var wrapData = imageMaster.WrapData;
                    // Same rule as Width, using the V span and the V image scale; the absolute
                    // value hides the sign convention used for stills and videos.
                    if (wrapData != null)
                        return Math.Abs(wrapData.FaceBoxUV.IntervalV.Span / wrapData.ImageScale.V);
                    else
                        return imageMaster.Box.Size.Y;
                });
            }

            set
            {
                Argument.LengthIsPositive("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    var image = Subject;
                    var wrapData = image.WrapData;
                    if (wrapData == null)
                    {
                        // On a plane, only Y coordinates are scaled, by the new height over the
                        // current height; X, Z and texture coordinates are copied unchanged.
                        var scale = value / Height;
                        image.Points = CollectionHelper.ToArray(image.Points, point => new OblaLio.Geometry.Point3DTextured(point.X, scale * point.Y, point.Z, point.U, point.V));
                    }
                    else
                    {
                        var factor = wrapData.Clone();
                        // On a face, the V scale is recomputed as span / value while keeping its
                        // sign, which the Attachment getter relies on to derive the angle and
                        // reversal.
                        factor.ImageScale = new OblaLio.Geometry.ParamUV(wrapData.ImageScale.U, Math.Sign(wrapData.ImageScale.V) * wrapData.FaceBoxUV.IntervalV.Span / value);
                        image.WrapData = factor;
                    }
                });
            }
        }

        /// <summary>
        /// The opacity of the image, between 0 and 1.
        /// </summary>
        public double Opacity
        {
            // Opacity is stored in the subject's Transparency field as a float, so a double value
            // written and read back may differ in its low digits.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return (double)Subject.Transparency; }); }
            set
            {
                Argument.ProportionIsValid("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.Transparency = (float)value; });
            }
        }

        /// <summary>
        /// Gets or sets the layer that the image is on.  You must access Layers
        /// through Part.Layers.
        /// </summary>
        public Layer Layer
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => LayerHelper.GetLayer(Subject)); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => LayerHelper.SetLayer(Subject, value)); }
        }

        public bool? DefaultVisibility
        {
            // The subject must implement IHasMasterVisibility, or the cast throws.
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => ((IHasMasterVisibility)Subject).MasterOverrideVisibility); }
        }

        IHasLayer IHasVisibility.Master
        {
            // A master image serves as its own layer-bearing master for visibility purposes.
            get { return this; }
        }

        public bool? GetVisibility(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                return VisibilityHelper.GetVisible(Subject, context);
            });
        }

        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                VisibilityHelper.SetVisible(Subject, context, visible);
            });
        }

        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
            {
                return VisibilityHelper.IsVisible(Subject, context);
            });
        }

        public string Name
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => NameHelper.GetName(Subject)); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => NameHelper.SetName(Subject, value)); }
        }

        public void Transform(OblaLio.Api.V9.Geometry.Matrix trans)
        {
            // Transforms the master subject directly; the subject must implement ITransformable or
            // the cast throws.
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                ((OblaLio.Geometry.ITransformable)Subject).Transform(OblaLio.Api.V9.Geometry.Matrix.Unwrap("trans", trans));
            });
        }
    }
}
