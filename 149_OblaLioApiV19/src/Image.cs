using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Extensibility;

namespace OblaLio.Api.V19
{
	/// <summary>
	/// Wrapper for an image seen through a component instance. Every property goes through Master,
	/// so a change made here changes the master image and every other occurrence of it.
	/// </summary>
	class ImageGeneral : DocObjectGeneral, IImage
	{
		internal ImageGeneral(IRefImageOcc subject) : base(subject) {}
		
		internal new IRefImageOcc RawSubject { get { return (IRefImageOcc)base.RawSubject; } }
		
		IRefImageOcc Subject { get { return (IRefImageOcc)Unwrap("this", this); } }
		
		#region Wrap and Unwrap
		internal static new IImage Wrap(IRefImage subject)
		{
			return (IImage)Wrap((IEvaluation)subject);
		}
		
		internal static new System.Collections.Generic.ICollection<IImage> Wrap(System.Collections.Generic.ICollection<IRefImage> subjects)
		{
			return Collections.CollectionHelper.ToArray(subjects, Wrap);
		}
		
		internal static new System.Collections.Generic.IList<IImage> Wrap(System.Collections.Generic.IList<IRefImage> subjects)
		{
			return Collections.CollectionHelper.ToArray(subjects, Wrap);
		}
			
		internal static new IRefImage Unwrap(string argName, IImage wrapper)
		{
			return (IRefImage)Unwrap(argName, (IDocObject)wrapper);
		}
	
		internal static new System.Collections.Generic.ICollection<IRefImage> Unwrap(string argName, System.Collections.Generic.ICollection<IImage> wrappers)
		{
			return Collections.CollectionHelper.ToArray(wrappers, delegate(IImage wrapper) { return Unwrap(argName, wrapper); });
		}
	
		internal static new System.Collections.Generic.IList<IRefImage> Unwrap(string argName, System.Collections.Generic.IList<IImage> wrappers)
		{
			return Collections.CollectionHelper.ToArray(wrappers, delegate(IImage wrapper) { return Unwrap(argName, wrapper); });
		}
		#endregion
		
		#region IImage Members
		
		public Moniker<IImage> Moniker
		{
			get { return Moniker<IImage>.GetMoniker(Subject); }
		}
		
		public new IImage Original
		{
			get { return (IImage)base.Original; }
		}
		
		public new Image Master
		{
			get { return (Image)base.Master; }
		}
		
		public new IImage GetOccurrence(IList<Instance> instancePath)
		{
			return (IImage)base.GetOccurrence(instancePath);
		}
		
		public new IImage GetOccurrence(Instance instance)
		{
			return (IImage)base.GetOccurrence(instance);
		}
		
		public new IImage GetOccurrence(IDocObject companionOcc)
		{
			return (IImage)base.GetOccurrence(companionOcc);
		}
		
		public string Source
		{
			get { return Master.Source; }
			set { Master.Source = value; }
		}
		
		public double Width
		{
			// The master stores its width in its own space. TransformToMaster.Inverse maps it into
			// this occurrence's space, and the setter maps it back the other way.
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
			get { return Master.TrueAspectRatio; }
		}
		
		public double Opacity
		{
			get { return Master.Opacity; }
			set { Master.Opacity = value; }
		}
		
		#endregion
		
		#region IHasVisibility Members
		
		IHasLayer IHasVisibility.Master
		{
			get { return Master; }
		}
		
		public bool? GetVisibility(IAppearanceContext context)
		{
			// Visibility is read and written on the occurrence itself, not on Master, so it can
			// differ between occurrences.
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() { return VisibilityHelper.GetVisible(Subject, context); });
		}
		
		public void SetVisibility(IAppearanceContext context, bool? visible)
		{
			RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate() { VisibilityHelper.SetVisible(Subject, context, visible); });
		}
		
		public bool IsVisible(IAppearanceContext context)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() { return VisibilityHelper.IsVisible(Subject, context); });
		}
		
		#endregion
		
		#region ITransformable Members
		
		public void Transform(Matrix trans)
		{
			RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate() { Subject.Transform(Matrix.Unwrap("trans", trans)); });
		}
		
		#endregion
		
		[Extension(typeof(IRefImageOcc))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new ImageGeneral((IRefImageOcc)subject);
			}
		}
	}
	
	/// <summary>
    /// Allows entities to be used as IImage.
	/// </summary>
	/// <seealso cref = "IImage"/>
	
	public class Image : DocObject, IImage, IHasLayer, IHasName
	{
		/// <summary>
		/// Wrapper for the master image. It owns the geometry, wrap data, source and display
		/// settings of the reference image.
		/// </summary>
		internal Image(IRefImage subject) : base(subject) { }
		
		IRefImage Subject { get { return Unwrap("this", this); } }
		
		#region Wrap and Unwrap
		internal static Image Wrap(IRefImage subject)
		{
			return (Image)Wrap((IEvaluation)subject);
		}
		
		internal static ICollection<Image> Wrap(System.Collections.Generic.ICollection<IRefImage> subjects)
		{
			return Collections.CollectionHelper.ToArray<IRefImage, Image>(subjects, Wrap);
		}
		
		internal static IList<Image> Wrap(System.Collections.Generic.IList<IRefImage> subjects)
		{
			return Collections.CollectionHelper.ToArray<IRefImage, Image>(subjects, Wrap);
		}
			
		internal static IRefImage Unwrap(string argName, Image wrapper)
		{
			return (IRefImage)Unwrap(argName, (DocObject)wrapper);
		}
	
		internal static System.Collections.Generic.ICollection<IRefImage> Unwrap(string argName, System.Collections.Generic.ICollection<Image> wrappers)
		{
			return Collections.CollectionHelper.ToArray(wrappers, delegate(Image wrapper) { return Unwrap(argName, wrapper); });
		}
	
		internal static System.Collections.Generic.IList<IRefImage> Unwrap(string argName, System.Collections.Generic.IList<Image> wrappers)
		{
			return Collections.CollectionHelper.ToArray(wrappers, delegate(Image wrapper) { return Unwrap(argName, wrapper); });
		}
		#endregion
		
		#region IImage Members
		
		/// <summary>
		/// Gets a Moniker to this Image.
		/// </summary>
		/// <returns>A Moniker to this Image.</returns>
		public Moniker<Image> Moniker
		{
			get { return Moniker<Image>.GetMoniker(Subject); }
		}

		Moniker<IImage> IImage.Moniker
		{
			get { return Moniker<IImage>.GetMoniker(Subject); }
		}
		
		Image IImage.Master
		{
			// A master is its own Master.
			get { return this; }
		}

		IImage IImage.Original
		{
			// A master has no Original, so this is always null.
			get { return null; }
		}
		
		/// <summary>
		/// Gets the Image that refers to this Image in the context of the specified occurrence path.
		/// </summary>
		/// <param name="instancePath">An occurrence path from a Component to this Image.</param>
		/// <returns>The occurrence of this Image that is found using the instance path.</returns>
		public new IImage GetOccurrence(IList<Instance> instancePath)
		{
			return (IImage)base.GetOccurrence(instancePath);
		}
		
		/// <summary>
		/// Gets the Image that refers to this object in the context of the specified occurrence.
		/// </summary>
		/// <param name="instance">An instance of a Component.</param>
		/// <returns>The occurrence of this Image that is found in the context of the specified Instance.</returns>
		public new IImage GetOccurrence(Instance instance)
		{
			return (IImage)base.GetOccurrence(instance);
		}
		
		/// <summary>
		/// Gets the Image that refers to this master in the context of the specified companion.
		/// </summary>
		/// <param name="companionOcc">A companion occurrence of this Image.</param>
		/// <returns>The occurrence of this master that is associated with the companion.</returns>
		public new IImage GetOccurrence(IDocObject companionOcc)
		{
			return (IImage)base.GetOccurrence(companionOcc);
		}
		
		#endregion
		
		#region Creation
		
		static ImageStatic Static { get { return ImageStatic.Instance; } }
		
		/// <summary>
		/// Creates an image in the specified parent context.
		/// </summary>
		/// <param name="parent">The parent IImageParentMaster in which to create the image.</param>
		/// <param name="attachment">Attachment information for the image.</param>
		/// <param name="width">Width of the image. Pass 0 if using aspect-preserved scaling.</param>
		/// <param name="height">Height of the image. Pass 0 if using aspect-preserved scaling.</param>
		/// <param name="source">Path to bitmap file.</param>
		/// <returns>An Image wrapping the new IRefImage.</returns>
		public static Image Create(IImageParentMaster parent, ImageAttachment attachment, double width, double height, string source)
		{
			// Static.Create only uses the attachment's frame to place the corners. Setting
			// Attachment again afterwards is what gives a face attachment its wrap data.
			Image image = Static.Create(parent, attachment, width, height, source);
			image.Attachment = attachment;
			return image;
		}
		
		#endregion

		#region Public Properties
		
		/// <summary>
		/// Gets or sets the locks of this Image.
		/// </summary>
		public ImageLock Lock
		{
			// Reads and writes pass through RemoteObject with Read or Write access, so the subject
			// is only touched inside the delegate.
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() { return Subject.Lock.ToExternal(); }); }
			set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.Lock = value.ToInternal(); }); }
		}
		
		/// <summary>
		/// Gets or sets the attachment information of this Image.
		/// </summary>
		public ImageAttachment Attachment
		{
			get {
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
					IRefImage subject = Subject;
					// Null wrap data means the image lies flat on its frame. Otherwise it is
					// wrapped onto a face.
					RefImageWrapData data = subject.WrapData;
					if (data == null)
					{
						OblaLio.Geometry.Frame frame = subject.Frame;
						// The stored frame does not carry mirroring. FlipFrame applies the corner
						// order to the frame so the plane's axes point the way the picture is
						// drawn.
						frame = FlipFrame(subject, frame);
						return (ImageAttachment)new AttachToPlane(Plane.Wrap(new OblaLio.Geometry.Plane(frame.Origin, frame.DirX, frame.DirY)));
					}
					else
					{
						OblaLio.Geometry.ParamUV imageScale = data.ImageScale;
						// The V flip for video is undone here so video and still images report the
						// same orientation.
						if (subject.IsVideo) // video images get flipped in Y
						{
							imageScale = new OblaLio.Geometry.ParamUV(imageScale.U, -imageScale.V);
						}
						// The image counts as mirrored when exactly one scale component is
						// negative. For example, U = 2 and V = -3 gives true, and U = -2 and V =
						// -3 gives false.
						bool isReversed = (imageScale.U < 0) != (imageScale.V < 0);
						double angle = data.ImageAngle;
						// A positive V scale means the picture is upside down relative to the
						// face, which is reported as an extra half turn.
						if (imageScale.V > 0) { angle += Math.PI; }
                        OblaLio.Geometry.ParamUV origin = data.ImageOrigin;
						OblaLio.Geometry.ParamUV factor = data.Factor;
						// The location is stored scaled by Factor, so it is divided back into face
						// parameter space. A zero factor component would give an infinite
						// coordinate.
						PointUV location = PointUV.Create(origin.U / factor.U, origin.V / factor.V);
						return new AttachToFace(DesignFaceGeneral.Wrap(data.Face), location, isReversed) { Angle = angle };
					}
				});
			}
			set {
				// The value must be an AttachToPlane or an AttachToFace. Any other subclass falls
				// through both branches and changes nothing.
				Argument.ObjectIsNotNull("value", value);
				AttachToPlane attachToPlane = value as AttachToPlane;
				if (attachToPlane != null)
				{
					RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate() {
						IRefImage rawImage = Subject;
						// Width and Height are captured before the change because their meaning
						// depends on whether wrap data exists. Restoring them keeps the visible
						// size when the attachment changes.
						double width = this.Width;
						double height = this.Height;
						OblaLio.Geometry.Frame appliedFrame = new OblaLio.Geometry.Frame(Frame.Unwrap("value", attachToPlane.AttachmentFrame));
						appliedFrame = FlipFrame(rawImage, appliedFrame);
						// The frame must be set before the wrap data is cleared, so the size is
						// restored against the final plane placement.
						rawImage.Frame = appliedFrame;
						rawImage.WrapData = null;
						this.Width = width;
						this.Height = height;						
					});
					return;
				}
				
				AttachToFace attachToFace = value as AttachToFace;
				if (attachToFace != null)
				{
					// The face and the image must share the same root. This is checked on the
					// calling thread, before any write starts.
					if (attachToFace.Face.Root != Root) { throw new ArgumentException("The design face is not from the same coordinate space as the image.", "value"); }
					RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate() {
						IRefImage rawImage = Subject;
						INominalFace nomFace = DesignFaceGeneral.Unwrap("value", attachToFace.Face);
						OblaLio.Geometry.ParamUV location = PointUV.Unwrap("value", attachToFace.Location);
						// The last argument is 1 for video and -1 otherwise, matching the V flip
						// the getter undoes.
						RefImageWrapData data = CreateImageCommandInfo.GetWrapData(nomFace, location, rawImage.InitialWidth, rawImage.InitialHeight, -1, rawImage.IsVideo ? 1 : -1)
							as RefImageWrapData;
						// A result that is not RefImageWrapData means the face could not take the
						// image, and nothing has been changed yet.
						if(data == null) { throw Error.OperationFailed; }
						data.ImageAngle = attachToFace.Angle;
						// Mirroring is stored as a negated U scale, which the getter reads back
						// through the sign test.
						if (attachToFace.IsReversed)
						{
							OblaLio.Geometry.ParamUV imageScale = data.ImageScale;
							data.ImageScale = new OblaLio.Geometry.ParamUV(-imageScale.U, imageScale.V);
						}
						// The size is read while the old wrap data is still in place. After the
						// assignment it would be computed from the new scale.
						double width = this.Width;
						double height = this.Height;
						rawImage.WrapData = data;
						this.Width = width;
						this.Height = height;
					});
					return;
				}
			}
		}
		
		// Some vector calculations (and thus wrap calcs) will result in isReversed flags being wrong.  Adjust frame here. 
		static OblaLio.Geometry.Frame FlipFrame(IRefImage subject, OblaLio.Geometry.Frame frame)
		{
			// The indices follow the corner order written by ImageStatic.Create. Video images use
			// points 0 and 4, still images use points 5 and 3. If the later point has a smaller X
			// or Y than the earlier one, that frame axis is negated.
			OblaLio.Geometry.Point3DTextured[] points = subject.Points;
			bool isVideo = subject.IsVideo;
			int topLeft = isVideo ? 0 : 5; int bottomRight = isVideo ? 4 : 3;
			double x = points[topLeft].X;
			if (points[bottomRight].X - x < 0)
			{
				frame = new OblaLio.Geometry.Frame(frame.Origin, -frame.DirX, frame.DirY);
			}
			double y = points[topLeft].Y;
			if (points[bottomRight].Y - y < 0)
			{
				frame = new OblaLio.Geometry.Frame(frame.Origin, frame.DirX, -frame.DirY);
			}
			return frame;
		}

		/// <summary>
		/// Gets a copy of the Bitmap for this Image.
		/// </summary>
		public Bitmap Bitmap
		{
			get {
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
					// GDI+ needs the source stream to stay open for as long as an Image made from
					// it exists. Copying into a new Bitmap lets the stream be disposed here, so
					// the caller gets its own bitmap to dispose.
					byte[] arrayImage = Subject.Image;
					using (MemoryStream stream = new MemoryStream(arrayImage))
					using (System.Drawing.Image decoded = System.Drawing.Image.FromStream(stream))
					{
						return new Bitmap(decoded);
					}
				});
			}
		}
		
		/// <summary>
		/// Gets or sets the media source of this Image.
		/// </summary>
		public string Source
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() { return Subject.MediaSource; }); }
			
			set {
				// The path is checked before the write starts, so a bad path throws without
				// touching the image.
				Argument.PathIsValid("value", value);
				Argument.FileExists("value", value);
				RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate() {
					// Replacing the source may reset placement and size. The attachment and size
					// are captured first and applied again afterwards, attachment before size,
					// because setting the attachment reapplies the size as it was then.
					ImageAttachment attachment = Attachment;
					double width = this.Width;
					double height = this.Height;
					ReplaceRefImageCommand.SetImageSource(Subject, value);
					this.Attachment = attachment;
					this.Width = width;
					this.Height = height;
				});
			}
		}

		/// <summary>
		/// Gets the inherent true aspect ratio of the image in its current physical dimensions.
		/// </summary>
		public double TrueAspectRatio
		{
			get {
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
					IRefImage subject = Subject;
					// This uses the initial dimensions, so it is the picture's own ratio, not the
					// current stretched one. For example, 0.4 by 0.2 gives 2.
					return subject.InitialWidth / subject.InitialHeight;
				});
			}
		}
		
		/// <summary>
		/// Gets or sets the bounding width of the Image.  If the image's attachment has WrapData, this value is the width
		///  of the WrapData Face Box.
		/// </summary>
		public double Width
		{
			get {
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
					IRefImage subject = Subject;
					RefImageWrapData data = subject.WrapData;
					if (data != null)
					{
						// On a face, width is the face box span divided by the scale. For example,
						// a span of 0.2 with U scale -4 gives 0.05. Abs drops the mirroring sign.
						return Math.Abs(data.FaceBoxUV.IntervalU.Span / data.ImageScale.U);
					}
					return subject.Box.Size.X;
				});
			}
			set {
				// A zero or negative length is rejected here, which also keeps the divisions below
				// away from zero.
				Argument.LengthIsPositive("value", value);
				RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate {
					IRefImage subject = Subject;
					RefImageWrapData data = subject.WrapData;
					if (data == null)
					{
						// Flat images scale only the X coordinates of the corners, about the frame
						// origin. For example, going from width 0.1 to 0.3 multiplies each X by 3.
						// Texture coordinates are kept.
						double scale = value / Width;
						subject.Points = Collections.CollectionHelper.ToArray(subject.Points,
							point => new OblaLio.Geometry.Point3DTextured(scale * point.X, point.Y, point.Z, point.U, point.V));
					}
					else
					{
						// The wrap data is cloned and reassigned as a whole, not edited in place.
						RefImageWrapData updatedData = data.Clone();
						// The sign of the U scale is kept so mirroring survives a resize.
						updatedData.ImageScale = new OblaLio.Geometry.ParamUV(Math.Sign(data.ImageScale.U) * data.FaceBoxUV.IntervalU.Span / value, data.ImageScale.V);
						subject.WrapData = updatedData;
					}
				});
			}
		}

		/// <summary>
		/// Gets or sets the bounding height of the Image.  If the image's attachment has WrapData, this value is the height
		///  of the WrapData Face Box.
		/// </summary>
		public double Height
		{
			get {
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() {
					IRefImage subject = Subject;
					RefImageWrapData data = subject.WrapData;
					if (data != null)
					{
						return Math.Abs(data.FaceBoxUV.IntervalV.Span / data.ImageScale.V);
					}
					return subject.Box.Size.Y;
				});
			}
			set {
				Argument.LengthIsPositive("value", value);
				RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate {
					IRefImage subject = Subject;
					RefImageWrapData data = subject.WrapData;
					if (data == null)
					{
						// This matches the Width setter, scaling only Y and keeping the sign of
						// the V scale.
						double scale = value / Height;
						subject.Points = Collections.CollectionHelper.ToArray(subject.Points,
							point => new OblaLio.Geometry.Point3DTextured(point.X, scale * point.Y, point.Z, point.U, point.V));
					}
					else
					{
						RefImageWrapData updatedData = data.Clone();
						updatedData.ImageScale = new OblaLio.Geometry.ParamUV(data.ImageScale.U, Math.Sign(data.ImageScale.V) * data.FaceBoxUV.IntervalV.Span / value);
						subject.WrapData = updatedData;
					}
				});
			}
		}
		
		/// <summary>
		/// Gets or sets the opacity of the Image.  Valid values are in the range of 0 (completely transparent)
		/// to 1 (no transparency).
		/// </summary>
		public double Opacity
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() { return Subject.Transparency; }); }
			// The value is checked as a proportion from 0 to 1, then stored as a float in
			// Transparency, even though it is read back as Opacity.
			set { Argument.ProportionIsValid("value", value); RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate() { Subject.Transparency = (float)value; }); }
		}
		
		/// <summary>
		/// Gets the Layer of this Image.
		/// </summary>
		public Layer Layer
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() { return LayerHelper.GetLayer(Subject); }); }
			set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate() { LayerHelper.SetLayer(Subject, value); }); }
		}
		
		/// <summary>
		/// Gets if this object's visibility is controlled from its layer.
		/// </summary>
		public bool? DefaultVisibility
		{ get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() { return ((IHasMasterVisibility)Subject).MasterOverrideVisibility; }); } }
		#endregion
		
		#region IHasVisibility Members

		IHasLayer IHasVisibility.Master
		{
			get { return this; }
		}

		/// <summary>
		/// Gets the visibility of this Image under the specified appearance context .
		/// </summary>
		/// <param name="context">The IAppearanceContext to query visibility.</param>
		/// <returns>The visibility of this Image under the specified appearance context.</returns>
		/// <seealso cref = "IHasVisibility.GetVisibility"/>
		public bool? GetVisibility(IAppearanceContext context)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() { return VisibilityHelper.GetVisible(Subject, context); });
		}

		/// <summary>
		/// Sets the visibility of this Image under the specified appearance context .
		/// </summary>
		/// <param name="context">The IAppearanceContext to query visibility.</param>
		/// <param name="visible">True, if this Image is to be visible; false, if this is to be hidden; null,
		/// if visibility is be inherited.</param>
		/// <seealso cref = "IHasVisibility.SetVisibility"/>
		public void SetVisibility(IAppearanceContext context, bool? visible)
		{
			RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate() { VisibilityHelper.SetVisible(Subject, context, visible); });
		}

		/// <summary>
		/// Returns a value indicating whether this Image is visible under the specified appearance context .
		/// </summary>
		/// <param name="context">The IAppearanceContext to query visibility.</param>
		/// <returns>True, if this Image is visible; false, if it is hidden.</returns>
		/// <seealso cref = "IHasVisibility.IsVisible"/>
		public bool IsVisible(IAppearanceContext context)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() { return VisibilityHelper.IsVisible(Subject, context); });
		}
		
		#endregion

		#region IHasName Members
		
		/// <summary>
		/// Gets or sets the Name of this Image.
		/// </summary>
		public string Name
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate() { return NameHelper.GetName(Subject); }); }
			set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate() { NameHelper.SetName(Subject, value); }); }
		}
		
		#endregion
		
		#region ITransformable Members
		
		/// <summary>
		/// Apply an affine transform to the object.
		/// </summary>
		/// <param name="trans">The transformation to be applied.</param>
		public void Transform(Matrix trans)
		{
			RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate() { Subject.Transform(Matrix.Unwrap("trans", trans)); });
		}
		
		#endregion
		
		#region Creator
		
		[Extension(typeof(IRefImage))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				return new Image((IRefImage)subject);
			}
		}
		
		#endregion
	}

	#region Attachments
	
	/// <summary>
	/// The base class for attachment information for wrapping.
	/// </summary>
	
	[Serializable]
	public abstract class ImageAttachment
	{
		internal abstract Frame AttachmentFrame { get; }
	}

	/// <summary>
	/// This subclass allows for image attachment to a plane.
	/// </summary>
	[Serializable]
	public class AttachToPlane : ImageAttachment
	{
		/// <summary>
		/// Create a plane attachment object with attach to a given a plane.
		/// </summary>
		/// <param name="plane">The surface to attach the image on.</param>
		public AttachToPlane(Plane plane)
		{
			Plane = plane;
		}
		
		internal override Frame AttachmentFrame { get { return Plane.Frame; } }
		
		/// <summary>
		/// Gets the plane to attach the image onto.
		/// </summary>
		public Plane Plane { get; set; }
	}
	/// <summary>
	///  This subclass allows for image attachment to a face.
	/// </summary>
	[Serializable]
	public class AttachToFace : ImageAttachment
	{
		/// <summary>
		/// Create a face attachment object with attach to a given a face.
		/// </summary>
		/// <param name="desFace">The object of the class IDesignFace.</param>
		/// <param name="location">Location of the image on the face.</param>
		/// <param name="reversed">Specifies the image orientation.</param>
		public AttachToFace(IDesignFace desFace, PointUV location, bool reversed)
		{
			Argument.ObjectIsNotNull("desFace", desFace);
			Face = desFace;
			Location = location;
			this.IsReversed = reversed;
		}
	
		internal override Frame AttachmentFrame {
			get {
				// The frame is built from the face's U and V tangents at Location. It is rotated
				// by Angle about the face normal, then X is negated if IsReversed.
				SurfaceEvaluation surfEval = Face.Shape.Geometry.Evaluate(Location);
				Geometry.Point point = surfEval.Point;
				Direction dirU = surfEval.GetTangent(DirectionUV.DirU);
				Direction dirV = surfEval.GetTangent(DirectionUV.DirV);
				Frame frame = Frame.Create(point, dirU, dirV);
				// A near-zero angle is treated as zero, so no rotation is built.
				if (!Accuracy.AngleIsZero(this.Angle))
				{
					frame = Matrix.CreateRotation(Line.Create(point, frame.DirZ), this.Angle) * frame;
				}
				if (this.IsReversed)
				{
					frame = Frame.Create(point, -frame.DirX, frame.DirY);
				}
				return frame;
			}
		}

		
		/// <summary>
		/// Gets the face on which to attach the image.
		/// </summary>
		public IDesignFace Face { get; private set; }
		
		/// <summary>
		/// Gets or sets the location the image is expected to attach on the face.
		/// </summary>
		public PointUV Location { get; set; }
		
		/// <summary>
		/// Gets or sets the orientation of the image.
		/// </summary>
		public double Angle { get; set; }

		/// <summary>
		/// Gets or sets the flag for mirroring the image.
		/// </summary>
		public bool IsReversed { get; set; }
	}
	#endregion Attachments
	
	#region Helpers

	static class ImageLockHelper
	{
		public static ImageLock ToExternal(this RefImageLock imageLock)
		{
			ImageLock result = ImageLock.None;
			// Only the Size and Location bits are carried over. Any other bits are dropped in both
			// directions.
			if ((imageLock & RefImageLock.Size) != 0) { result |= ImageLock.Size; }
			if ((imageLock & RefImageLock.Location) != 0) { result |= ImageLock.Location; }
			return result;
		}
		
		public static RefImageLock ToInternal(this ImageLock imageLock)
		{
			RefImageLock result = 0;
			if ((imageLock & ImageLock.Size) != 0) { result |= RefImageLock.Size; }
			if ((imageLock & ImageLock.Location) != 0) { result |= RefImageLock.Location; }
			return result;
		}
	}
	
	static class ImageHelper
	{
		public static MemoryStream ToStream(this System.Drawing.Image image)
		{
			if (image == null) { return null; }
			MemoryStream stream = new MemoryStream();
			// Save leaves the stream position at its end, so it must be rewound before it is read.
			image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
			return stream;
		}

		public static System.Drawing.Image FromStream(MemoryStream stream)
		{
			// A null stream gives a null image, matching ToStream on a null image.
			if (stream != null) { return System.Drawing.Image.FromStream(stream); }
			return null;
		}
	}
	
	#endregion
	
	#region Statics
	
	class ImageStatic : RemoteStatic
	{
		static ImageStatic instance;
		/// <summary>
		/// The single instance is created on first use.
		/// </summary>
		public static ImageStatic Instance { get { return instance ?? (instance = SingleCall.Create<ImageStatic>()); } }
		
		public Image Create(IImageParentMaster parent, ImageAttachment attachment, double width, double height, string source)
		{
			Argument.ObjectIsNotNull("parent", parent);
			Argument.ObjectIsNotNull("attachment", attachment);
			Argument.PathIsValid("source", source);
			Argument.FileExists("source", source);
			Argument.LengthIsNotNegative("width", width);
			Argument.LengthIsNotNegative("height", height);
			// At most one of width and height may be zero, and the zero one is derived from the
			// texture's aspect ratio.
			if (Accuracy.LengthIsZero(width) && Accuracy.LengthIsZero(height))
			{
				throw new ArgumentException("At least one of 'width' and 'height' must be specified.");
			}
			
			IEvaluation parentEvaluation = DocObject.Unwrap("parent", (DocObject)parent);
			OblaLio.ILayer layer = Presentation.GetPresentation(parentEvaluation.Context).DefaultLayer;
			
            OblaLio.Geometry.Frame frame = new OblaLio.Geometry.Frame(Frame.Unwrap("attachment", attachment.AttachmentFrame));
			CreateImageCommandInfo info = new CreateImageCommandInfo(source);
			OblaLio.UserInterface.GraphicsSceneContext.CreateTexture(info);
			
			// For example, an 800 by 400 texture gives an aspect of 2, so height 0.1 with width 0
			// becomes width 0.2.
			double aspect = (double)info.TextureWidth / (double)info.TextureHeight;
			if (Accuracy.LengthIsZero(width))
			{
				width = height * aspect;
			}
			else if (Accuracy.LengthIsZero(height))
			{
				height = width / aspect;
			}
			// Half sizes, so the rectangle is centred on the origin of the image's frame.
			double drawWidth = width / 2, drawHeight = height / 2;
			
			OblaLio.Geometry.Point3D topLeft, topRight, bottomRight, bottomLeft;
			// Video textures run top to bottom, so their top edge is placed at -Y, the opposite of
			// still images.
			if (info.isVideo)
			{
				topLeft = OblaLio.Geometry.Point3D.Origin - drawHeight * OblaLio.Geometry.Direction.DirY - drawWidth * OblaLio.Geometry.Direction.DirX;
				topRight = OblaLio.Geometry.Point3D.Origin - drawHeight * OblaLio.Geometry.Direction.DirY + drawWidth * OblaLio.Geometry.Direction.DirX;
				bottomRight = OblaLio.Geometry.Point3D.Origin + drawHeight * OblaLio.Geometry.Direction.DirY + drawWidth * OblaLio.Geometry.Direction.DirX;
				bottomLeft = OblaLio.Geometry.Point3D.Origin + drawHeight * OblaLio.Geometry.Direction.DirY - drawWidth * OblaLio.Geometry.Direction.DirX;
			}
			else
			{
				topLeft = OblaLio.Geometry.Point3D.Origin + drawHeight * OblaLio.Geometry.Direction.DirY - drawWidth * OblaLio.Geometry.Direction.DirX;
				topRight = OblaLio.Geometry.Point3D.Origin + drawHeight * OblaLio.Geometry.Direction.DirY + drawWidth * OblaLio.Geometry.Direction.DirX;
				bottomRight = OblaLio.Geometry.Point3D.Origin - drawHeight * OblaLio.Geometry.Direction.DirY + drawWidth * OblaLio.Geometry.Direction.DirX;
				bottomLeft = OblaLio.Geometry.Point3D.Origin - drawHeight * OblaLio.Geometry.Direction.DirY - drawWidth * OblaLio.Geometry.Direction.DirX;
			}
	
			// Two triangles with a shared diagonal, each corner paired with texture coordinates
			// from (0,0) to (1,1). FlipFrame relies on this order.
			OblaLio.Geometry.Point3DTextured[] points = new OblaLio.Geometry.Point3DTextured[]{
				new OblaLio.Geometry.Point3DTextured(topLeft.X, topLeft.Y, topLeft.Z, 0, 0),
				new OblaLio.Geometry.Point3DTextured(topRight.X, topRight.Y, topRight.Z, 1, 0),
				new OblaLio.Geometry.Point3DTextured(bottomLeft.X, bottomLeft.Y, bottomLeft.Z, 0, 1),
				new OblaLio.Geometry.Point3DTextured(topRight.X, topRight.Y, topRight.Z, 1, 0),
				new OblaLio.Geometry.Point3DTextured(bottomRight.X, bottomRight.Y, bottomRight.Z, 1, 1),
				new OblaLio.Geometry.Point3DTextured(bottomLeft.X,  bottomLeft.Y,  bottomLeft.Z, 0, 1)
				};
			
			// The initial width is passed as height × aspect, so it follows the texture ratio.
			// With an 800 by 400 texture and height 0.1 it is 0.2, whatever width was given.
			return Image.Wrap(RefImage.Create(parentEvaluation, info.caption, info.wrapData, layer.Id,
							frame, info.image, info.imageFile, info.transparency,
							info.anchor, points, info.colorKeys, height * aspect, height));
		}
	}
	#endregion

	/// <summary>
	/// Contains attributes for the Display
	/// </summary>
	[Serializable]
	public struct TextInfo
	{
		/// <summary>
		/// Gets the frame of the text.
		/// </summary>
		public Frame Location { get; internal set; }

		/// <summary>
		/// Gets the baseline curve.
		/// </summary>
		public ITrimmedCurve BaselineCurve { get; internal set; }

		/// <summary>
		/// Gets the line height.
		/// </summary>
		public double LineHeight { get; internal set; }
		
		/// <summary>
		/// Gets the width.
		/// </summary>
		public double Width { get; internal set; }
		
		/// <summary>
		/// Gets the line gap.
		/// </summary>
		public double LineGap { get; internal set; }

		/// <summary>
		/// Gets the cap height.
		/// </summary>
		public double CapHeight { get; internal set; }

		/// <summary>
		/// Gets the ascent height.
		/// </summary>
		public double AscentHeight { get; internal set; }

		/// <summary>
		/// Gets the descent height.
		/// </summary>
		public double DescentHeight { get; internal set; }

		/// <summary>
		/// Gets the character spacing percentage.
		/// </summary>
		public double CharacterSpacing { get; internal set; }

		/// <summary>
		/// Gets the width factor percentage.
		/// </summary>
		public double WidthFactor { get; internal set; }
	}
}
