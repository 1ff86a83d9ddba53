using System;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
	/// <summary>
	/// Attached the image to a face using a coordinate system defined on the surface.
	/// </summary>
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
	/// <seealso cref="Image"/>
	/// <seealso cref="Image.Attachment"/>
	[Serializable]
	public class AttachToFace : ImageAttachment
	{
		/// <summary/>
		public AttachToFace(IDesignFace desFace, PointUV location, bool reversed)
		{
			// The face is required and cannot be changed later, because its setter is private; the
			// location, angle and reversal flag can still be set afterwards.
			Argument.ObjectIsNotNull("desFace", desFace);

			Face = desFace;
			Location = location;
			IsReversed = reversed;
		}

		internal override Frame AttachmentFrame
		{
			get
			{
				// The frame is built at the surface point for Location, with X and Y along the U
				// and V tangents.
				var surface = Face.Shape.Geometry.Evaluate(Location);
				var origin = surface.Point;
				var dirX = surface.GetTangent(DirectionUV.DirU);
				var dirY = surface.GetTangent(DirectionUV.DirV);
				var frame = Frame.Create(origin, dirX, dirY);

				// The rotation turns about the frame's Z axis through the origin and is skipped
				// when the angle is zero within tolerance.
				if (!Accuracy.AngleIsZero(Angle))
					frame = Matrix.CreateRotation(Line.Create(origin, frame.DirZ), Angle) * frame;

				// Reversal is applied after the rotation and negates only the rotated X axis.
				if (IsReversed)
					frame = Frame.Create(origin, -frame.DirX, frame.DirY);

				return frame;
			}
		}

		/// <summary/>
		public IDesignFace Face { get; private set; }

		/// <summary/>
		public PointUV Location { get; set; }

		/// <summary/>
		public double Angle { get; set; }

		/// <summary/>
		public bool IsReversed { get; set; }
	}
}
