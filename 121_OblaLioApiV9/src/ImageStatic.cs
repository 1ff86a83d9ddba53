using System;
using OblaLio.UserInterface;

namespace OblaLio.Api.V9
{
	/// <summary>
	/// Makes the images that <see cref="Image.Create"/> asks for: the picture's texture gives the
	/// missing one of width and height, and the image is two textured triangles centred on the
	/// attachment frame's origin.
	/// </summary>
	internal class ImageStatic : RemoteStatic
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
			if (OblaLio.Geometry.Accuracy.LengthIsZero(width) && OblaLio.Geometry.Accuracy.LengthIsZero(height))
			{
				throw new ArgumentException("At least one of 'width' and 'height' must be specified.");
			}
			
			IEvaluation parentEvaluation = DocObject.Unwrap("parent", (DocObject)parent);
			OblaLio.ILayer layer = Presentation.GetPresentation(parentEvaluation.Context).DefaultLayer;
			
            OblaLio.Geometry.Frame frame = new OblaLio.Geometry.Frame(OblaLio.Api.V9.Geometry.Frame.Unwrap("attachment", attachment.AttachmentFrame));
			CreateImageCommandInfo info = new CreateImageCommandInfo(source);
			OblaLio.UserInterface.GraphicsSceneContext.CreateTexture(info);
			
			// For example, an 800 by 400 texture gives an aspect of 2, so height 0.1 with width 0
			// becomes width 0.2.
			double aspect = (double)info.TextureWidth / (double)info.TextureHeight;
			if (OblaLio.Geometry.Accuracy.LengthIsZero(width))
			{
				width = height * aspect;
			}
			else if (OblaLio.Geometry.Accuracy.LengthIsZero(height))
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
}
