using System;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
	/// <summary>
	/// Attaches an image to a plane.  For most functions, the origin of the frame
	/// will represent the bottom left corner of the image.
	/// </summary>
	/// <example><para>The following code attaches an image to a plane.<br/></para><code>
	///     var path = @"c:\test.png"; 
	///     var image = Image.Create(Window.ActiveWindow.Document.MainPart, new AttachToFrame(Frame.World), 20, 10, path);
	/// </code></example>
	/// <seealso cref="Image"/>
	/// <seealso cref="Image.Attachment"/>
	[Serializable]
	public class AttachToFrame : ImageAttachment
	{
		/// <summary>
		/// Creates an <see cref="AttachToFrame"/> that represents the
		/// specified frame.
		/// </summary>
		/// <param name="frame"></param>
		public AttachToFrame(Frame frame)
		{
			// The frame is kept as given, with no checks; the setter can replace it later.
			Frame = frame;
		}

		internal override Frame AttachmentFrame
		{
			// For a frame attachment the attachment frame is simply the stored frame.
			get { return Frame; }
		}

		/// <summary/>
		public Frame Frame { get; set; }
	}
}
