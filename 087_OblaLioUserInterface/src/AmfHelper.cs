/*
 * Reads and writes the XML elements of AMF model files, covering vertices, normals, triangles,
 * colors, texture maps, metadata, materials, unit names and per-instance rotation and translation.
 * It also turns a reference image into four grayscale base64 textures, one per color channel, and
 * writes that image as a textured two-triangle object. A second group of methods maps points
 * between a face's surface UV and the UV of an image wrapped onto that face, and builds the
 * image's outline as four surface splines. TraverseRootAssembly starts a depth-first walk that
 * writes one constellation per part master. The walk's processed-part list and part-to-id
 * dictionary are shared across the whole recursion, so every master is written once and keeps one
 * id. Each XML element is opened with a StartElement inside a using block, and that nesting
 * decides which element its attributes and children belong to.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
  using Task = System.Threading.Tasks.Task;

  static class AmfHelper
  {
    #region Base 64 Encode and save texture image

    /// <summary>
    /// The index into this string is a 6-bit value. The running counts in the trailing comments
    /// show that letters fill 0–51, digits 52–61, '+' is 62 and '/' is 63, so all 64 possible
    /// values have a character.
    /// </summary>
    private static readonly string Base64Chars = "" +
        "ABCDEFGHIJKLMNOPQRSTUVWXYZ" + // 26
        "abcdefghijklmnopqrstuvwxyz" + // 26 : 52
        "0123456789" +                 // 10 : 62
        "+/";

    // Encodes a 3x8 binary byte array to 4x6 binary byte array and then
    // to text by mapping 6 bit values to characters.
    public static string TextureToBase64(byte[] bytesToEncode)
    {
      // Buffers
      StringBuilder result = new StringBuilder(bytesToEncode.Length + 4);
      // temp holds up to three pending input bytes and base64Code holds the four 6-bit indices
      // produced from them; both buffers are reused for every group.
      byte[] temp = new byte[3];
      byte[] base64Code = new byte[4];
      // Counts how many bytes are waiting in temp. It runs 0 to 3 inside the loop, and after the
      // loop it is 0, 1 or 2, which decides the padding.
      int currentIndex = 0;

      // Iterate the bytes while 3 bytes can be processed as a unit
      foreach (byte element in bytesToEncode)
      {
        // Bytes are collected one at a time, and a group is encoded only once three have arrived.
        temp[currentIndex++] = element;
        if (currentIndex == 3)
        {
          // The interruption check runs once per 3-byte group, so a long channel can be cancelled
          // partway. The exception ends the encoding; when this runs inside WriteRefImage's child
          // tasks, it comes back through task.Wait.
          if (Session.Current.Interrupted)
            throw new CommandInterruptedException(OblaLio.Properties.Resources.UserTermination);
          // Got 3 bytes, do base 64 encoding and start on the next 3 byte block:
          base64Code[0] = (byte)((temp[0] & 0xFC) >> 2);                                //6 top bits of the first byte
          // Worked example: the bytes 0x4D 0x61 0x6E give the indices 19, 22, 5 and 46, which are
          // the characters "TWFu".
          base64Code[1] = (byte)(((temp[0] & 0x03) << 4) + ((temp[1] & 0xF0) >> 4));   //2 bottom bits of the first byte and 4 top bits of the second byte
          base64Code[2] = (byte)(((temp[1] & 0x0F) << 2) + ((temp[2] & 0xC0) >> 6));   //4 bottom bits of the second byte and 2 top bits of the third byte
          base64Code[3] = (byte)(temp[2] & 0x3F);                                       //6 bottom bits of the third byte

          // Append to buffer:
          foreach (byte element2 in base64Code)
            result.Append(Base64Chars[element2]);
          // Resetting the counter starts the next group in temp at index 0; stale bytes left there
          // are overwritten before they are read.
          currentIndex = 0;
        }
      }

      // deal with remainder bytes...
      if (currentIndex > 0)
      {
        // there is more data, but less than 3*8 bits..
        for (int i = currentIndex; i < 3; i++)
          temp[i] = 0;
        // The missing trailing bytes were set to zero just above, so the unused low bits of the
        // last data character are zero.
        base64Code[0] = (byte)((temp[0] & 0xFC) >> 2);                                  //6 top bits of the first byte
        base64Code[1] = (byte)(((temp[0] & 0x03) << 4) + ((temp[1] & 0xF0) >> 4));     //2 bottom bits of the first byte and 4 top bits of the second byte
        base64Code[2] = (byte)(((temp[1] & 0x0F) << 2) + ((temp[2] & 0xC0) >> 6));     //4 bottom bits of the second byte and 2 top bits of the third byte
        base64Code[3] = (byte)(temp[2] & 0x3F);                                         //6 bottom bits of the third byte
        // n leftover bytes need n+1 characters: one byte (8 bits) fills two 6-bit characters, and
        // two bytes (16 bits) fill three.
        for (int i = 0; i < currentIndex + 1; i++)
          result.Append(Base64Chars[base64Code[i]]);
        // Pads the output to four characters: one leftover byte adds "==" and two add "=". Input
        // whose length is a multiple of three never gets here.
        while (currentIndex++ < 3)
          result.Append('=');
      }
      // Empty input skips both blocks and returns an empty string.
      return result.ToString();
    }

    /// <summary>
    /// Writes one texture element whose text content is the base64 data. Null or empty data writes
    /// nothing at all, not even an empty element.
    /// </summary>
    public static void WriteTexture(XmlTextWriter writer, string data,
                  int id, int width, int height, string type, bool tiled)
    {
      if (string.IsNullOrEmpty(data))
        return;

      // All attributes are written before WriteValue, because XmlWriter does not accept attributes
      // once element content has started.
      using (new StartElement(writer, "texture"))
      {
        // Numbers are formatted with InvariantCulture, so the file does not depend on the user's
        // locale.
        writer.WriteAttributeString("id",
          Convert.ToString(id, CultureInfo.InvariantCulture));
        writer.WriteAttributeString("width",
          Convert.ToString(width, CultureInfo.InvariantCulture));
        writer.WriteAttributeString("height",
          Convert.ToString(height, CultureInfo.InvariantCulture));
        writer.WriteAttributeString("depth",
          Convert.ToString(1, CultureInfo.InvariantCulture));
        writer.WriteAttributeString("tiled",
          Convert.ToString(tiled ? 1 : 0, CultureInfo.InvariantCulture));
        // The caller supplies the type; WriteRefImage always passes "grayscale".
        writer.WriteAttributeString("type", type);

        // Base64 output uses only letters, digits, '+', '/' and '=', so none of it needs XML
        // escaping.
        writer.WriteValue(data);
      }
    }

    #endregion

    #region Methods to save textures

    /// <summary>
    /// Decodes the stored image bytes, splits the pixels into red, green, blue and alpha arrays,
    /// base64-encodes the four arrays in parallel, and writes them as four grayscale textures with
    /// the given ids. Pixels are stored row by row, top row first.
    /// </summary>
    public static void WriteRefImage(XmlTextWriter writer, IRefImage refImage, int rId, int gId, int bId, int aId)
    {
      string redContent = null;
      string greenContent = null;
      string blueContent = null;
      string alphaContent = null;
      int width;
      int height;
      // The stored bytes can be in any format Image.FromStream can decode; they are re-encoded
      // below as an in-memory BMP.
      using (Image i = Image.FromStream(new MemoryStream(refImage.Image)))
      using (MemoryStream stream = new MemoryStream())
      {
        i.Save(stream, ImageFormat.Bmp);
        // The stream must be rewound after Save; without this the Bitmap constructor would start
        // reading at the end of the stream.
        stream.Position = 0;
        using (Bitmap bm = new Bitmap(stream))
        {
          // Width and height are copied into locals because the bitmap is disposed before the
          // textures are written.
          width = bm.Width;
          height = bm.Height;
          // Each array holds one byte per pixel. A 100 x 50 image gives 5000 bytes per channel,
          // which encodes to 1667 groups, or 6668 characters.
          byte[] rBytes = new byte[bm.Width * bm.Height];
          byte[] gBytes = new byte[bm.Width * bm.Height];
          byte[] bBytes = new byte[bm.Width * bm.Height];
          byte[] aBytes = new byte[bm.Width * bm.Height];
          // index equals y * width + x, so the arrays are row-major with the top row first,
          // matching the width and height written on each texture.
          int index = 0;
          for (int y = 0; y < bm.Height; y++)
          {
            for (int x = 0; x < bm.Width; x++)
            {
              Color col = bm.GetPixel(x, y);
              rBytes[index] = col.R;
              gBytes[index] = col.G;
              bBytes[index] = col.B;
              aBytes[index] = col.A;
              index++;
            }
          }
          // The parent task starts four child tasks attached to it, so task.Wait returns only when
          // all four encodings have finished. Each child writes its own captured string and only
          // reads its own array.
          Task task = new Task(delegate
            {
              new Task(delegate { redContent = TextureToBase64(rBytes); }, TaskCreationOptions.AttachedToParent).Start();          
              new Task(delegate { greenContent = TextureToBase64(gBytes); }, TaskCreationOptions.AttachedToParent).Start();
              new Task(delegate { blueContent = TextureToBase64(bBytes); }, TaskCreationOptions.AttachedToParent).Start();
              new Task(delegate { alphaContent = TextureToBase64(aBytes); }, TaskCreationOptions.AttachedToParent).Start();
            });
          // The parent is created cold and started explicitly; the calling thread then blocks in
          // Wait.
          task.Start();
          try
          {
            // A failure in any child, such as the interruption exception from TextureToBase64,
            // makes Wait throw an AggregateException.
            task.Wait();
          }
          catch (AggregateException e)
          {
            // The failures of attached children arrive wrapped one level deeper, so
            // v.InnerException is a child's own exception. The first one found is rethrown, which
            // ends the loop.
            foreach (var v in e.InnerExceptions)
              throw v.InnerException;
          }
        }
      }
      // The four channels are written in r, g, b, a order, each under its caller-supplied id, and
      // all share the bitmap's width and height.
      WriteTexture(writer, redContent, rId, width, height, "grayscale", false);
      WriteTexture(writer, greenContent, gId, width, height, "grayscale", false);
      WriteTexture(writer, blueContent, bId, width, height, "grayscale", false);
      WriteTexture(writer, alphaContent, aId, width, height, "grayscale", false);
    }

    /// <summary>
    /// Maps a surface UV on the wrapped face to a 0..1 UV inside the reference image, or returns
    /// null when the point falls outside the image rectangle. On periodic directions the test also
    /// tries the rectangle shifted by one period, which covers images that straddle the seam.
    /// </summary>
    public static ParamUV? GetImageUvFromSurfaceUv(IRefImage refImage, ParamUV facetVertexUv)
    {
      RefImageWrapData wrapData = refImage.WrapData;
      ISurface surface = wrapData.ModelerFace.Surface;
      // Factor converts face UV into image-plane units, separately for U and V.
      double imageDimWidth = wrapData.Factor.U;
      double imageDimHeight = wrapData.Factor.V;

      // get adjusted surface uv
      ParamUV faceVertexUv = facetVertexUv;
      // The UV is adjusted in place against the face box before any scaling.
      RefImageWrapData.AdjustParamUV(ref faceVertexUv, wrapData.FaceBoxUV, surface);

      // convert model uv to image uv (image uv still in image plane local cs)
      double imageU = faceVertexUv.U * imageDimWidth;
      double imageV = faceVertexUv.V * imageDimHeight;

      // On a periodic U the point is moved by one scaled period so it lies within half a period of
      // the image origin. Example: with period 2π and width factor 10 the fixed width is about
      // 62.83; with origin U 0 and imageU 60, the difference 60 exceeds 31.42, so imageU becomes
      // about -2.83.
      if (surface.ParameterizationU.IsPeriodic)
      {
        double imageDimWidthFixed = surface.ParameterizationU.Period * imageDimWidth;
        double diffU = imageU - wrapData.ImageOrigin.U;
        if (diffU > imageDimWidthFixed / 2)
          imageU -= imageDimWidthFixed;
        if (diffU < -imageDimWidthFixed / 2)
          imageU += imageDimWidthFixed;
      }

      // Applies the same half-period shift along V when the V parameterization is periodic.
      if (surface.ParameterizationV.IsPeriodic)
      {
        double imageDimHeightFixed = surface.ParameterizationV.Period * imageDimHeight;
        double diffV = imageV - wrapData.ImageOrigin.V;
        if (diffV > imageDimHeightFixed / 2)
          imageV -= imageDimHeightFixed;
        if (diffV < -imageDimHeightFixed / 2)
          imageV += imageDimHeightFixed;
      }

      // Rotates by the negative image angle about the image origin, undoing the image's rotation.
      // GetSurfaceUvFromImageUv rotates by the positive angle. An angle of exactly 0 skips the
      // trigonometry.
      if (wrapData.ImageAngle != 0)
      {
        double cosAngle = Math.Cos(-wrapData.ImageAngle);
        double sinAngle = Math.Sin(-wrapData.ImageAngle);

        double du = imageU - wrapData.ImageOrigin.U;
        double dv = imageV - wrapData.ImageOrigin.V;

        // normal 2D rotation(anticlockwise) of image vertex around origin
        double rotU = cosAngle * du - sinAngle * dv;
        double rotV = sinAngle * du + cosAngle * dv;

        // apply rotation
        imageU = rotU + wrapData.ImageOrigin.U;
        imageV = rotV + wrapData.ImageOrigin.V;
      }

      // compare with image rect
      faceVertexUv = new ParamUV(imageU, imageV);
      // maxPoint.X is half the face's U span times the width factor, and its dot product with DirX
      // is that same value. distanceToMax is therefore -1 when it is positive and 1 otherwise;
      // distanceToMin is 1 when the matching V value is positive and -1 otherwise.
      Point3D maxPoint = new Point3D((wrapData.FaceBoxUV.IntervalU.High - wrapData.FaceBoxUV.IntervalU.Low) / 2 * imageDimWidth, 0, 0);
      Point3D minPoint = new Point3D(0, (wrapData.FaceBoxUV.IntervalV.High - wrapData.FaceBoxUV.IntervalV.Low) / 2 * imageDimHeight, 0);
      double distanceToMax = Vector.Dot(Direction.DirX, new Vector(maxPoint.X, maxPoint.Y, maxPoint.Z)) > 0 ? -1 : 1;
      double distanceToMin = Vector.Dot(Direction.DirY, new Vector(minPoint.X, minPoint.Y, minPoint.Z)) > 0 ? 1 : -1;
      // calculate width and height of image in 3d space (scale)
      double widthDirSacled = wrapData.FaceBoxUV.IntervalU.Span / wrapData.ImageScale.U / 2 * distanceToMax;
      double heightDirSacled = wrapData.FaceBoxUV.IntervalV.Span / wrapData.ImageScale.V / 2 * distanceToMin;

      // calculate image boundary
      double imageMinX = wrapData.ImageOrigin.U - widthDirSacled;
      double imageMaxX = wrapData.ImageOrigin.U + widthDirSacled;
      double imageMinY = wrapData.ImageOrigin.V - heightDirSacled;
      double imageMaxY = wrapData.ImageOrigin.V + heightDirSacled;

      // get boundary to test, which layout is Left-top, Right-top, Right-bottom, Left-bottom
      BoxUV imageBoundary = new BoxUV(new Interval(imageMinX, imageMaxX), new Interval(imageMinY, imageMaxY));

      // test if point is contained by image boundary or the combinations of image boundary translated by width and/or height
      bool containsFlag = false;
      // test if point is contained by image boundary
      if (imageBoundary.Contains(faceVertexUv))
      {
        containsFlag = true;
      }
      // if surface.ParameterizationU.IsPeriodic, test extended boundary
      else
      {
        // The fixed periods stay 0 on non-periodic directions. The diagonal tests below run only
        // when both directions are periodic, and by then both values have been set.
        double imageDimWidthFixed = 0;
        double imageDimHeightFixed = 0;
        ParamUV faceVertexUvTest;

        // On a periodic U, the point shifted one period left and then one period right is tested.
        if (surface.ParameterizationU.IsPeriodic)
        {
          imageDimWidthFixed = surface.ParameterizationU.Period * imageDimWidth;
          // test left
          faceVertexUvTest = new ParamUV(faceVertexUv.U - imageDimWidthFixed, faceVertexUv.V);
          containsFlag = imageBoundary.Contains(faceVertexUvTest);
          // test right
          if (!containsFlag)
          {
            faceVertexUvTest = new ParamUV(faceVertexUv.U + imageDimWidthFixed, faceVertexUv.V);
            containsFlag = imageBoundary.Contains(faceVertexUvTest);
          }
        }
        // if surface.ParameterizationV.IsPeriodic, test extended boundary
        if (!containsFlag && surface.ParameterizationV.IsPeriodic)
        {
          imageDimHeightFixed = surface.ParameterizationV.Period * imageDimHeight;
          // test bottom
          faceVertexUvTest = new ParamUV(faceVertexUv.U, faceVertexUv.V - imageDimHeightFixed);
          containsFlag = imageBoundary.Contains(faceVertexUvTest);
          // test top
          if (!containsFlag)
          {
            faceVertexUvTest = new ParamUV(faceVertexUv.U, faceVertexUv.V + imageDimHeightFixed);
            containsFlag = imageBoundary.Contains(faceVertexUvTest);
          }
        }
        // if  surface.ParameterizationU.IsPeriodic, surface.ParameterizationV.IsPeriodic, test extended boundary
        if (!containsFlag && surface.ParameterizationU.IsPeriodic && surface.ParameterizationV.IsPeriodic)
        {
          // left bottom
          faceVertexUvTest = new ParamUV(faceVertexUv.U - imageDimWidthFixed, faceVertexUv.V - imageDimHeightFixed);
          containsFlag = imageBoundary.Contains(faceVertexUvTest);
          // right bottom
          if (!containsFlag)
          {
            faceVertexUvTest = new ParamUV(faceVertexUv.U + imageDimWidthFixed, faceVertexUv.V - imageDimHeightFixed);
            containsFlag = imageBoundary.Contains(faceVertexUvTest);
          }
          // left top
          if (!containsFlag)
          {
            faceVertexUvTest = new ParamUV(faceVertexUv.U - imageDimWidthFixed, faceVertexUv.V + imageDimHeightFixed);
            containsFlag = imageBoundary.Contains(faceVertexUvTest);
          }
          // right top
          if (!containsFlag)
          {
            faceVertexUvTest = new ParamUV(faceVertexUv.U + imageDimWidthFixed, faceVertexUv.V + imageDimHeightFixed);
            containsFlag = imageBoundary.Contains(faceVertexUvTest);
          }
        }
      }

      // Null means no copy of the rectangle contains the point; NeedImprintImageOutline relies on
      // this.
      if (!containsFlag)
        return null;

      // calculate surface point that is projected from image point
      Point3D center = new Point3D(wrapData.ImageOrigin.U, wrapData.ImageOrigin.V, 0);
      Direction dirX = (widthDirSacled * Direction.DirX).Direction;
      Direction dirY = (-heightDirSacled * Direction.DirY).Direction;
      Point3D point = Matrix.CreateTransformFromFrameToFrame(new Frame(center, dirX, dirY), Frame.World) * new Point3D(faceVertexUv.U, faceVertexUv.V, 0);

      // calculate [0..1] uv
      point += new Vector(Math.Abs(widthDirSacled), Math.Abs(heightDirSacled), 0);
      point = new Point3D(
        point.X / (2 * Math.Abs(widthDirSacled)),
        point.Y / (2 * Math.Abs(heightDirSacled)),
        0
      );

      return new ParamUV(point.X, point.Y);
    }

    /// <summary>
    /// Maps an image-plane point back to a surface UV on the wrapped face. It rotates by the image
    /// angle about the origin, divides by the face's UV-to-arc-length scales, then adjusts the
    /// result against the face box.
    /// </summary>
    public static ParamUV GetSurfaceUvFromImageUv(IRefImage refImage, ParamUV imageUv)
    {
      RefImageWrapData wrapData = refImage.WrapData;
      IFace face = wrapData.Face.ModelerFace;
      ISurface surface = face.Surface;

      double faceWidth;
      double faceHeight;
      // faceWidth and faceHeight are the UV-to-arc-length scales of the face; dividing by them
      // below turns image-plane lengths back into UV. A zero scale would give an infinite or NaN
      // UV.
      BodyDisplay.CalculateUVToArcLengthScales(face, out faceWidth, out faceHeight);

      // convert image uv to model uv (image uv still in image plane local cs)
      double imageU = imageUv.U;
      double imageV = imageUv.V;

      // Rotates by the positive angle, the opposite sense to GetImageUvFromSurfaceUv; an angle of
      // exactly 0 skips it.
      if (wrapData.ImageAngle != 0)
      {
        double cosAngle = Math.Cos(wrapData.ImageAngle);
        double sinAngle = Math.Sin(wrapData.ImageAngle);
        double du = imageU - wrapData.ImageOrigin.U;
        double dv = imageV - wrapData.ImageOrigin.V;
        double rotU = cosAngle * du - sinAngle * dv;
        double rotV = sinAngle * du + cosAngle * dv;
        imageU = rotU + wrapData.ImageOrigin.U;
        imageV = rotV + wrapData.ImageOrigin.V;
      }

      imageU /= faceWidth;
      imageV /= faceHeight;

      // get adjusted surface uv
      ParamUV faceVertexUv = new ParamUV(imageU, imageV);
      // The same face-box adjustment as the other direction, applied to the unscaled UV.
      RefImageWrapData.AdjustParamUV(ref faceVertexUv, wrapData.FaceBoxUV, surface);
      return faceVertexUv;
    }

    /// <summary>
    /// Builds a surface spline from startPnt to endPnt. minPnt is not passed to the spline; on
    /// periodic directions it only decides which way round the seam the curve goes.
    /// </summary>
    private static ITrimmedCurve CreateSplineUv(IRefImage refImage, ParamUV startPnt, ParamUV minPnt, ParamUV endPnt)
    {
      ISurface surface = refImage.WrapData.Face.ModelerFace.Surface;

      double u1 = startPnt.U;
      double v1 = startPnt.V;
      double u2 = minPnt.U;
      double v2 = minPnt.V;
      double u3 = endPnt.U;
      double v3 = endPnt.V;

      // wraping
      if (surface.ParameterizationU.IsPeriodic)
      {
        // All three values are clamped into the parameter range so they can be compared directly.
        u1 = surface.ParameterizationU.ClampMin(u1);
        u2 = surface.ParameterizationU.ClampMin(u2);
        u3 = surface.ParameterizationU.ClampMin(u3);
        // If start→middle and middle→end run in opposite directions, the end is moved by one
        // period so the curve passes through the middle. Example, period 10: 8, 9, 1 moves 1 to
        // 11, and 1, 9, 8 moves 8 to -2. When start equals middle, d is 0 and the end is
        // unchanged.
        if (Math.Sign(u2 - u1) != Math.Sign(u3 - u2))
        {
          double d = Math.Sign(u2 - u1);
          if (Math.Sign(u2 - u1) == Math.Sign(u3 - u1))
            d = -d;
          u3 += d * surface.ParameterizationU.Period;
        }
      }

      if (surface.ParameterizationV.IsPeriodic)
      {
        v1 = surface.ParameterizationV.ClampMin(v1);
        v2 = surface.ParameterizationV.ClampMin(v2);
        v3 = surface.ParameterizationV.ClampMin(v3);
        // Applies the same seam rule along V.
        if (Math.Sign(v2 - v1) != Math.Sign(v3 - v2))
        {
          double d = Math.Sign(v2 - v1);
          if (Math.Sign(v2 - v1) == Math.Sign(v3 - v1))
            d = -d;
          v3 += d * surface.ParameterizationV.Period;
        }
      }

      // Only the adjusted start and end go to the modeler; the spline is built on the face's
      // surface.
      return DefaultModeler.Modeler.CreateSplineUV(new ParamUV(u1, v1), new ParamUV(u3, v3), surface);
    }

    /// <summary>
    /// Returns the image rectangle as four surface splines. Eight image points (corners and edge
    /// midpoints) are mapped to surface UV, and each edge is built from its two corners with its
    /// midpoint steering the wrap. This uses arc-length scales where GetImageUvFromSurfaceUv uses
    /// wrapData.Factor.
    /// </summary>
    public static IList<ITrimmedCurve> GetImageOutline(IRefImage refImage)
    {
      RefImageWrapData wrapData = refImage.WrapData;

      double faceWidth;
      double faceHeight;
      BodyDisplay.CalculateUVToArcLengthScales(wrapData.Face.ModelerFace, out faceWidth, out faceHeight);

      // The signs and half extents are derived the same way as in GetImageUvFromSurfaceUv, with
      // faceWidth and faceHeight as the scales.
      Point3D maxPoint = new Point3D((wrapData.FaceBoxUV.IntervalU.High - wrapData.FaceBoxUV.IntervalU.Low) / 2 * faceWidth, 0, 0);
      Point3D minPoint = new Point3D(0, (wrapData.FaceBoxUV.IntervalV.High - wrapData.FaceBoxUV.IntervalV.Low) / 2 * faceHeight, 0);
      double distanceToMax = Vector.Dot(Direction.DirX, new Vector(maxPoint.X, maxPoint.Y, maxPoint.Z)) > 0 ? -1 : 1;
      double distanceToMin = Vector.Dot(Direction.DirY, new Vector(minPoint.X, minPoint.Y, minPoint.Z)) > 0 ? 1 : -1;
      double widthDirSacled = wrapData.FaceBoxUV.IntervalU.Span / wrapData.ImageScale.U / 2 * distanceToMax;
      double heightDirSacled = wrapData.FaceBoxUV.IntervalV.Span / wrapData.ImageScale.V / 2 * distanceToMin;

      double imageMinX = wrapData.ImageOrigin.U - widthDirSacled;
      double imageMaxX = wrapData.ImageOrigin.U + widthDirSacled;
      double imageMinY = wrapData.ImageOrigin.V - heightDirSacled;
      double imageMaxY = wrapData.ImageOrigin.V + heightDirSacled;

      // get boundary layout
      ParamUV refLeft = GetSurfaceUvFromImageUv(refImage, new ParamUV(imageMinX, (imageMinY + imageMaxY) / 2));
      ParamUV refLeftTop = GetSurfaceUvFromImageUv(refImage, new ParamUV(imageMinX, imageMaxY));
      ParamUV refTop = GetSurfaceUvFromImageUv(refImage, new ParamUV((imageMinX + imageMaxX) / 2, imageMaxY));
      ParamUV refRightTop = GetSurfaceUvFromImageUv(refImage, new ParamUV(imageMaxX, imageMaxY));
      ParamUV refRight = GetSurfaceUvFromImageUv(refImage, new ParamUV(imageMaxX, (imageMinY + imageMaxY) / 2));
      ParamUV refRightBottom = GetSurfaceUvFromImageUv(refImage, new ParamUV(imageMaxX, imageMinY));
      ParamUV refBottom = GetSurfaceUvFromImageUv(refImage, new ParamUV((imageMinX + imageMaxX) / 2, imageMinY));
      ParamUV refLeftBottom = GetSurfaceUvFromImageUv(refImage, new ParamUV(imageMinX, imageMinY));

      // create new curves
      List<ITrimmedCurve> newCurves = new List<ITrimmedCurve>();
      // The edges run right, top, left, then bottom, and each curve starts at the previous curve's
      // end, so the four form a closed loop.
      newCurves.Add(CreateSplineUv(refImage, refRightBottom, refRight, refRightTop));
      newCurves.Add(CreateSplineUv(refImage, refRightTop, refTop, refLeftTop));
      newCurves.Add(CreateSplineUv(refImage, refLeftTop, refLeft, refLeftBottom));
      newCurves.Add(CreateSplineUv(refImage, refLeftBottom, refBottom, refRightBottom));

      return newCurves;
    }

    /// <summary>
    /// Returns true as soon as one corner of the face's UV box maps outside the image, and false
    /// when every corner lands inside it.
    /// </summary>
    public static bool NeedImprintImageOutline(IRefImage refImage)
    {
      RefImageWrapData wrapData = refImage.WrapData;
      BoxUV refImageOutbox = wrapData.Face.ModelerFace.BoxUV;
      foreach (ParamUV parmUV in refImageOutbox.WalkCorners)
      {
        ParamUV? imageUV = GetImageUvFromSurfaceUv(refImage, parmUV);
        if (!imageUV.HasValue)
          return true;
      }
      return false;
    }
    #endregion

    #region Constellation
    /// <summary>
    /// Writes a constellation with an id and a name metadata entry, then one instance per part
    /// occurrence with its rotation and translation. After those come transform-free instances for
    /// each facets writer and each reference image.
    /// </summary>
    public static void WriteConstellation(AmfWriter amfWriter, int id, string name, double lengthFactor, IList<IPartOcc> partOccs,
      IList<IFacetsAmfWriter> facetsAmfWriters, IList<IRefImage> refImages, IDictionary<IPart, int> partToIds)
    {
      XmlTextWriter writer = amfWriter.Writer;
      using (new StartElement(writer, "constellation"))
      {
        writer.WriteAttributeString("id",
          id.ToString(CultureInfo.InvariantCulture));
        WriteMetadata(writer, "name", name);

        foreach (IPartOcc occurrence in partOccs)
        {
          using (new StartElement(writer, "instance"))
          {
            // The child master's id may be allocated here, before its own constellation exists.
            // Because partToIds is shared, TraverseAssembly later reuses that id when it writes
            // the child, so the reference and the definition match.
            int partMasterId = GetPartId(amfWriter, occurrence.Master, partToIds);
            writer.WriteAttributeString("objectid",
              partMasterId.ToString(CultureInfo.InvariantCulture));

            double deltax;
            double deltay;
            double deltaz;
            double rx;
            double ry;
            double rz;
            // Rotations come out in degrees and the translation is multiplied by lengthFactor.
            ConvertTransform(occurrence.TransformFromMaster, lengthFactor, out deltax, out deltay, out deltaz, out rx, out ry, out rz);
            // Rotation elements are written before translation elements, and zero components are
            // left out.
            WriteRotation(writer, rx, ry, rz);
            WriteTranslation(writer, deltax, deltay, deltaz);
          }
        }

        // A null list, which TraverseAssembly passes when the master has no facets entry, writes
        // no facet instances.
        if (facetsAmfWriters != null)
        {
          foreach (IFacetsAmfWriter facetsAmfWriter in facetsAmfWriters)
          {
            using (new StartElement(writer, "instance"))
            {
              writer.WriteAttributeString("objectid",
                  facetsAmfWriter.Id.ToString(CultureInfo.InvariantCulture));
            }
          }
        }

        if (refImages != null)
        {
          foreach (IRefImage refImage in refImages)
          {
            using (new StartElement(writer, "instance"))
            {
              // refImage.Id must have a value; an empty nullable throws InvalidOperationException
              // here.
              writer.WriteAttributeString("objectid",
                  refImage.Id.Value.ToString(CultureInfo.InvariantCulture));
            }
          }
        }
      }
    }

    /// <summary>
    /// Returns the id already stored for the master, or takes the next id from amfWriter and
    /// records it, so repeated calls for one master always agree.
    /// </summary>
    private static int GetPartId(AmfWriter amfWriter, IPart partMaster,
      IDictionary<IPart, int> partToIds)
    {
      int partMasterId;
      if (partToIds.ContainsKey(partMaster))
        partToIds.TryGetValue(partMaster, out partMasterId);
      else
      {
        partMasterId = amfWriter.GetNextId();
        partToIds.Add(partMaster, partMasterId);
      }
      return partMasterId;
    }

    /// <summary>
    /// Depth-first export of an assembly. It collects the master's occurrences, its facets writers
    /// and those reference images that have no wrap data and are listed in refImageObjects, writes
    /// the constellation, marks the master processed and then recurses into each occurrence's
    /// master.
    /// </summary>
    public static void TraverseAssembly(AmfWriter amfWriter, IPart partMaster, double lengthFactor,
      IDictionary<IPart, IList<IFacetsAmfWriter>> partToFacetsWriters, IList<IRefImage> refImageObjects, IList<IPart> processedParts,
      IDictionary<IPart, int> partToIds)
    {
      // A master used by several occurrences is written once; the linear List.Contains is the only
      // guard.
      if (processedParts.Contains(partMaster))
        return;

      IList<IPartOcc> partOccs = new List<IPartOcc>();

      foreach (IComponent component in partMaster.Components)
      {
        IPartOcc occurrence = component.SourceOccurrence;
        if (occurrence != null)
        {
          // An occurrence is dropped only when it is both an unfolded sheet-metal part and
          // concealed inside the root part; all others are kept.
          if (!SheetMetalHelper.IsUnfoldedSheetMetalPart(occurrence) ||
              !occurrence.IsConcealedInside(occurrence.Parent.RootPart))
          {
            partOccs.Add(occurrence);
          }
        }
      }

      // Collect facets for master
      IList<IFacetsAmfWriter> facetsAmfWriters = null;
      // When there is no entry, facetsAmfWriters stays null, and WriteConstellation accepts that.
      if (partToFacetsWriters.ContainsKey(partMaster))
        partToFacetsWriters.TryGetValue(partMaster, out facetsAmfWriters);
      // Collet RI for master
      IList<IRefImage> refImages = new List<IRefImage>();
      foreach (IRefImage refImage in partMaster.RefImages)
      {
        // Only reference images without wrap data that are also in the export list become
        // instances here.
        if (refImage.WrapData == null && refImageObjects.Contains(refImage))
          refImages.Add(refImage);
      }

      int partId = GetPartId(amfWriter, partMaster, partToIds);

      // Write master
      WriteConstellation(amfWriter, partId, CaptionHelper.GetName(partMaster, true), lengthFactor,
        partOccs, facetsAmfWriters, refImages, partToIds);
      // The master is marked before recursion, so if it is reached again below itself it is
      // skipped rather than written twice.
      processedParts.Add(partMaster);
      // Traverse occurrences in master
      foreach (IPartOcc occurrence in partOccs)
        TraverseAssembly(amfWriter, occurrence.Master, lengthFactor, partToFacetsWriters, refImageObjects, processedParts, partToIds);
    }

    /// <summary>
    /// Creates fresh processed-part and id state for each export, so ids and skips never carry over
    /// between calls.
    /// </summary>
    public static void TraverseRootAssembly(AmfWriter amfWriter, IPart rootPartMaster, double lengthFactor,
      IDictionary<IPart, IList<IFacetsAmfWriter>> partToFacetsWriters, IList<IRefImage> refImageObjects)
    {
      IList<IPart> processedParts = new List<IPart>();
      IDictionary<IPart, int> partToIds = new Dictionary<IPart, int>();

      TraverseAssembly(amfWriter, rootPartMaster, lengthFactor, partToFacetsWriters, refImageObjects, processedParts, partToIds);
    }
    #endregion

    #region Transformation Matrix
    /// <summary>
    /// Builds a matrix from the rx, ry, rz and delta children of element. Missing children count as
    /// 0; angles are read in degrees and translations are multiplied by lengthFactor.
    /// </summary>
    public static Matrix GetTransform(XmlElement element, double lengthFactor)
    {
      double rx;
      double ry;
      double rz;
      ReadRotation(element, out rx, out ry, out rz);
      rx = AngleHelper.ToRadians(rx);
      ry = AngleHelper.ToRadians(ry);
      rz = AngleHelper.ToRadians(rz);

      double deltax;
      double deltay;
      double deltaz;
      ReadTranslation(element, out deltax, out deltay, out deltaz);
      deltax *= lengthFactor;
      deltay *= lengthFactor;
      deltaz *= lengthFactor;

      // Each rotation is about a world axis through the origin.
      Matrix transX = Matrix.CreateRotationAboutAxis(Line.Create(Point3D.Origin, Direction.DirX), rx);
      Matrix transY = Matrix.CreateRotationAboutAxis(Line.Create(Point3D.Origin, Direction.DirY), ry);
      Matrix transZ = Matrix.CreateRotationAboutAxis(Line.Create(Point3D.Origin, Direction.DirZ), rz);

      // In the product, the rightmost factor acts first on a point: rotation about X, then Y, then
      // Z, then the translation.
      return Matrix.CreateTranslation(deltax, deltay, deltaz) * transZ * transY * transX;
    }

    /// <summary>
    /// Splits a transform into X, Y and Z angles in degrees plus a translation multiplied by
    /// lengthFactor. angleY comes from how far the rotated X axis tilts from world Z; angleZ and
    /// angleX are then measured after removing the earlier rotations.
    /// </summary>
    public static void ConvertTransform(Matrix transform, double lengthFactor, out double deltax, out double deltay, out double deltaz, out double rx, out double ry, out double rz)
    {
      Matrix rot = transform.RotationElement;

      double angleVert;
      // angleVert runs from 0 to π. At or above π/2, angleY = angleVert - π/2; below it, angleY =
      // 3π/2 - angleVert. Example: identity gives π/2, so angleY is 0; rotated X along -Z gives π,
      // so angleY is π/2.
      Vector.TryGetAngleBetween(Direction.DirZ, rot.DirX, out angleVert);
      double angleY = angleVert >= Math.PI / 2 ? angleVert - Math.PI / 2 : (3 * Math.PI / 2) - angleVert;

      // Rotates world X about world Y by angleY.
      Direction dirZAfterYRot = Direction.DirY.RotateVector(Direction.DirX.UnitVector, angleY).Direction;
      double angleZ;
      double angleX;

      // When rotated X is parallel to Z, rotations about X and Z cannot be told apart, so all of
      // it goes into angleZ, measured from Y to rotated Y viewed along Z, and angleX is 0.
      if (Direction.DirZ.IsParallelTo(rot.DirX))
      {
        Vector.TryGetAngleClockwiseViewedInDir(Direction.DirY, rot.DirY, Direction.DirZ, out angleZ);
        angleX = 0;
      }
      else
      {
        // angleZ is measured between the projections onto the XY plane. The Z rotation and then
        // the Y rotation are undone on rotated Y, and angleX is what remains, measured from world
        // Y viewed along X.
        Vector.TryGetAngleClockwiseViewedInDir(dirZAfterYRot.RemoveComponent(Direction.DirZ), rot.DirX.RemoveComponent(Direction.DirZ), Direction.DirZ, out angleZ);
        Direction dirYAfterZRot = Direction.DirZ.RotateVector(rot.DirY.UnitVector, -angleZ).Direction;
        Direction dirXAfterYRot = Direction.DirY.RotateVector(dirYAfterZRot.UnitVector, -angleY).Direction;
        Vector.TryGetAngleClockwiseViewedInDir(Direction.DirY, dirXAfterYRot, Direction.DirX, out angleX);
      }

      rx = AngleHelper.ToDegrees(angleX);
      ry = AngleHelper.ToDegrees(angleY);
      rz = AngleHelper.ToDegrees(angleZ);

      // The translation is only scaled; it is not affected by the rotation decomposition.
      deltax = transform.Translation.X * lengthFactor;
      deltay = transform.Translation.Y * lengthFactor;
      deltaz = transform.Translation.Z * lengthFactor;
    }

    /// <summary>
    /// Missing children leave the value at 0, matching WriteTranslation, which skips zeros. Text is
    /// parsed with InvariantCulture, so malformed text throws FormatException.
    /// </summary>
    public static void ReadTranslation(XmlElement element, out double x, out double y,
      out double z)
    {
      x = y = z = 0.0;
      if (element["deltax"] != null)
        x = Convert.ToDouble(element["deltax"].InnerText, CultureInfo.InvariantCulture);
      if (element["deltay"] != null)
        y = Convert.ToDouble(element["deltay"].InnerText, CultureInfo.InvariantCulture);
      if (element["deltaz"] != null)
        z = Convert.ToDouble(element["deltaz"].InnerText, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// An exact zero, including -0.0, which compares equal to 0.0, writes no element.
    /// </summary>
    public static void WriteTranslation(XmlTextWriter writer, double x, double y,
      double z)
    {
      if (x != 0.0)
      {
        using (new StartElement(writer, "deltax"))
        {
          writer.WriteValue(x);
        }
      }
      if (y != 0.0)
      {
        using (new StartElement(writer, "deltay"))
        {
          writer.WriteValue(y);
        }
      }
      if (z != 0.0)
      {
        using (new StartElement(writer, "deltaz"))
        {
          writer.WriteValue(z);
        }
      }
    }

    /// <summary>
    /// Reads the rotation children in degrees; a missing one counts as 0, the mirror of
    /// WriteRotation.
    /// </summary>
    public static void ReadRotation(XmlElement element, out double rx, out double ry,
      out double rz)
    {
      rx = ry = rz = 0.0;
      if (element["rx"] != null)
        rx = Convert.ToDouble(element["rx"].InnerText, CultureInfo.InvariantCulture);
      if (element["ry"] != null)
        ry = Convert.ToDouble(element["ry"].InnerText, CultureInfo.InvariantCulture);
      if (element["rz"] != null)
        rz = Convert.ToDouble(element["rz"].InnerText, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Zero angles are omitted, so the identity rotation writes nothing.
    /// </summary>
    public static void WriteRotation(XmlTextWriter writer, double rx, double ry,
      double rz)
    {
      if (rx != 0.0)
      {
        using (new StartElement(writer, "rx"))
        {
          writer.WriteValue(rx);
        }
      }
      if (ry != 0.0)
      {
        using (new StartElement(writer, "ry"))
        {
          writer.WriteValue(ry);
        }
      }
      if (rz != 0.0)
      {
        using (new StartElement(writer, "rz"))
        {
          writer.WriteValue(rz);
        }
      }
    }

    /// <summary>
    /// All three scale components are always written, even when they are 1 or 0.
    /// </summary>
    public static void WriteScale(XmlTextWriter writer, double sx, double sy,
      double sz)
    {
      using (new StartElement(writer, "sx"))
      {
        writer.WriteValue(sx);
      }
      using (new StartElement(writer, "sy"))
      {
        writer.WriteValue(sy);
      }
      using (new StartElement(writer, "sz"))
      {
        writer.WriteValue(sz);
      }
    }
    #endregion

    #region Object
    /// <summary>
    /// Reads one object: its id attribute, the first non-empty "name" metadata, an optional color,
    /// and the mesh. The mesh must have vertices and volume children. Triangles from the first
    /// volume are expanded into a flat list, three vertices per triangle.
    /// </summary>
    public static void ReadObject(XmlElement objectElement,
      out IList<FaceVertex> bodyVertices, out int bodyId, out string bodyName, out Color? bodyColor)
    {
      bodyId = Convert.ToInt32(
          objectElement.GetAttribute("id"), CultureInfo.InvariantCulture);
      
      // Get vertices from xml
      XmlElement meshElement = objectElement["mesh"];

      bodyName = null;
      // The loop stops at the first name metadata with a value; later ones are ignored.
      foreach (XmlElement metadataElement in GetChildElements(objectElement, "metadata"))
      {
        string name, value;
        ReadMetadata(metadataElement, out name, out value);
        if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value) && name == "name")
        {
          bodyName = value;
          break;
        }
      }

      bodyColor = null;
      // An absent color element leaves bodyColor null.
      XmlElement colorElement = objectElement["color"];
      if (colorElement != null)
      {
        bodyColor = ReadColor(colorElement);
      }

      XmlElement verticesElement = meshElement["vertices"];
      // The XmlElement indexer returns the first child with that name, so only the first volume's
      // triangles are read.
      XmlElement triangleElement = meshElement["volume"];

      IList<FaceVertex> faceVertices = new List<FaceVertex>();
      foreach (XmlElement vertexElement in GetChildElements(verticesElement, "vertex"))
      {
        Point3D position;
        Direction? dir;
        ReadVertex(vertexElement, out position, out dir);
        // A vertex without a normal gets Direction.Zero.
        faceVertices.Add(new FaceVertex(position, dir ?? Direction.Zero));
      }

      // Make vertex array containing unwelded triangles eg. {0, 1, 2, 2, 3, 4, 5, 6, 5}
      bodyVertices = new List<FaceVertex>();
      foreach (XmlElement triangle in GetChildElements(triangleElement, "triangle"))
      {
        int v1;
        int v2;
        int v3;
        ReadTriangle(triangle, out v1, out v2, out v3);

        // The indices are zero-based positions in vertex order. Triangles (0,1,2) and (2,1,3) give
        // six entries, with vertices 1 and 2 each appearing twice. An index past the end throws
        // ArgumentOutOfRangeException.
        bodyVertices.Add(faceVertices[v1]);
        bodyVertices.Add(faceVertices[v2]);
        bodyVertices.Add(faceVertices[v3]);
      }
    }

    public static void ReadMetadata(XmlElement element, out string name, out string value)
    {
      // The metadata's type attribute is its name; GetAttribute returns an empty string when the
      // attribute is absent.
      name = element.GetAttribute("type");
      value = element.InnerText;
    }

    /// <summary>
    /// An empty or null name writes nothing; the value is written as escaped text.
    /// </summary>
    public static void WriteMetadata(XmlTextWriter writer, string name, string value)
    {
      if (string.IsNullOrEmpty(name))
        return;

      using (new StartElement(writer, "metadata"))
      {
        writer.WriteAttributeString("type", name);
        writer.WriteString(value);
      }
    }

    /// <summary>
    /// MaterialFluid is the metadata type for the material's IsFluid flag, and
    /// MaterialDensitySymbol is the unit appended to the density value.
    /// </summary>
    public static readonly string MaterialFluid = "Fluid";
    public static readonly string MaterialDensitySymbol = "kg/m^3";
    /// <summary>
    /// Writes a material with its id, a Fluid flag and one metadata entry per property type that
    /// has a value. A null or default material writes nothing.
    /// </summary>
    public static void WriteMaterial(XmlTextWriter writer, IMaterial material)
    {
      if (material == null || material.IsDefaultMaterial)
        return;

      using (new StartElement(writer, "material"))
      {
        writer.WriteAttributeString("id",
          material.Id.Value.ToString(CultureInfo.InvariantCulture));

        WriteMetadata(writer, MaterialFluid,
          Convert.ToString(material.IsFluid, CultureInfo.InvariantCulture));

        // Every enum value is visited in value order. A property found in the material wins; a
        // missing Name falls back to material.Name, a missing Density falls back to
        // material.Density, and any other missing property is skipped.
        foreach (MaterialPropertyType mpt in Enum.GetValues(typeof(MaterialPropertyType)))
        {
          MaterialProperty mp = material.MaterialProperties.GetProperty(
            MaterialLibraryPropertyList.GetTechnicalMaterialPropertyName(mpt));
          string mptName = Enum.GetName(typeof(MaterialPropertyType), mpt);
          if (mp != null)
          {
            WriteMetadata(writer, mptName, mp.FullValue);
          }
          else if (mpt == MaterialPropertyType.Name)
          {
            WriteMetadata(writer, mptName, material.Name);
          }
          else if (mpt == MaterialPropertyType.Density)
          {
            //'Density' is a special one. It doesn't use the general 'MaterialProperty' system... so we 
            //need to build the metadata string ourselves:
            string propertyValue = Convert.ToString(material.Density, CultureInfo.InvariantCulture)
              + " " + MaterialDensitySymbol;
            WriteMetadata(writer, mptName, propertyValue);
          }
        }
      }
    }

    /// <summary>
    /// Returns only the direct child elements whose name matches exactly, including case, skipping
    /// text and comment nodes; the list is empty when nothing matches.
    /// </summary>
    public static IList<XmlElement> GetChildElements(XmlElement parentElement, string amfFileTag)
    {
      IList<XmlElement> childElements = new List<XmlElement>();
      foreach (XmlNode node in parentElement.ChildNodes)
      {
        if (node.NodeType == XmlNodeType.Element)
        {
          XmlElement childElement = node as XmlElement;
          if (childElement.Name == amfFileTag)
          {
            childElements.Add(childElement);
          }
        }
      }
      return childElements;
    }

    /// <summary>
    /// Matching ignores case and uses the invariant culture. Null, empty or unknown unit names fall
    /// back to Millimetres, and both "micrometer" and "micron" map to Microns.
    /// </summary>
    public static LengthType GetLengthType(string units)
    {
      LengthType lengthType = LengthType.Millimetres;
      if (string.Compare(units, "feet", true, CultureInfo.InvariantCulture) == 0)
        lengthType = LengthType.Feet;
      else if (string.Compare(units, "inch", true, CultureInfo.InvariantCulture) == 0)
        lengthType = LengthType.Inches;
      else if (string.Compare(units, "meter", true, CultureInfo.InvariantCulture) == 0)
        lengthType = LengthType.Metres;
      else if (string.Compare(units, "millimeter", true, CultureInfo.InvariantCulture) == 0)
        lengthType = LengthType.Millimetres;
      else if (string.Compare(units, "micrometer", true, CultureInfo.InvariantCulture) == 0 || string.Compare(units, "micron", true, CultureInfo.InvariantCulture) == 0)
        lengthType = LengthType.Microns;
      return lengthType;
    }

    /// <summary>
    /// Inverse of GetLengthType for the five supported units; Microns is written as "micrometer".
    /// Any other LengthType returns null.
    /// </summary>
    public static string GetUnitsString(LengthType lengthType)
    {
      string amfFileUnits = null;
      switch (lengthType)
      {
        case LengthType.Feet:
          amfFileUnits = "feet";
          break;
        case LengthType.Inches:
          amfFileUnits = "inch";
          break;
        case LengthType.Metres:
          amfFileUnits = "meter";
          break;
        case LengthType.Millimetres:
          amfFileUnits = "millimeter";
          break;
        case LengthType.Microns:
          amfFileUnits = "micrometer";
          break;
      }

      return amfFileUnits;
    }
    #endregion

    #region Vertex
    /// <summary>
    /// The x, y and z children are all required; a missing one throws NullReferenceException.
    /// </summary>
    public static Point3D ReadCoordinates(XmlElement element)
    {
      double x = Convert.ToDouble(element["x"].InnerText, CultureInfo.InvariantCulture);
      double y = Convert.ToDouble(element["y"].InnerText, CultureInfo.InvariantCulture);
      double z = Convert.ToDouble(element["z"].InnerText, CultureInfo.InvariantCulture);

      return new Point3D(x, y, z);
    }

    public static void WriteCoordinates(XmlTextWriter writer, Point3D position)
    {
      using (new StartElement(writer, "coordinates"))
      {
        using (new StartElement(writer, "x"))
        {
          writer.WriteValue(position.X);
        }
        using (new StartElement(writer, "y"))
        {
          writer.WriteValue(position.Y);
        }
        using (new StartElement(writer, "z"))
        {
          writer.WriteValue(position.Z);
        }
      }
    }

    /// <summary>
    /// The nx, ny and nz children are all required, in the same way as coordinates.
    /// </summary>
    public static Direction ReadNormal(XmlElement element)
    {
      double nx = Convert.ToDouble(element["nx"].InnerText, CultureInfo.InvariantCulture);
      double ny = Convert.ToDouble(element["ny"].InnerText, CultureInfo.InvariantCulture);
      double nz = Convert.ToDouble(element["nz"].InnerText, CultureInfo.InvariantCulture);

      return new Direction(nx, ny, nz);
    }

    /// <summary>
    /// A null normal writes no element, and ReadVertex then reads the normal back as null.
    /// </summary>
    public static void WriteNormal(XmlTextWriter writer, Direction? normal)
    {
      if (normal == null)
        return;

      using (new StartElement(writer, "normal"))
      {
        using (new StartElement(writer, "nx"))
        {
          writer.WriteValue(normal.Value.X);
        }
        using (new StartElement(writer, "ny"))
        {
          writer.WriteValue(normal.Value.Y);
        }
        using (new StartElement(writer, "nz"))
        {
          writer.WriteValue(normal.Value.Z);
        }
      }
    }

    public static void ReadVertex(XmlElement element, out Point3D position, out Direction? normal)
    {
      // The coordinates child is required; the normal child is optional.
      position = ReadCoordinates(element["coordinates"]);

      normal = null;
      if (element["normal"] != null)
        normal = ReadNormal(element["normal"]);
    }

    /// <summary>
    /// Coordinates are written before the normal, in the same child order ReadVertex reads.
    /// </summary>
    public static void WriteVertex(XmlTextWriter writer, Point3D position,
      Direction? normal)
    {
      using (new StartElement(writer, "vertex"))
      {
        WriteCoordinates(writer, position);
        WriteNormal(writer, normal);
      }
    }

    /// <summary>
    /// Writes an edge as two vertex indices, with no validation.
    /// </summary>
    public static void WriteEdge(XmlTextWriter writer, int v1, int v2)
    {
      using (new StartElement(writer, "edge"))
      {
        using (new StartElement(writer, "v1"))
        {
          writer.WriteValue(v1);
        }
        using (new StartElement(writer, "v2"))
        {
          writer.WriteValue(v2);
        }
      }
    }
    #endregion

    #region Color
    /// <summary>
    /// Components in the 0..1 range are scaled by 255 and truncated, so 0.5 becomes 127. A value
    /// outside 0..1 gives a byte outside 0..255, and Color.FromArgb throws ArgumentException.
    /// </summary>
    public static Color ReadColor(XmlElement element)
    {
      double r = Convert.ToDouble(element["r"].InnerText, CultureInfo.InvariantCulture);
      double g = Convert.ToDouble(element["g"].InnerText, CultureInfo.InvariantCulture);
      double b = Convert.ToDouble(element["b"].InnerText, CultureInfo.InvariantCulture);
      double a = Convert.ToDouble(element["a"].InnerText, CultureInfo.InvariantCulture);
      return Color.FromArgb((int)(a * 255), (int)(r * 255), (int)(g * 255), (int)(b * 255));
    }

    /// <summary>
    /// Each byte is divided by 255.0, so components come out in the 0..1 range ReadColor expects.
    /// </summary>
    public static void WriteColor(XmlTextWriter writer, Color color)
    {
      using (new StartElement(writer, "color"))
      {
        using (new StartElement(writer, "r"))
        {
          writer.WriteValue(color.R / 255.0);
        }
        using (new StartElement(writer, "g"))
        {
          writer.WriteValue(color.G / 255.0);
        }
        using (new StartElement(writer, "b"))
        {
          writer.WriteValue(color.B / 255.0);
        }
        using (new StartElement(writer, "a"))
        {
          writer.WriteValue(color.A / 255.0);
        }
      }
    }
    #endregion
    #region Triangle
    /// <summary>
    /// The v1, v2 and v3 children are all required; non-numeric text throws FormatException.
    /// </summary>
    public static void ReadTriangle(XmlElement element, out int v1, out int v2, out int v3)
    {
      v1 = Convert.ToInt32(element["v1"].InnerText, CultureInfo.InvariantCulture);
      v2 = Convert.ToInt32(element["v2"].InnerText, CultureInfo.InvariantCulture);
      v3 = Convert.ToInt32(element["v3"].InnerText, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Children are written in the order color, v1, v2, v3, then one texmap per entry. A null color
    /// or null list leaves that part out.
    /// </summary>
    public static void WriteTriangle(XmlTextWriter writer, int v1, int v2, int v3, Color? color, IList<TextureMap> texmaps)
    {
      using (new StartElement(writer, "triangle"))
      {
        if (color != null)
          WriteColor(writer, color.Value);
        using (new StartElement(writer, "v1"))
        {
          writer.WriteValue(v1);
        }
        using (new StartElement(writer, "v2"))
        {
          writer.WriteValue(v2);
        }
        using (new StartElement(writer, "v3"))
        {
          writer.WriteValue(v3);
        }
        if (texmaps != null)
        {
          foreach (TextureMap texmap in texmaps)
            WriteTexmap(writer, texmap);
        }
      }

    }

    /// <summary>
    /// The red, green and blue texture ids are always written, and the alpha id only when it has a
    /// value. The u and v coordinates are always written; the w coordinates only when present.
    /// </summary>
    public static void WriteTexmap(XmlTextWriter writer, TextureMap texmap)
    {
      using (new StartElement(writer, "texmap"))
      {
        writer.WriteAttributeString("rtexid", Convert.ToString(texmap.Rtexid, CultureInfo.InvariantCulture));
        writer.WriteAttributeString("gtexid", Convert.ToString(texmap.Gtexid, CultureInfo.InvariantCulture));
        writer.WriteAttributeString("btexid", Convert.ToString(texmap.Btexid, CultureInfo.InvariantCulture));
        if (texmap.Atexid != null)
          writer.WriteAttributeString("atexid", Convert.ToString(texmap.Atexid.Value, CultureInfo.InvariantCulture));

        using (new StartElement(writer, "utex1"))
        {
          writer.WriteValue(texmap.Utex1);
        }
        using (new StartElement(writer, "utex2"))
        {
          writer.WriteValue(texmap.Utex2);
        }
        using (new StartElement(writer, "utex3"))
        {
          writer.WriteValue(texmap.Utex3);
        }

        using (new StartElement(writer, "vtex1"))
        {
          writer.WriteValue(texmap.Vtex1);
        }
        using (new StartElement(writer, "vtex2"))
        {
          writer.WriteValue(texmap.Vtex2);
        }
        using (new StartElement(writer, "vtex3"))
        {
          writer.WriteValue(texmap.Vtex3);
        }

        if (texmap.Wtex1.HasValue)
        {
          using (new StartElement(writer, "wtex1"))
          {
            writer.WriteValue(texmap.Wtex1.Value);
          }
        }
        if (texmap.Wtex2.HasValue)
        {
          using (new StartElement(writer, "wtex2"))
          {
            writer.WriteValue(texmap.Wtex2.Value);
          }
        }
        if (texmap.Wtex3.HasValue)
        {
          using (new StartElement(writer, "wtex3"))
          {
            writer.WriteValue(texmap.Wtex3.Value);
          }
        }
      }
    }
    #endregion

    /// <summary>
    /// Writes a reference image as an object: four vertices at the corners of its box on the Min.Z
    /// plane, moved by the frame transform, and two triangles that carry the four channel textures
    /// over the whole image.
    /// </summary>
    public static void WriteRefImageObject(XmlTextWriter writer, IRefImage refImage, Quadruple<int, int, int, int> refImageIds, double lengthFactor)
    {
      using (new StartElement(writer, "object"))
      {
        writer.WriteAttributeString("id",
          refImage.Id.Value.ToString(CultureInfo.InvariantCulture));

        WriteMetadata(writer, "name", CaptionHelper.GetName(refImage, true));

        using (new StartElement(writer, "mesh"))
        {
          using (new StartElement(writer, "vertices"))
          {
            // The box corners are multiplied by the matrix built from the image frame before any
            // unit scaling.
            Matrix global2Image = Matrix.CreateTransformToFrame(refImage.Frame);
            Point3D maxPoint = new Point3D(refImage.Box.Max.X, refImage.Box.Max.Y, refImage.Box.Min.Z);
            Point3D minPoint1 = new Point3D(refImage.Box.Max.X, refImage.Box.Min.Y, refImage.Box.Min.Z);
            Point3D minPoint2 = new Point3D(refImage.Box.Min.X, refImage.Box.Min.Y, refImage.Box.Min.Z);
            Point3D minPoint3 = new Point3D(refImage.Box.Min.X, refImage.Box.Max.Y, refImage.Box.Min.Z);
            // The vertices are written in the order maxX/maxY, maxX/minY, minX/minY, minX/maxY,
            // which become indices 0 to 3 and pair with p1 to p4 below.
            foreach (Point3D point in Walk.Over(maxPoint, minPoint1, minPoint2, minPoint3))
            {
              Point3D transformPoint = global2Image * point;
              // Scaling is skipped only when the factor is exactly 1.
              if (lengthFactor != 1)
                transformPoint = transformPoint * lengthFactor;
              WriteVertex(writer, transformPoint, null);
            }
          }

          using (new StartElement(writer, "volume"))
          {
            // These indices refer to the four vertices in the order just written.
            int v1 = 0;
            int v2 = 1;
            int v3 = 2;
            int v4 = 3;
            ParamUV p1 = new ParamUV(1, 1);
            ParamUV p2 = new ParamUV(1, 0);
            ParamUV p3 = new ParamUV(0, 0);
            ParamUV p4 = new ParamUV(0, 1);
            // Triangle (0,1,2) uses UV (1,1), (1,0), (0,0), and triangle (2,3,0) uses (0,0),
            // (0,1), (1,1). The two share the diagonal from vertex 0 to vertex 2 and together
            // cover the unit square of the image.
            TextureMap texmap1 = new TextureMap(refImageIds.First, refImageIds.Second, refImageIds.Third, refImageIds.Fourth, p1.U, p1.V, null, p2.U, p2.V, null, p3.U, p3.V, null);
            WriteTriangle(writer, v1, v2, v3, null, new TextureMap[] { texmap1 }.Create());
            TextureMap texmap2 = new TextureMap(refImageIds.First, refImageIds.Second, refImageIds.Third, refImageIds.Fourth, p3.U, p3.V, null, p4.U, p4.V, null, p1.U, p1.V, null);
            WriteTriangle(writer, v3, v4, v1, null, new TextureMap[] { texmap2 }.Create());
          }
        }
      }
    }
  }
}
