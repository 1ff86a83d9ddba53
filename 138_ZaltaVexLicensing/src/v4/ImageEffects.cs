/*
 * Provides GDI+ helpers for drawing text and images with blurred drop shadows, and for deriving
 * and converting colours. A shadow is made by rendering content into a padded 32bpp bitmap,
 * recolouring it with FillImageColor where needed, blurring it with Convolution using a kernel
 * from CreateGaussianMatrix, and drawing it with alpha scaled through a colour matrix built from
 * the shared identity matrix. The real content is then drawn on top of its shadow. PaintText ties
 * these together: it builds a StringFormat from a ContentAlignment, places an optional image
 * beside or above the text, and passes the remaining bounds to DrawStringWithShadow. The static
 * constructor prepares the clip table, the identity matrix and the kernel cache that the blur and
 * transparency code read.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections.Specialized;

namespace ZaltaVex.Licensing.v4 {
    internal sealed class ImageEffects {
        /// <summary>
        /// Every member is static; the private constructor keeps the class from being instantiated.
        /// </summary>
        private ImageEffects() { }

        /// <summary>
        /// Runs once before any member is used. Convolution indexes ClipTable, and the transparency
        /// code builds its colour matrices from _identityMatrix, so both must exist before any
        /// drawing call.
        /// </summary>
        static ImageEffects() {
            // Cache of Gaussian kernels keyed by the boxed float amount; 64 is only the initial
            // capacity.
            _gaussianMatrices = new HybridDictionary(64);
            // Five-by-five identity colour matrix. The callers change only entry [3,3], which
            // scales alpha, so colours pass through unchanged.
            _identityMatrix = new float[][] { 
                new float[] { 1, 0, 0, 0, 0 },  // r - from r
                new float[] { 0, 1, 0, 0, 0 },  // g - from g
                new float[] { 0, 0, 1, 0, 0 },  // b - from b
                new float[] { 0, 0, 0, 1, 0 },  // a - from a
                new float[] { 0, 0, 0, 0, 1 } }; // w - from w

            // Create ColorTable, clamps 255 + n .
            ClipTable = new byte[256 * 3];
            // Entry x holds x-255 pinned to 0..255, so a pointer placed at entry 255 can be
            // indexed with any value from -255 to 512. For example, p[-10] reads entry 245 and
            // gives 0, p[100] gives 100, and p[300] reads entry 555 and gives 255.
            for (int x = 0; x < 256 * 3; x++) {
                int i = x - 255;
                ClipTable[x] = (byte)((i < 0) ? 0 : (i > 255) ? 255 : i);
            }
        }

        private static HybridDictionary _gaussianMatrices;
        private static float[][] _identityMatrix;

        /// <summary>
        /// Read only through the pointer that Convolution fixes at entry 255; lookups cover results
        /// from -255 to 512.
        /// </summary>
        private static readonly byte[] ClipTable;

        /// <summary>
        /// Copies the bounds region of source into a new bitmap that the caller owns. When bounds
        /// covers the whole image, the source's own Clone is returned and format is not applied.
        /// Otherwise a bounds-sized bitmap in format is drawn from the region at pixel scale. A
        /// failure while drawing disposes the partial bitmap and returns null, so callers must
        /// check for null; a failure creating the bitmap itself still throws.
        /// </summary>
        public static Bitmap Clone(Bitmap source, Rectangle bounds, PixelFormat format) {
            if (bounds.X == 0 && bounds.Y == 0 && bounds.Width == source.Width && bounds.Height == source.Height)
                return source.Clone() as Bitmap;

            Bitmap clone = new Bitmap(bounds.Width, bounds.Height, format);
            try {
                using (Graphics g = Graphics.FromImage(clone)) {
                    g.DrawImage(source, new Rectangle(0, 0, bounds.Width, bounds.Height), bounds, GraphicsUnit.Pixel);
                }
            }
            catch {
                if (clone != null)
                    clone.Dispose();
                clone = null;
            }

            return clone;
        }

        /// <summary>
        /// Returns a new 32bpp ARGB copy of bmp with each pixel's alpha multiplied by opacity/255.
        /// For example, opacity 128 gives a factor of about 0.502, so an opaque pixel ends near
        /// alpha 128. The caller owns the result.
        /// </summary>
        public static Bitmap MakeTransparent(Image bmp, int opacity) {
            Bitmap result = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format32bppArgb);

            ColorMatrix cm = new ColorMatrix(_identityMatrix);
            using (ImageAttributes ia = new ImageAttributes()) {
                // Only the alpha-from-alpha entry differs from identity. Opacity 255 gives 1.0 and
                // keeps alpha as is, while 0 makes the copy fully transparent.
                cm[3, 3] = opacity / 255f;

                ia.ClearColorMatrix();
                ia.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                using (Graphics g = Graphics.FromImage(result)) {
                    // Draws at the same size from the source origin, so no scaling occurs; the
                    // ImageAttributes applies the alpha scaling during the draw.
                    g.DrawImage(bmp, new Rectangle(0, 0, result.Width, result.Height), 0, 0, result.Width, result.Height, GraphicsUnit.Pixel, ia);
                }
            }

            return result;
        }

        /// <summary>
        /// Replaces the red, green and blue of every pixel with color, and keeps the pixel's alpha
        /// combined with color's alpha. With nonDestructive true, the source is only read and a new
        /// 32bpp bitmap is returned. With false, the image is locked read-write and changed in
        /// place; result stays null and null is returned, so callers use the image they passed in.
        /// PaintText uses the in-place form to turn an image's shape into a shadow mask.
        /// </summary>
        public static unsafe Bitmap FillImageColor(Bitmap image, Color color, bool nonDestructive) {
            Bitmap result = null;

            BitmapData data = null;
            BitmapData work = null;

            try {
                if (nonDestructive) {
                    result = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
                    data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                    work = result.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                } else {
                    data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                    // Both pointers walk the same buffer here, so each pixel is read and then
                    // overwritten at the same address.
                    work = data;
                }

                //bitmap pointer
                int* bits = (int*)data.Scan0.ToPointer();
                int* work_bits = (int*)work.Scan0.ToPointer();

                //get the width modifier for moving between pixels
                int offset = data.Stride >> 2;

                //get the gap at the end of the line used for memory aligning operations
                //in 32bit mode this should always be 0
                int gap = offset - image.Width;

                int f;
                int t;

                // Read as an int, a Format32bppArgb pixel is 0xAARRGGBB, so f puts the colour's
                // RGB in the low three bytes and leaves the alpha byte zero for the OR below.
                f = color.R << 16 | color.G << 8 | color.B;

                // t masks the source pixel down to its alpha byte. For an opaque colour the source
                // alpha is kept. Otherwise the two alpha bytes are combined by bitwise AND: source
                // 0xFF with colour 0x80 gives 0x80, while source 0x7F with colour 0x80 gives 0x00.
                if (color.A == 255)
                    t = unchecked((int)0xff000000);
                else
                    t = color.A << 24;

                int width = image.Width;
                int height = image.Height;

                // The inner loop moves both pointers across width pixels, and gap then skips the
                // row padding. Both bitmaps are 32bpp and share a width, so both pointers land on
                // the start of the next row together.
                for (int y = 0; y < height; ++y, bits += gap, work_bits += gap) {
                    for (int x = 0; x < width; ++x, ++bits, ++work_bits) 
                        *work_bits = unchecked(*bits & t) | f;
                }

            } catch (Exception) {
                // On failure, the new bitmap is unlocked and, in non-destructive mode, disposed
                // before the exception is rethrown. Setting work to null keeps the finally block
                // from unlocking it a second time. In destructive mode result is null, so this
                // block is skipped.
                if (result != null) {
                    if (work != null) {
                        result.UnlockBits(work);
                        work = null;
                    }
                    if (nonDestructive)
                        result.Dispose();
                }

                throw;
            }
            finally {
                // The source lock is released here on every path. In destructive mode result is
                // null, so the shared lock is released once, through image only.
                if (data != null)
                    image.UnlockBits(data);
                if (work != null && result != null)
                    result.UnlockBits(work);
            }

            return result;
        }

        /// <summary>
        /// Applies a convolution kernel to image and returns a new 32bpp bitmap owned by the
        /// caller; image is only read. For each pixel it sums weight times each byte channel over
        /// the kernel cells and divides by matrix.Factor, reduced by the weights of cells that
        /// could not contribute. It then adds matrix.Offset and clips the result to 0..255 through
        /// ClipTable. When IsIsotropic is set, a second pass applies the same weights to the first
        /// result with the axes swapped, so a kernel one cell high runs first along rows and then
        /// along columns.
        /// </summary>
        public static unsafe Bitmap Convolution(Bitmap image, ConvolutionMatrix matrix) {
            Bitmap result = null;
            Bitmap source = null;

            BitmapData src = null;
            BitmapData work = null;

            try {
                result = new Bitmap(image.Width, image.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                src = image.LockBits(new System.Drawing.Rectangle(0, 0, image.Width, image.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                work = result.LockBits(new System.Drawing.Rectangle(0, 0, image.Width, image.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                int dimx = matrix.DimX; 
                int dimy = matrix.DimY;

                // The half-sizes put the kernel's centre cell on the pixel being computed. A
                // 5-wide kernel has langx 2 and covers x-2 to x+2.
                int langx = dimx >> 1;
                int langy = dimy >> 1;

                int n = 0;
                int m = 0;

                int height = image.Height;
                int width = image.Width;

                // Row padding in bytes (offset) and in whole pixels (nPixelWidth); both are added
                // after each row so the three pointers start the next row together.
                int offset = (src.Stride - (image.Width << 2));
                int nPixelWidth = offset >> 2;

                // Swapped dimensions and half-sizes kept for the transposed second pass: cx is the
                // kernel height and cy its width.
                int cx = dimy;
                int cy = dimx;
                int yLangx = langy;
                int xLangx = langx;

                int stride = src.Stride;
                // Byte offsets from the centre pixel to each kernel cell, computed once for this
                // stride.
                int[,] propOffsets = PreCalculatePixelOffsets(matrix, src.Stride);

                int[,] invOffsets = null;

                // Factor is the full divisor and Offset the bias added after the division.
                int dim = matrix.Factor;
                int dim2 = matrix.Offset;

                if (matrix.IsIsotropic) 
                    invOffsets = PreCalculatePixelOffsetsCompliment(matrix, src.Stride);

                // Copies the weights into jagged rows indexed [row][column], since matrix.Matrix
                // is indexed [column, row]; the inner loop then reads one row array. The offsets
                // table below is rebuilt the same way.
                int[][] np_m_matrix = new int[dimy][];
                for (int i = 0; i < dimy; i++) {
                    int[] newRow = new int[dimx];
                    for (int j = 0; j < dimx; j++)
                        newRow[j] = matrix.Matrix[j, i];

                    np_m_matrix[i] = newRow;
                }

                int[][] np_m_offsets = new int[dimy][];
                for (int i = 0; i < dimy; i++) {
                    int[] newRow = new int[dimx];
                    for (int j = 0; j < dimx; j++)
                        newRow[j] = propOffsets[j, i];

                    np_m_offsets[i] = newRow;
                }

                // Pinning the table at entry 255 lets a result from -255 to 512 be used directly
                // as fixed_ClipTablePtr[sum], which clamps it to 0..255 without branches.
                fixed (byte* fixed_ClipTablePtr = &ClipTable[255]) {
                    byte* pixel_source = (byte*)src.Scan0.ToPointer();
                    byte* pixel_result = (byte*)work.Scan0.ToPointer();

                    // An int view of the source, moved in step with pixel_source and used to test
                    // a whole pixel for zero. nTot >> 2 turns a byte offset into a pixel offset.
                    int* pixel_source_pixel = (int*)pixel_source;

                    for (int ny = 0; ny < height; ++ny) {
                        // ot is the source row under the kernel's top row for output row ny.
                        int ot = ny - langy;

                        for (int nx = 0; nx < width; ++nx) {
                            int sumb = 0;
                            int sumg = 0;
                            int sumr = 0;
                            int suma = 0;

                            // Both divisors start at the full Factor: dimDivisor serves the colour
                            // channels and dimDivisor_filterA serves alpha.
                            int dimDivisor = dim;
                            int dimDivisor_filterA = dim;

                            for (n = 0; n < dimy; ++n) {
                                int[] nM = np_m_matrix[n];

                                int ty = ot + n;

                                // A kernel row above or below the image contributes nothing, so
                                // its whole weight is taken out of both divisors, and the
                                // remaining weights still average to full strength.
                                if (ty < 0 || ty >= height) {
                                    for (m = 0; m < dimx; ++m) {
                                        int nm = nM[m];

                                        dimDivisor -= nm;
                                        dimDivisor_filterA -= nm;
                                    }
                                    continue;
                                }

                                int[] nPropOffset = np_m_offsets[n];

                                int ol = nx - langx;

                                for (m = 0; m < dimx; ++m) {
                                    int nTot = nPropOffset[m];
                                    int nm = nM[m];

                                    int tx = ol + m;


                                    // Cells left or right of the image are dropped the same way.
                                    // With weights 241, 351, 398, 351, 241 and Factor 1582, at
                                    // column 0 the cells at -2 and -1 remove 592, so the in-image
                                    // sum is divided by 990.
                                    if (tx < 0 || tx >= width) {
                                        dimDivisor -= nm;
                                        dimDivisor_filterA -= nm;
                                        continue;
                                    }

                                    // A source pixel whose four bytes are all zero adds nothing
                                    // and leaves only the colour divisor. Its transparent black
                                    // therefore does not darken the colour average, while the
                                    // alpha average still counts it as zero and fades edges.
                                    if (pixel_source_pixel[nTot >> 2] == 0) {
                                        dimDivisor -= nm;
                                        continue;
                                    }

                                    // Within a 32bpp ARGB pixel in memory, the byte order is blue,
                                    // green, red, alpha.
                                    sumb += pixel_source[nTot] * nm;
                                    sumg += pixel_source[nTot + 1] * nm;
                                    sumr += pixel_source[nTot + 2] * nm;
                                    suma += pixel_source[nTot + 3] * nm;
                                }

                            }

                            // Flooring at 1 prevents division by zero when every covering weight
                            // was dropped or the weights cancel out.
                            if (dimDivisor < 1)
                                dimDivisor = 1;
                            if (dimDivisor_filterA < 1)
                                dimDivisor_filterA = 1;

                            // Integer division truncates toward zero before the bias is added.
                            sumb = sumb / dimDivisor + dim2;
                            sumg = sumg / dimDivisor + dim2;
                            sumr = sumr / dimDivisor + dim2;
                            suma = suma / dimDivisor_filterA + dim2;

                            *(pixel_result) = fixed_ClipTablePtr[sumb];
                            *(pixel_result + 1) = fixed_ClipTablePtr[sumg];
                            *(pixel_result + 2) = fixed_ClipTablePtr[sumr];
                            *(pixel_result + 3) = fixed_ClipTablePtr[suma];

                            // The byte pointers move one pixel; the int view is moved on its own
                            // below.
                            pixel_source += 4;
                            pixel_result += 4;

                            pixel_source_pixel++;
                        }

                        pixel_source_pixel += nPixelWidth;
                        pixel_source += offset;
                        pixel_result += offset;
                    }

                    // Starts the second pass with the first result as its input. The original
                    // image is unlocked now. The first-pass bitmap is kept in source, with its
                    // lock in src, so the finally block can unlock and dispose it. result becomes
                    // a fresh bitmap for the output.
                    if (matrix.IsIsotropic) {
                        image.UnlockBits(src);
                        source = result;

                        result = new Bitmap(image.Width, image.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        src = work;
                        work = result.LockBits(new System.Drawing.Rectangle(0, 0, image.Width, image.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        
                        pixel_source = (byte*)src.Scan0.ToPointer();
                        pixel_result = (byte*)work.Scan0.ToPointer();

                        pixel_source_pixel = (int*)pixel_source;

                        // Builds the offsets from the transposed table, so n now steps across
                        // columns (4 bytes each) and m steps down rows (one stride each).
                        np_m_offsets = new int[cx][];
                        for (int i = 0; i < cx; i++) {
                            int[] newRow = new int[cy];
                            for (int j = 0; j < cy; j++)
                                newRow[j] = invOffsets[i, j];

                            np_m_offsets[i] = newRow;
                        }

                        // The weights are rebuilt with row i holding matrix.Matrix[j, i], as in
                        // the first pass. Because the offsets are swapped, the same weights now
                        // run along the other axis.
                        np_m_matrix = new int[dimx][];
                        for (int i = 0; i < cx; i++) {
                            int[] newRow = new int[cy];
                            for (int j = 0; j < cy; j++)
                                newRow[j] = matrix.Matrix[j, i];

                            np_m_matrix[i] = newRow;
                        }

                        // In this pass nx walks output rows and ny walks output columns; xLangx
                        // and yLangx are the half-sizes that centre the transposed kernel.
                        for (int nx = 0; nx < height; ++nx) {
                            int ot = nx - xLangx;

                            for (int ny = 0; ny < width; ++ny) {
                                int sumb = 0;
                                int sumg = 0;
                                int sumr = 0;
                                int suma = 0;

                                int dimDivisor = dim;
                                int dimDivisor_filterA = dim;

                                int to = ny - yLangx;

                                for (n = 0; n < cx; ++n) {
                                    int[] nM = np_m_matrix[n];

                                    int tx = to + n;

                                    // Edge and empty-pixel handling mirrors the first pass with
                                    // the axes exchanged: tx is the source column and ty is the
                                    // source row.
                                    if (tx < 0 || tx >= width) {
                                        for (m = 0; m < cy; ++m) {
                                            int nm = nM[m];

                                            dimDivisor -= nm;
                                            dimDivisor_filterA -= nm;
                                        }
                                        continue;
                                    }

                                    int[] nPropOffset = np_m_offsets[n];

                                    int ay = nx - xLangx;

                                    for (m = 0; m < cy; ++m) {
                                        int nTot = nPropOffset[m];
                                        int nm = nM[m];

                                        int ty = ay + m;

                                        if (ty < 0 || ty >= height) {
                                            dimDivisor -= nm;
                                            dimDivisor_filterA -= nm;
                                            continue;
                                        }

                                        if (pixel_source_pixel[nTot >> 2] == 0) {
                                            dimDivisor -= nm;
                                            continue;
                                        }

                                        sumb += pixel_source[nTot] * nm;
                                        sumg += pixel_source[nTot + 1] * nm;
                                        sumr += pixel_source[nTot + 2] * nm;
                                        suma += pixel_source[nTot + 3] * nm;
                                    }
                                }

                                if (dimDivisor < 1)
                                    dimDivisor = 1;
                                if (dimDivisor_filterA < 1)
                                    dimDivisor_filterA = 1;

                                sumb = sumb / dimDivisor + dim2;
                                sumg = sumg / dimDivisor + dim2;
                                sumr = sumr / dimDivisor + dim2;
                                suma = suma / dimDivisor_filterA + dim2;

                                *(pixel_result) = fixed_ClipTablePtr[sumb];
                                *(pixel_result + 1) = fixed_ClipTablePtr[sumg];
                                *(pixel_result + 2) = fixed_ClipTablePtr[sumr];
                                *(pixel_result + 3) = fixed_ClipTablePtr[suma];

                                pixel_source += 4;
                                pixel_result += 4;

                                pixel_source_pixel++;
                            }

                            pixel_source_pixel += nPixelWidth;
                            pixel_source += offset;
                            pixel_result += offset;

                        }
                    }
                }
            }
            catch (Exception) {
                // On failure, the output bitmap is unlocked and disposed before the exception is
                // rethrown. Nulling work keeps the finally block from unlocking it again.
                if (result != null) {
                    if (work != null) {
                        result.UnlockBits(work);
                        work = null;
                    }
                    result.Dispose();
                }
                throw;
            }
            finally {
                // src belongs to image during the first pass and to the intermediate bitmap once
                // the second pass starts; source tells which. The intermediate bitmap is disposed
                // here because it is never returned.
                if (src != null) {
                    if (source == null) 
                        image.UnlockBits(src);
                    else {
                        source.UnlockBits(src);
                        source.Dispose();
                    }
                }

                // Releases the output lock on success, leaving an unlocked bitmap for the caller.
                if (work != null)
                    result.UnlockBits(work);
            }

            return result;
        }

        /// <summary>
        /// Adds offset to src and pins the sum to the byte range: 250 + 10 gives 255, and 5 - 20
        /// gives 0.
        /// </summary>
        private static byte Clamp(int src, int offset) {
            const int max = 255;
            const int min = 0;

            int val = src + offset;

            if (val < min)
                return min;
            if (val > max)
                return max;

            return (byte)val;
        }


        /// <summary>
        /// Returns a [DimX, DimY] table of byte offsets from a pixel to each kernel cell, for rows
        /// of scanline bytes. Cell (x, y) lies y - DimY/2 rows and x - DimX/2 pixels away. For a
        /// 3x3 kernel and a 400-byte stride, cell (0,0) is -400 - 4 = -404, and the centre cell is
        /// 0.
        /// </summary>
        private static int[,] PreCalculatePixelOffsets(ConvolutionMatrix matrix, int scanline) {
            int width = matrix.DimX;
            int height = matrix.DimY;

            int[,] result = new int[width, height];

            int width_langx = width >> 1;
            int height_langy = height >> 1;

            for (int x = 0; x < width; ++x) {
                for (int y = 0; y < height; ++y) {
                    result[x, y] = ((y - height_langy) * scanline) + ((x - width_langx) << 2);
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the same kind of table for the kernel turned on its side. It is [DimY, DimX], and
        /// its first index moves in pixels while the second moves in rows. With DimX 5 and DimY 1,
        /// entry [0, 4] is 2 rows below the centre. Convolution's second pass reads this table.
        /// </summary>
        private static int[,] PreCalculatePixelOffsetsCompliment(ConvolutionMatrix matrix, int scanline) {
            int height = matrix.DimX;
            int width = matrix.DimY;

            int[,] result = new int[width, height];

            int width_langx = width >> 1;
            int height_langy = height >> 1;

            for (int x = 0; x < width; ++x) {
                for (int y = 0; y < height; ++y) {
                    result[x, y] = ((y - height_langy) * scanline) + ((x - width_langx) << 2);
                }
            }

            return result;
        }



        /// <summary>
        /// Returns a one-column Gaussian kernel for amount, building it on a cache miss. The
        /// weights are scaled by 10000 and rounded to integers, and their sum becomes the divisor,
        /// so a blur keeps overall brightness. A hit is returned without locking. A miss takes the
        /// class lock and checks the cache again, so a kernel stored meanwhile by another caller is
        /// reused rather than rebuilt. Cached kernels are shared by all later callers.
        /// </summary>
        public static ConvolutionMatrix CreateGaussianMatrix(float amount) {
            object tmp = _gaussianMatrices[amount];
            if (tmp != null)
                return (ConvolutionMatrix)tmp;

            lock (typeof(ImageEffects)) {
                tmp = _gaussianMatrices[amount];
                if (tmp == null) {
                    int factor = 0;

                    // The size rounds amount up and is forced odd so the kernel has a centre cell:
                    // amount 4 gives 5, 3.2 gives 5, and 0 or 0.5 give 1.
                    int size = (int)Math.Ceiling(amount);
                    if ((size & 0x01) == 0)
                        size++;

                    int[,] matrix = new int[size, 1];

                    // stdDevPow2 holds 2*amount, the Gaussian's denominator. e is the peak height
                    // 1/(pi*2*amount), scaled by 10000 so the rounded integer weights keep
                    // precision.
                    double stdDevPow2 = amount * 2;
                    double e = 1 / (System.Math.PI * stdDevPow2) * 10000.0;

                    int ac = (size >> 1);

                    // Example for amount 4: stdDevPow2 is 8, e is about 397.9 and ac is 2. i=1
                    // gives round(397.9*e^-0.125) = 351, and i=2 gives round(397.9*e^-0.5) = 241.
                    // Each is stored on both sides of the centre, so factor holds 1184 before the
                    // centre is added.
                    for (int i = 1; i <= ac; ++i) {
                        int val = (int)System.Math.Round(e 
                            * System.Math.Pow(System.Math.E, -(i * i) / stdDevPow2));

                        matrix[i + ac, 0] = val;
                        matrix[ac - i, 0] = val;

                        factor += val;
                        factor += val;
                    }

                    // The centre weight is e itself, since e^0 = 1. The example gets 398, giving
                    // the kernel 241, 351, 398, 351, 241 and factor 1582.
                    int center = (int)System.Math.Round(e
                        * System.Math.Pow(System.Math.E, 0.0));
                    matrix[ac, 0] = center;
                    factor += center;

                    // Keeps the divisor non-zero when every weight rounds to zero.
                    if (factor == 0)
                        factor = 1;

                    // Trims equal runs of zero weights from both ends; the first non-zero index i
                    // is the count dropped on each side, which works because the weights are
                    // symmetric. For large amounts the outer weights round to 0, and trimming
                    // saves Convolution from visiting cells that add nothing. factor stays
                    // unchanged because only zeros are dropped. If every weight is zero, nothing
                    // is trimmed.
                    for (int i = 0; i < size; i++) {
                        if (matrix[i, 0] != 0) {
                            if (i == 0)
                                break;

                            int[,] shrunk = new int[size - i - i, 1];
                            for (int j = 0; j < (size - i - i); j++) {
                                shrunk[j, 0] = matrix[j + i, 0];
                            }

                            matrix = shrunk;
                            break;
                        }
                    }

                    // This instance is cached and returned to every later caller with the same
                    // amount.
                    tmp = new ConvolutionMatrix(matrix, factor, 0, true);
                    _gaussianMatrices[amount] = tmp;
                }
            }

            return (ConvolutionMatrix)tmp;
        }

        /// <summary>
        /// Draws text in layoutRect, painting a blurred shadow first when shadow is visible and
        /// then the text on top; null or empty text draws nothing. The shadow is drawn in its own
        /// colour into a padded offscreen bitmap and blurred with a Gaussian kernel sized by
        /// shadow.Size. It is then composited with alpha scaled by shadow.Opacity/255.
        /// </summary>
        public static void DrawStringWithShadow(Graphics g, string text, Font font, Brush brush, RectangleF layoutRect, DropShadow shadow, StringFormat format) {
            if (text == null || text.Length == 0)
                return;

            if (shadow != null && shadow.Visible) {
                g.MeasureString(text, font, new SizeF(layoutRect.Width, layoutRect.Height), format);

                // blurMargins is where the text starts inside the shadow bitmap: half the shadow
                // size, made odd. Size 6 gives 3, Size 4 gives 2 and then 3, and Size 0 gives 1.
                int blurMargins = shadow.Size / 2;
                if ((blurMargins & 1) == 0)
                    blurMargins++;

                int totalBlurs = shadow.Size;

                // The bitmap is Size wider and twice Size taller than the layout, giving the blur
                // room to spread around the text.
                using (Bitmap shadowsrc = new Bitmap((int)Math.Ceiling(layoutRect.Width + totalBlurs),
                        (int)Math.Ceiling(layoutRect.Height + totalBlurs*2),
                        PixelFormat.Format32bppArgb)) {

                    shadowsrc.MakeTransparent(System.Drawing.Color.White);

                    using (Graphics g2 = Graphics.FromImage(shadowsrc)) {
                        using (Brush shadowBrush = new SolidBrush(shadow.Color)) {
                            // Copies the target's rendering settings so the shadow glyphs match
                            // the shape of the text drawn later.
                            g2.TextRenderingHint = g.TextRenderingHint;
                            g2.SmoothingMode = g.SmoothingMode;
                            g2.CompositingMode = g.CompositingMode;
                            g2.CompositingQuality = g.CompositingQuality;

                            g2.DrawString(text, font, shadowBrush, new RectangleF(blurMargins, blurMargins, layoutRect.Width, layoutRect.Height), format);
                        }
                    }

                    // The kernel is looked up by the shadow size converted to float, so shadows of
                    // the same size reuse one cached kernel.
                    using (Bitmap bluredShadow = Convolution(shadowsrc, CreateGaussianMatrix(shadow.Size))) {
                        ColorMatrix cba = new ColorMatrix(_identityMatrix);
                        using (ImageAttributes alpha = new ImageAttributes()) {
                            cba[3, 3] = shadow.Opacity / 255f;

                            alpha.ClearColorMatrix();
                            alpha.SetColorMatrix(cba, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                            // Placing the bitmap at the layout origin plus the shadow offset minus
                            // blurMargins lines the shadow glyphs up with the real text, shifted
                            // by OffsetX and OffsetY.
                            g.DrawImage(bluredShadow, new Rectangle((int)Math.Round(layoutRect.X + shadow.OffsetX - blurMargins), (int)Math.Round(layoutRect.Y + shadow.OffsetY - blurMargins), bluredShadow.Width, bluredShadow.Height), 0, 0, bluredShadow.Width, bluredShadow.Height, GraphicsUnit.Pixel, alpha);
                        }
                    }
                }
            }

            // Drawn last so the text covers its own shadow.
            g.DrawString(text, font, brush, layoutRect, format);
        }

        /// <summary>
        /// Returns a copy of format whose vertical alignment follows the row of alignment (Top,
        /// Middle, Bottom map to Near, Center, Far). Its horizontal alignment follows the column
        /// (Left, Center, Right map to Near, Center, Far). A value matching none of the nine
        /// members keeps the copied alignments. FitBlackBox and NoWrap are cleared in every case,
        /// so the result allows wrapping. The caller owns the copy.
        /// </summary>
        public static StringFormat AdjustFormatToAlignment(StringFormat format, ContentAlignment alignment) {
            StringFormat result = new StringFormat(format);

            if (alignment == ContentAlignment.TopCenter || alignment == ContentAlignment.TopLeft || alignment == ContentAlignment.TopRight)
                result.LineAlignment = StringAlignment.Near;
            if (alignment == ContentAlignment.MiddleCenter || alignment == ContentAlignment.MiddleLeft ||
                alignment == ContentAlignment.MiddleRight)
                result.LineAlignment = StringAlignment.Center;
            if (alignment == ContentAlignment.BottomCenter || alignment == ContentAlignment.BottomLeft || alignment == ContentAlignment.BottomRight)
                result.LineAlignment = StringAlignment.Far;

            if (alignment == ContentAlignment.TopCenter || alignment == ContentAlignment.MiddleCenter || alignment == ContentAlignment.BottomCenter)
                result.Alignment = StringAlignment.Center;

            if (alignment == ContentAlignment.TopLeft || alignment == ContentAlignment.MiddleLeft || alignment == ContentAlignment.BottomLeft)
                result.Alignment = StringAlignment.Near;

            if (alignment == ContentAlignment.TopRight || alignment == ContentAlignment.MiddleRight || alignment == ContentAlignment.BottomRight)
                result.Alignment = StringAlignment.Far;

            result.FormatFlags &= ~(StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap);
            return result;
        }

        /// <summary>
        /// Adds brightness to each of red, green and blue, pins each to 0..255 and keeps alpha.
        /// (200, 100, 10) with 80 gives (255, 180, 90), and with -150 gives (50, 0, 0).
        /// </summary>
        public static Color CreateAdjustedColor(Color baseColor, int brightness) {
            int r = baseColor.R + (brightness * 1000) / 1000;
            int g = baseColor.G + (brightness * 1000) / 1000;
            int b = baseColor.B + (brightness * 1000) / 1000;

            return Color.FromArgb(baseColor.A, (r > 255 ? 255 : (r < 0 ? 0 : r)),
                (g > 255 ? 255 : (g < 0 ? 0 : g)),
                (b > 255 ? 255 : (b < 0 ? 0 : b))
                );
        }

        /// <summary>
        /// Lightens each of red, green and blue by colour dodge, computing channel*255/(255-amount)
        /// capped at 255, and keeps alpha. Amount 0 returns the colour unchanged.
        /// </summary>
        public static Color CreateDodgeColor(Color baseColor, int amount) {
            int red = baseColor.R;
            int green = baseColor.G;
            int blue = baseColor.B;

            int redPrime = BoostDodge(red, amount);
            int greenPrime = BoostDodge(green, amount);
            int bluePrime = BoostDodge(blue, amount);

            return Color.FromArgb(baseColor.A, redPrime, greenPrime, bluePrime);
        }

        /// <summary>
        /// Original 100 with amount 55 gives 25500/200 = 127; with amount 155 it gives 255 after
        /// the cap. amount must stay below 255, because 255 makes the integer divisor zero and the
        /// division throws.
        /// </summary>
        private static byte BoostDodge(int original, int amount) {
            int result = original * 255 / (255 - amount);
            return (byte)((result <= 255) ? result : 255);
        }

        /// <summary>
        /// Darkens each channel by colour burn. amount is turned into the divisor 255 - amount
        /// before BoostBurn, so amount 0 leaves the colour unchanged and larger amounts darken
        /// more.
        /// </summary>
        public static Color CreateBurnColor(Color baseColor, int amount) {
            int red = baseColor.R;
            int green = baseColor.G;
            int blue = baseColor.B;

            amount = 255 - amount;

            int redPrime = BoostBurn(red, amount);
            int greenPrime = BoostBurn(green, amount);
            int bluePrime = BoostBurn(blue, amount);

            return Color.FromArgb(baseColor.A, redPrime, greenPrime, bluePrime);
        }

        /// <summary>
        /// Here amount is already the divisor. Original 200 with divisor 200 gives 255 - 14025/200
        /// = 185. Original 50 with divisor 100 gives 255 - 522, which is floored to 0. A zero
        /// divisor, from amount 255 in CreateBurnColor, throws.
        /// </summary>
        private static byte BoostBurn(int original, int amount) {
            int result = 255 - (255 * (255 - original) / amount);
            return (byte)((result < 0) ? 0 : result);
        }

        /// <summary>
        /// Draws optional text and an optional image within bounds, arranged by textAlign, with
        /// drop shadows on both when shadow is visible. The image goes either beside the text or
        /// above it, and its shadow and the image itself are drawn first. bounds is then shrunk and
        /// shifted to the space left for the text, which is drawn through DrawStringWithShadow.
        /// bounds is a struct copy, so the caller's rectangle is not changed.
        /// </summary>
        public static void PaintText(Graphics g, string text, Color color, Font font, ContentAlignment textAlign, int offsetx, int offsety, Image image, bool imageAboveText, DropShadow shadow, Rectangle bounds, bool noWrap) {
            // With neither text nor image there is nothing to draw, and the argument checks below
            // are skipped.
            if ((text == null || text.Length == 0) && image == null)
                return;

            if (font == null)
                throw new ArgumentNullException("font", "Must provide font");
            // Rectangle converts implicitly to RectangleF, so this rejects a rectangle at the
            // origin with zero size.
            if (bounds == RectangleF.Empty)
                throw new ArgumentNullException("bounds", "Must provide bounds");

            // GenericTypographic omits the padding GDI+ normally adds around measured text.
            // Trailing spaces are measured, clipping is off, and wrapping is allowed unless noWrap
            // is set.
            System.Drawing.StringFormat sf = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic);
            sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoClip;
            sf.FormatFlags &= ~(StringFormatFlags.LineLimit | StringFormatFlags.NoWrap);
            sf.Trimming = StringTrimming.None;
            // With Show, an '&' underlines the next character instead of being printed.
            sf.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            if (noWrap)
                sf.FormatFlags |= StringFormatFlags.NoWrap;

            // TopLeft and any unlisted value keep the alignments copied from GenericTypographic.
            switch (textAlign) {
                case ContentAlignment.MiddleRight:
                    sf.LineAlignment = StringAlignment.Center;
                    sf.Alignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomLeft:
                    sf.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomCenter:
                    sf.LineAlignment = StringAlignment.Far;
                    sf.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomRight:
                    sf.LineAlignment = StringAlignment.Far;
                    sf.Alignment = StringAlignment.Far;
                    break;
                case ContentAlignment.TopCenter:
                    sf.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                    sf.Alignment = StringAlignment.Far;
                    break;
                case ContentAlignment.MiddleLeft:
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleCenter:
                    sf.LineAlignment = StringAlignment.Center;
                    sf.Alignment = StringAlignment.Center;
                    break;
            }

            // The offsets move the whole layout, because both the image and the text are placed
            // relative to bounds.
            bounds.Offset(offsetx, offsety);

            if (image != null) {
                // The text is measured with the final format inside bounds and rounded up to whole
                // pixels. With no text the size is zero, which also makes marginx zero.
                SizeF size = (text == null || text.Length == 0) ? SizeF.Empty : g.MeasureString(text, font, bounds.Size, sf);
                Size textSize = new Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));

                int imageOffsetx = 0;
                int imageOffsety = 0;

                // Image beside the text: imageOffsetx is 0 for Left alignments and otherwise comes
                // from the width left over after text and image. For MiddleCenter with bounds 200
                // wide, text 100 wide and a 16-pixel image, it is (200 - 100 - 16)/2 - 2 = 40.
                // imageOffsety centres the image on the text height for Top and Bottom rows, and
                // on the bounds for the Middle row.
                if (!imageAboveText) {
                    int marginx = textSize.Width > 0 ? 2 : 0;
                    switch (textAlign) {
                        case ContentAlignment.TopLeft:
                            imageOffsetx = 0;
                            imageOffsety = (textSize.Height - image.Height) / 2;
                            break;
                        case ContentAlignment.TopCenter:
                            imageOffsetx = (bounds.Width - textSize.Width - image.Width) / 2 - marginx;
                            imageOffsety = (textSize.Height - image.Height) / 2;
                            break;
                        case ContentAlignment.TopRight:
                            imageOffsetx = bounds.Width - textSize.Width - image.Width - marginx * 2;
                            imageOffsety = (textSize.Height-image.Height)/2;
                            break;
                        case ContentAlignment.MiddleLeft:
                            imageOffsetx = 0;
                            imageOffsety = (int)Math.Ceiling((bounds.Height - image.Height) / 2f);
                            break;
                        case ContentAlignment.MiddleCenter:
                            imageOffsetx = (bounds.Width - textSize.Width - image.Width) / 2 - marginx;
                            imageOffsety = (int)Math.Ceiling((bounds.Height - image.Height) / 2f);
                            break;
                        case ContentAlignment.MiddleRight:
                            imageOffsetx = bounds.Width - textSize.Width - image.Width - 4;
                            imageOffsety = (int)Math.Ceiling((bounds.Height - image.Height) / 2f);
                            break;
                        case ContentAlignment.BottomLeft:
                            imageOffsetx = 0;
                            imageOffsety = bounds.Height - textSize.Height - (image.Height-textSize.Height)/2;
                            break;
                        case ContentAlignment.BottomCenter:
                            imageOffsetx = (bounds.Width - textSize.Width - image.Width) / 2 - marginx;
                            imageOffsety = bounds.Height - textSize.Height + (textSize.Height - image.Height) / 2;
                            break;
                        case ContentAlignment.BottomRight:
                            imageOffsetx = bounds.Width - textSize.Width - image.Width - marginx * 2;
                            imageOffsety = bounds.Height - textSize.Height + (textSize.Height - image.Height) / 2;
                            break;
                    }

                    // Moves the image down by half the shadow size. The same half is taken off
                    // bounds before drawing, so in this mode the image ends where computed while
                    // the text moves up.
                    if (shadow != null && shadow.Visible) {
                        imageOffsety += shadow.Size/2;
                    }
                }
                else {
                    // Image above the text: the image is centred over the text block, or over
                    // bounds for the Center column. Image and text together fill the Top, Middle
                    // or Bottom of bounds. For MiddleCenter with bounds 100 high, a 16-pixel image
                    // and 20-pixel text, imageOffsety is (100 - 16 - 20)/2 = 32.
                    switch (textAlign) {
                        case ContentAlignment.TopLeft:
                            imageOffsetx = (textSize.Width - image.Width)/2;
                            imageOffsety = 0;
                            break;
                        case ContentAlignment.TopCenter:
                            imageOffsetx = (bounds.Width-image.Width)/2;
                            imageOffsety = 0;
                            break;
                        case ContentAlignment.TopRight:
                            imageOffsetx = bounds.Width - textSize.Width + (textSize.Width - image.Width) / 2;
                            imageOffsety = 0;
                            break;
                        case ContentAlignment.MiddleLeft:
                            imageOffsetx = (textSize.Width - image.Width) / 2;
                            imageOffsety = (bounds.Height - image.Height - textSize.Height) / 2;
                            break;
                        case ContentAlignment.MiddleCenter:
                            imageOffsetx = (bounds.Width - image.Width) / 2;
                            imageOffsety = (bounds.Height - image.Height - textSize.Height) / 2;
                            break;
                        case ContentAlignment.MiddleRight:
                            imageOffsetx = bounds.Width - textSize.Width + (textSize.Width - image.Width) / 2;
                            imageOffsety = (bounds.Height - image.Height - textSize.Height) / 2;
                            break;
                        case ContentAlignment.BottomLeft:
                            imageOffsetx = (textSize.Width - image.Width) / 2;
                            imageOffsety = bounds.Height - textSize.Height - image.Height;
                            break;
                        case ContentAlignment.BottomCenter:
                            imageOffsetx = (bounds.Width - image.Width) / 2;
                            imageOffsety = bounds.Height - textSize.Height - image.Height;
                            break;
                        case ContentAlignment.BottomRight:
                            imageOffsetx = bounds.Width - textSize.Width + (textSize.Width - image.Width) / 2;
                            imageOffsety = bounds.Height - textSize.Height - image.Height;
                            break;
                    }
                }

                if (shadow != null && shadow.Visible) {
                    // Moves everything drawn after this point, both image and text, up by half the
                    // shadow size.
                    bounds.Offset(0, -shadow.Size / 2);

                    // The image is drawn Size pixels in from each edge of a bitmap grown by twice
                    // Size, leaving room for the blur to spread.
                    using (Bitmap shadowsrc = new Bitmap(image.Width + shadow.Size * 2, image.Height + shadow.Size * 2,
                        PixelFormat.Format32bppArgb)) {

                        using (Graphics g2 = Graphics.FromImage(shadowsrc)) {
                            g2.DrawImage(image, shadow.Size, shadow.Size);
                        }

                        // Recolours the padded copy in place to the shadow colour while keeping
                        // the image's alpha shape. The return value is null in this mode, and the
                        // changed copy is used instead.
                        ImageEffects.FillImageColor(shadowsrc, shadow.Color, false);

                        ColorMatrix cba = new ColorMatrix(_identityMatrix);
                        using (ImageAttributes alpha = new ImageAttributes()) {
                            cba[3, 3] = shadow.Opacity / 255f;

                            alpha.ClearColorMatrix();
                            alpha.SetColorMatrix(cba, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                            using (Bitmap bluredShadow = ImageEffects.Convolution(shadowsrc,
                                ImageEffects.CreateGaussianMatrix(shadow.Size))) {

                                // Subtracting Size undoes the padding, so the shadow lines up with
                                // the image before the shadow offset is added.
                                g.DrawImage(bluredShadow,
                                    new Rectangle(
                                        (bounds.X + imageOffsetx) - shadow.Size + shadow.OffsetX,
                                        (bounds.Y + imageOffsety) - shadow.Size + shadow.OffsetY,
                                        bluredShadow.Width,
                                        bluredShadow.Height
                                        ),
                                    0, 0, bluredShadow.Width, bluredShadow.Height, GraphicsUnit.Pixel, alpha);

                            }
                        }
                    }
                }
                // Drawn after its shadow so the image appears on top, at its own pixel size.
                g.DrawImage(image, bounds.X+imageOffsetx, bounds.Y+imageOffsety);
            }

            // Gives the text only the space the image does not use.
            if (image != null) {
                if (!imageAboveText) {
                    // Beside the image, the text loses the image width. Center shifts it right by
                    // half the image width; Near shifts it by the image width plus a 4-pixel gap
                    // and narrows it by 4 more; Far leaves it in place.
                    bounds.Width -= image.Width;
                    switch (sf.Alignment) {
                        case StringAlignment.Center:
                            bounds.Offset(image.Width / 2, 0);
                            break;
                        case StringAlignment.Near:
                            bounds.Offset(image.Width + 4, 0);
                            bounds.Width -= 4;
                            break;
                    }
                }
                else {
                    // Above the image, the text loses the image height. Near moves it below the
                    // image, Center moves it down by half the image height, and Far leaves it at
                    // the bottom.
                    bounds.Height -= image.Height;
                    switch (sf.LineAlignment) {
                        case StringAlignment.Center:
                            bounds.Offset(0, image.Height / 2);
                            break;
                        case StringAlignment.Near:
                            bounds.Offset(0, image.Height);
                            break;
                    }
                }
            }

            // The brush is disposed after drawing. DrawStringWithShadow returns at once for empty
            // text, so an image-only call draws no text.
            using (Brush textBrush = new SolidBrush(color)) {
                ImageEffects.DrawStringWithShadow(g, text, font, textBrush, bounds, shadow, sf);
            }
            sf.Dispose();
        }

        /// <summary>
        /// Known colours are written as their name. Other colours become #RRGGBB when opaque, or
        /// #RRGGBBAA with alpha last, so red at alpha 128 gives #FF000080. A colour made with
        /// FromArgb is not a known colour even when its values match one, so it takes the hex form.
        /// </summary>
        public static string ToRGBHex(Color color) {
            if (color.IsKnownColor)
                return color.Name;
            else if (color.A == 255)
                return System.String.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
            else
                return System.String.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", color.R, color.G, color.B, color.A);
        }

        /// <summary>
        /// Reverses ToRGBHex. Null gives Color.Empty, and anything not starting with # goes to
        /// Color.FromName. A # string is read as two-digit hex pairs for red, green and blue, with
        /// alpha read only when the length is exactly 9. Other lengths keep alpha 255 and ignore
        /// characters after the seventh. A # string shorter than seven characters makes Substring
        /// throw ArgumentOutOfRangeException, and a non-hex digit makes int.Parse throw
        /// FormatException.
        /// </summary>
        public static Color FromRGBHex(string hex) {
            if (hex == null)
                return Color.Empty;

            if (hex.StartsWith("#")) {
                int r = int.Parse(hex.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
                int g = int.Parse(hex.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
                int b = int.Parse(hex.Substring(5, 2), System.Globalization.NumberStyles.HexNumber);
                int a = 255;
                if (hex.Length == 9) {
                    a = int.Parse(hex.Substring(7, 2), System.Globalization.NumberStyles.HexNumber);
                }
                return Color.FromArgb(a,r,g,b);
            } 
            return Color.FromName(hex);
        }
    }
}
