using System;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
	/// <summary>
	/// Defines the location of the image into the model.
	/// </summary>
	/// <remarks>
	/// This class is abstract.  Its sub-classes are:<br/>
	///  <see cref="AttachToFrame"/><br/>
	///  <see cref="AttachToFace"/>
	/// </remarks>
	/// <seealso cref="Image.Attachment">Image.Attachment</seealso>
	/// <example><para>The following code attaches an image to a design face 
	/// (assumes that exactly one face is selected).<br/></para><code>
	///  var path = @"c:\test.png";
	///  var image = Image.Create(Window.ActiveWindow.Document.MainPart, new AttachToFrame(Frame.World), 20, 10, path);
	///  var selection = Window.ActiveWindow.Selection[0];
	///  var face = (IDesignFace)DesignFaceGeneral.Wrap((IEvaluation)selection.SelectionPath.DesignBody.RefSelection[0].Subject);
	///  var location = PointUV.Create(0.5, 0.5);
	///
	///  var wrapData = CreateImageCommandInfo.GetWrapData(
	///     DesignFaceGeneral.Unwrap("value", face),
	///     PointUV.Unwrap("value", location),
	///     ImageGeneral.Unwrap("thisImage", image).InitialWidth,
	///     ImageGeneral.Unwrap("thisImage", image).InitialHeight,
	///     -1.0,
	///     ImageGeneral.Unwrap("thisImage", image).IsVideo ? 1.0 : -1.0);
	///  
	///  ImageGeneral.Unwrap("image", image).WrapData = wrapData;
	///  
	///  image.Attachment = new AttachToFace(face, location, false);
	///  image.Width = 20;
	///  image.Height = 10;
	/// </code></example>
	[Serializable]
	public abstract class ImageAttachment
	{
		/// <summary>
		/// Each subclass derives the frame the image sits on from this property.
		/// </summary>
		internal abstract Frame AttachmentFrame { get; }

		/// <summary>
		/// Defines the location of the image into the model.
		/// </summary>
		protected ImageAttachment()
		{ }
	}
}
