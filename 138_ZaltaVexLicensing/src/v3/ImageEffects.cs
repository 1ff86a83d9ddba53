namespace ZaltaVex.Licensing.v3
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using ZaltaVex.Licensing.v4;

    internal sealed class ImageEffects
    {
		/// <summary>
		/// Gaussian matrices cached by blur amount, so each amount is built once.
		/// </summary>
		private static HybridDictionary _gaussianMatrices = new HybridDictionary(64);

		#region Private Constructor
		private ImageEffects()
		{
			// Do not allow creation of class.
		}
		#endregion

		#region Matrixes
		/// <summary>
		/// 5x5 identity colour matrix; callers copy it and set only [3, 3], the alpha scale.
		/// </summary>
		private static readonly float[][] _identityMatrix = {
			new float[] {1, 0, 0, 0, 0},
			new float[] {0, 1, 0, 0, 0},
			new float[] {0, 0, 1, 0, 0},
			new float[] {0, 0, 0, 1, 0},
			new float[] {0, 0, 0, 0, 1}};
		#endregion

		#region Clone
		public static Bitmap Clone(Bitmap source, Rectangle bounds, PixelFormat format)
		{
			// When the whole image is requested, a plain clone is returned and the requested
			// format is not applied.
			if ((bounds.X == 0) && (bounds.Y == 0) && (bounds.Width == source.Width) && (bounds.Height == source.Height))
				return source.Clone() as Bitmap;

			// copy the requested area to a new bitmap
			Bitmap dstImage = new Bitmap(bounds.Width, bounds.Height, format);
			try
			{
				using (Graphics g = Graphics.FromImage(dstImage))
					g.DrawImage(source, new Rectangle(0, 0, bounds.Width, bounds.Height), bounds, GraphicsUnit.Pixel);
			}
			catch
			{
				// On failure the method returns null rather than throwing.
				if (dstImage != null)
					dstImage.Dispose();
				dstImage = null;
			}
			return dstImage;
		}
		#endregion

		#region MakeTransparent
		/// <summary>
		/// Used to adjust the alpha factor of an image.
		/// </summary>
		public static Bitmap MakeTransparent(Image bmp, int opacity)
		{
			Bitmap retval = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format32bppArgb);
			System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix(_identityMatrix);

			using (ImageAttributes ia = new ImageAttributes())
			{
				// Only the alpha scale changes. Opacity 0..255 maps to 0..1, so 128 gives about
				// 0.5.
				cm[3, 3] = opacity / 255f;
				ia.ClearColorMatrix();
				ia.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

				using (Graphics g = Graphics.FromImage(retval))
					g.DrawImage(bmp, new Rectangle(0, 0, retval.Width, retval.Height), 0, 0, retval.Width, retval.Height, GraphicsUnit.Pixel, ia);
			}

			return retval;
		}
		#endregion

		#region AssignColor
		/// <summary>
		/// Floods an image with a color while maintaining its opacity.
		/// </summary>
		public static Bitmap FillImageColor(Bitmap image, Color color, bool nonDestructive)
		{
			Bitmap retval = null;
			BitmapData iData = null;
			BitmapData oData = null;
			try
			{
				if (nonDestructive)
				{
					retval = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
					iData = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
					oData = retval.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
				}
				else
				{
					iData = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
					// In destructive mode both pointers walk the one lock and the image is
					// overwritten in place. retval stays null, so the method returns null and the
					// caller must read the result from image.
					oData = iData;
				}

				unsafe // LOCK BITS LEVEL
				{
					// *****************************
					// LOCAL VARIABLES
					// *****************************
					// ARGB
					int* srcScan;
					int* dstScan;
					
					// INCREMENTS
					int instrideOffset;
					int width, height;
					
					System.IntPtr Scan0 = iData.Scan0;
					srcScan = (int*)Scan0.ToPointer();
					dstScan = (int*)oData.Scan0.ToPointer();
					instrideOffset = (iData.Stride >> 2);

					// Stride in ints minus the width is the padding to skip at the end of each
					// row. The destination is stepped by this same value, which relies on both
					// locks having the same stride.
					instrideOffset -= image.Width; // modification made to get locking to work

					// Packs the fill colour into the low 24 bits that a 32bppArgb pixel uses when
					// read as an int. For example, R=0x12, G=0x34, B=0x56 gives 0x123456.
					var dstVal2 = color.R << 16 | color.G << 8 | color.B;
					// Masks the source pixel down to its alpha bits, ANDed bit for bit with the
					// fill colour's alpha. An alpha of 255 gives 0xFF000000, which is -16777216,
					// so the source alpha is kept unchanged. With color.A = 0x80, a source alpha
					// of 0xFF becomes 0x80 and a source alpha of 0x40 becomes 0.
					var srcVal2 = color.A == 255 ? -16777216 : color.A << 24;

					width = image.Width;
					height = image.Height;

					for (int ycounter = 0; ycounter < height; ++ycounter)
					{
						for (int xcounter = 0; xcounter < width; ++xcounter)
						{
							var pxval = *srcScan;

							*dstScan = pxval & srcVal2 | dstVal2;

							srcScan++;
							dstScan++;
						} // pixel loop
						srcScan += instrideOffset;
						dstScan += instrideOffset;
					} // scanline loop
				}
			}
			catch (Exception)
			{
				if (retval != null)
				{
					if (oData != null)
					{
						retval.UnlockBits(oData);
						oData = null;
					}
					if (nonDestructive)
						retval.Dispose();
				}
				throw;
			}
			finally
			{
				if (iData != null)
					image.UnlockBits(iData);

				// retval is null in destructive mode, so the shared lock is released only once,
				// through image.
				if (oData != null && retval != null)
					retval.UnlockBits(oData);
			}
			return retval;
		}
		#endregion
        
		#region Convolution
		/// <summary>
		/// Applies a convolution matrix to an image.  The <see cref="ConvolutionMatrix"/> is applied to each pixel sample and is used to generate weighted values for the colors.  An example of this might be the use of a gaussian convolution matrix to blur the image.
		/// </summary>
		/// <param name="image">The image to apply the convolution matrix to.</param>
		/// <param name="matrix">The <see cref="ConvolutionMatrix"/> to apply to the image.</param>
		/// <returns>The resutling image.</returns>
		public static Bitmap Convolution(Bitmap image, ConvolutionMatrix matrix)
		{
			Bitmap retval = null;
			Bitmap tmpval = null;
			BitmapData iData = null;
			BitmapData oData = null;
			try
			{
				retval = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
				iData = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
				oData = retval.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

				var dimX = matrix.DimX;
				var dimY = matrix.DimY;


				// For odd sizes this is the centre index, for example 5 gives 2.
				var offx = dimX >> 1;
				var offy = dimY >> 1;

				var boundaryY = dimY;
				var boundaryX = dimX;
				var boundaryOffY = offy;
				var boundaryOffX = offx;

				var matrixPosition = 0; // current row of the convolution matrix

				var height = image.Height;
				var width = image.Width;

				// Row padding in bytes. For a 10-pixel row with a stride of 40, it is 0.
				var offset = iData.Stride - (image.Width << 2);
				var adjustedOffset = (offset >> 2); // >> 2 to convert bytes to int offset
				var scanline = iData.Stride;

				// these precalculated pixel offsets are to allow the location of any pixel in the filter
				// if the convolution matrix were of size 3x3 then the following 9 pixel locations would be calculated (x*) 
				// for current pixel (X)
				// x1 x2 x3
				// x4 X  x5
				// x6 x7 x8
				var pixelOffsets = PreCalculatePixelOffsets(matrix, iData.Stride);

				// these are used only when the convolution matrix is isotropic
				// and a second, transposed pass is applied to the result of the first one
				int[,] pixelOffsetsComp = null;

				var factor = matrix.Factor;
				var offset2 = matrix.Offset;
				if (matrix.IsIsotropic)
					pixelOffsetsComp = PreCalculatePixelOffsetsCompliment(matrix, iData.Stride);
				unsafe // LOCK BITS LEVEL
				{
					// ************************************************
					// LOCALIZE MATRIX AND OFFSETS FOR FASTER PERFORMANCE
					// ************************************************
					int[][] localMatrix = new int[dimY][];
					for (var tmpy = 0; tmpy < dimY; tmpy++)
					{
						int[] tmp = new int[dimX];
						{
							for (var tmpx = 0; tmpx < dimX; tmpx++)
							{
								// Matrix is indexed [x, y]; copying it into jagged rows lets each
								// row be read with one array lookup.
								tmp[tmpx] = matrix.Matrix[tmpx, tmpy];
							}
						}
						localMatrix[tmpy] = tmp;
					}

					int[][] localOffset = new int[dimY][];
					for (var tmpy = 0; tmpy < dimY; tmpy++)
					{
						int[] tmp = new int[dimX];
						{
							for (var tmpx = 0; tmpx < dimX; tmpx++)
							{
								tmp[tmpx] = pixelOffsets[tmpx, tmpy];
							}
						}
						localOffset[tmpy] = tmp;
					}

					// *****************************
					// LOCAL VARIABLES
					// *****************************
					System.IntPtr Scan0 = iData.Scan0;
					System.IntPtr Scan1 = oData.Scan0;

					byte* inPtr = (byte*)Scan0.ToPointer();
					byte* outPtr = (byte*)Scan1.ToPointer();

					// TEMP VARIABLE FOR OFFSETTING
					int* src = (int*)Scan0.ToPointer();

					// ************************************************
					// CLAMP TABLE
					// ************************************************
					fixed (byte* clampTablePtr = &(ClipTable[255]))
					{
						// ************************************************
						// ACCUMULATION VARIABLES
						// ************************************************
						int r = 0;
						int g = 0;
						int b = 0;
						int a = 0;

						// RUNNING TOTALS OF COLOR AMTS AND FACTORING
						int runningColorValR;
						int runningColorValG;
						int runningColorValB;
						int runningColorValA;

						int runningTmp;
						int runningMatrixVal;
						int runningAlphaMatrixVal;

						int runningOffsetX;
						int runningOffsetY;

						int runningPositionPixelVal;

						int sampleOffset;

						// ************************************************
						// ACTUAL MATRIX ROW/COLUMN
						// ************************************************
						int[] matrixRow;
						int[] offsetRow;

						// apply convolution to the main image first
						for (var pixelY = 0; pixelY < height; pixelY++)
						{
							var newPixelY = pixelY - offy;
							for (var pixelX = 0; pixelX < width; pixelX++)
							{
								r = 0;
								g = 0;
								b = 0;
								a = 0;

								runningColorValR = 0;
								runningColorValG = 0;
								runningColorValB = 0;
								runningColorValA = 0;

								// Both divisors start at the full weight sum, and each weight
								// whose sample is skipped is subtracted. Edge pixels are therefore
								// averaged over the weights actually used. With weights 1,2,1 and
								// a sum of 4, a left-edge pixel divides by 3.
								runningMatrixVal = factor;
								runningAlphaMatrixVal = factor;

								for (matrixPosition = 0; matrixPosition < dimY; matrixPosition++)
								{
									matrixRow = localMatrix[matrixPosition];

									runningOffsetY = newPixelY + matrixPosition;

									if ((runningOffsetY < 0) || (runningOffsetY >= height))
									{
										// THIS HANDLES IF ANY OF THE MATRIX WHEN TIMES AGAINST THE ZERO BOUNDARY IS TOUCHED
										// IN THE PIXEL, REWEIGH THE MATRIX
										for (runningPositionPixelVal = 0; runningPositionPixelVal < dimX; runningPositionPixelVal++)
										{
											runningTmp = matrixRow[runningPositionPixelVal];

											runningMatrixVal -= runningTmp;
											runningAlphaMatrixVal -= runningTmp;
										}
									}
									else
									{
										offsetRow = localOffset[matrixPosition];

										var colOffset = pixelX - offx; // LOCATE CURRENT COLUMN OFFSET

										// THIS LOOP TAKES CARE OF EACH PIXEL IN ROW
										// MEANING THAT WE HAVE A MATRIX OF [X,Y]
										// WHICH CORRESPONDS TO COLUMNS OF THE MATRIX
										for (runningPositionPixelVal = 0; runningPositionPixelVal < dimX; runningPositionPixelVal++)
										{
											// FIRST CHECK RUNNING OFFSET ON MATRIX X AXIS
											sampleOffset = offsetRow[runningPositionPixelVal];
											runningTmp = matrixRow[runningPositionPixelVal];

											// IF CURRENT COLUMN OFFSET IS ON THE MATRIX X BOUNDARY
											runningOffsetX = colOffset + runningPositionPixelVal; // FIND OFFSET FROM CENTER OF MATRIX

											if ((runningOffsetX < 0) || (runningOffsetX >= width))
											{
												/* If any matrix element corresponds to a picture element that is outside the
												 * picture, then it is assumed the picture element has a color and alpha of 0
												 * for all four values separately.As a result any matrix element that is over a
												 * non-picture pixel will be ignored and will not be part of the running total. */
												runningMatrixVal -= runningTmp;
												runningAlphaMatrixVal -= runningTmp;
												continue;
											}

											// FULLY TRANSPARENT PIXELS ARE LEFT OUT OF THE COLOR TOTAL
											if (src[sampleOffset >> 2] == 0)
											{
												// A fully transparent sample (all four bytes zero)
												// is removed from the colour divisor only. Alpha
												// still fades toward the transparent area, but the
												// colour is averaged over the visible neighbours and
												// is not darkened.
												runningMatrixVal -= runningTmp;
												continue;
											}


											// WE HAVE A LEGAL PIXEL
											// GET VALUE ON PIXEL POSITION ARRAY (BGRA BYTE ORDER)
											runningColorValB += inPtr[sampleOffset] * runningTmp;
											runningColorValG += inPtr[(sampleOffset) + 1] * runningTmp;
											runningColorValR += inPtr[(sampleOffset) + 2] * runningTmp;
											runningColorValA += inPtr[(sampleOffset) + 3] * runningTmp;
										}

									}
								}

								// CHECK IF OUR RUNNING MATRIX VAL IS INDEED POSITIVE AS WE DIVIDE
								if (runningMatrixVal < 1)
									runningMatrixVal = 1;
								// When every weight was removed, as for a pixel with only
								// transparent or outside samples, the divisor would be zero.
								// Forcing it to 1 yields a zero sum instead.
								if (runningAlphaMatrixVal < 1)
									runningAlphaMatrixVal = 1;


								// ************************************************
								// APPLY FACTORING AND BRIGHTNESS ADJUSTMENT
								// ************************************************
								b = (runningColorValB / runningMatrixVal) + offset2;
								g = (runningColorValG / runningMatrixVal) + offset2;
								r = (runningColorValR / runningMatrixVal) + offset2;
								a = (runningColorValA / runningAlphaMatrixVal) + offset2;

								// ************************************************
								// FINALLY WRITE DATA (BGRA BYTE ORDER)
								// ************************************************
								*(byte*)outPtr = *(clampTablePtr + b);
								*(byte*)(outPtr + 1) = *(clampTablePtr + g);
								*(byte*)(outPtr + 2) = *(clampTablePtr + r);
								*(byte*)(outPtr + 3) = *(clampTablePtr + a);

								// inPtr, outPtr and src must advance in step, or the zero-pixel
								// test and the colour reads would refer to different pixels.
								inPtr += 4;
								outPtr += 4;
								src++;
							}
							src += adjustedOffset;
							inPtr += offset;
							outPtr += offset;
						}
						// Second pass for a separable matrix. The first-pass output becomes the
						// input and a fresh bitmap receives the result, so the same 1D weights are
						// applied across the other axis.
						if (matrix.IsIsotropic)
						{
							image.UnlockBits(iData);
							// tmpval keeps the first-pass bitmap so the finally block can release
							// its lock through it and dispose it.
							tmpval = retval;
							retval = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
							iData = oData;
							oData = retval.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

							inPtr = (byte*)iData.Scan0.ToPointer();
							outPtr = (byte*)oData.Scan0.ToPointer();

							src = (int*)inPtr;

							// The transposed offsets step by whole scanlines along the matrix
							// columns. For 5 taps and a stride of 400, they are -800, -400, 0, 400
							// and 800.
							localOffset = new int[boundaryY][];
							for (int tmpy = 0; tmpy < boundaryY; tmpy++)
							{
								int[] tmp = new int[boundaryX];
								{
									for (int tmpx = 0; tmpx < boundaryX; tmpx++)
									{
										tmp[tmpx] = pixelOffsetsComp[tmpy, tmpx];
									}
								}
								localOffset[tmpy] = tmp;
							}
							localMatrix = new int[dimX][];
							for (int tmpy = 0; tmpy < boundaryY; tmpy++)
							{
								int[] tmp = new int[boundaryX];
								{
									for (int tmpx = 0; tmpx < boundaryX; tmpx++)
									{
										tmp[tmpx] = matrix.Matrix[tmpx, tmpy];
									}
								}
								localMatrix[tmpy] = tmp;
							}

							for (var pixelY = 0; pixelY < height; pixelY++)
							{
								// In this pass the matrix's X extent runs down the column, so the
								// vertical centre shift is the X half-width.
								var newPixelY = pixelY - boundaryOffX;
								for (var pixelX = 0; pixelX < width; pixelX++)
								{
									// RGB sums
									g = 0;
									b = 0;
									r = 0;
									a = 0;

									runningColorValR = 0;
									runningColorValG = 0;
									runningColorValB = 0;
									runningColorValA = 0;

									runningMatrixVal = factor;
									runningAlphaMatrixVal = factor;

									var newPixelX = pixelX - boundaryOffY;

									for (matrixPosition = 0; matrixPosition < boundaryY; matrixPosition++)
									{
										matrixRow = localMatrix[matrixPosition];
										runningOffsetX = newPixelX + matrixPosition;

										if ((runningOffsetX < 0) || (runningOffsetX >= width))
										{
											// THIS HANDLES IF ANY OF THE MATRIX WHEN TIMES AGAINST THE ZERO BOUNDARY IS TOUCHED
											// IN THE PIXEL, REWEIGH THE MATRIX
											for (var runningColumn = 0; runningColumn < boundaryX; runningColumn++)
											{
												runningTmp = matrixRow[runningColumn];

												runningMatrixVal -= runningTmp;
												runningAlphaMatrixVal -= runningTmp;
											}
										}
										else
										{
											offsetRow = localOffset[matrixPosition];
											for (var runningColumn = 0; runningColumn < boundaryX; runningColumn++)
											{
												sampleOffset = offsetRow[runningColumn];
												runningTmp = matrixRow[runningColumn];

												runningOffsetY = newPixelY + runningColumn; // FIND OFFSET FROM CENTER OF MATRIX

												if ((runningOffsetY < 0) || (runningOffsetY >= height))
												{
													/* If any matrix element corresponds to a picture element that is outside the
													 * picture, then it is assumed the picture element has a color and alpha of 0
													 * for all four values separately.As a result any matrix element that is over a
													 * non-picture pixel will be ignored and will not be part of the running total. */
													runningMatrixVal -= runningTmp;
													runningAlphaMatrixVal -= runningTmp;
													continue;
												}

												// FULLY TRANSPARENT PIXELS ARE LEFT OUT OF THE COLOR TOTAL
												if (src[sampleOffset >> 2] == 0)
												{
													runningMatrixVal -= runningTmp;
													continue;
												}


												// WE HAVE A LEGAL PIXEL
												// GET VALUE ON PIXEL POSITION ARRAY (BGRA BYTE ORDER)
												runningColorValB += inPtr[sampleOffset] * runningTmp;
												runningColorValG += inPtr[(sampleOffset) + 1] * runningTmp;
												runningColorValR += inPtr[(sampleOffset) + 2] * runningTmp;
												runningColorValA += inPtr[(sampleOffset) + 3] * runningTmp;
											}
										}
									}

									// CHECK IF OUR RUNNING MATRIX VAL IS INDEED POSITIVE AS WE DIVIDE
									if (runningMatrixVal < 1)
										runningMatrixVal = 1;
									if (runningAlphaMatrixVal < 1)
										runningAlphaMatrixVal = 1;


									// ************************************************
									// APPLY FACTORING AND BRIGHTNESS ADJUSTMENT
									// ************************************************
									b = (runningColorValB / runningMatrixVal) + offset2;
									g = (runningColorValG / runningMatrixVal) + offset2;
									r = (runningColorValR / runningMatrixVal) + offset2;
									a = (runningColorValA / runningAlphaMatrixVal) + offset2;

									// ************************************************
									// FINALLY WRITE DATA (BGRA BYTE ORDER)
									// ************************************************
									*(byte*)outPtr = *(clampTablePtr + b);
									*(byte*)(outPtr + 1) = *(clampTablePtr + g);
									*(byte*)(outPtr + 2) = *(clampTablePtr + r);
									*(byte*)(outPtr + 3) = *(clampTablePtr + a);

									inPtr += 4;
									outPtr += 4;
									src++;

								} // column
								src += adjustedOffset;
								inPtr += offset;
								outPtr += offset;
							} // row
						} // has separable convolution filter

					} // fixed clamp table
				} // unsafe

			} // first try block
			catch (Exception)
			{
				if (retval != null)
				{
					if (oData != null)
					{
						retval.UnlockBits(oData);
						oData = null;
					}
					retval.Dispose();
				}
				throw;
			}
			finally
			{
				if (iData != null)
				{
					if (tmpval == null)
					{
						image.UnlockBits(iData);
					}
					else
					{
						tmpval.UnlockBits(iData);
						tmpval.Dispose();
					}
				}
				if (oData != null)
					retval.UnlockBits(oData);
			}

			return retval;
		}

		// clamp table, addressed from element 255 so that values from -255 to 512 map to 0..255
		static readonly byte[] ClipTable;
		static ImageEffects()
		{
			ClipTable = new byte[768];

			// Any value less than 0 equals 0, and any value greater than 255 equals 255.
			for (int i = 0; i < 768; i++)
			{
				int val = i - 255;
				ClipTable[i] = (byte)(val < 0 ? 0 : (val > 255 ? 255 : val));
			}
		}
		#region Clamp
		private static byte Clamp(int src, int offset)
		{
			uint tmpVal = (uint)(src + offset);
			if (tmpVal < 0) return (byte)0;
			if (tmpVal > 255) return (byte)255;
			return (byte)tmpVal;
		}
		#endregion
		#endregion
    
		#region Pre-calculate pixel offsets
		/// <summary>
		/// Pre-calculates the type of pixel offsets that will be used when a matrix is applied to an image.  This pre-calculation results in a performance gain on non-compliment convolution matrixes where there are no predefined zero valued entries.
		/// </summary>
		private static int[,] PreCalculatePixelOffsets(ConvolutionMatrix matrix, int scanline)
		{
			var dimX = matrix.DimX;
			var dimY = matrix.DimY;
			int[,] offset = new int[dimX, dimY];


			int offx = dimX >> 1;
			int offy = dimY >> 1;

			for (var i = 0; i < dimX; i++)
			{
				for (var j = 0; j < dimY; j++)
				{
					// Byte offset of each matrix cell from the current pixel. For 3x3 with a
					// stride of 40: top-left is -44, centre is 0 and bottom-right is 44. Offsets
					// can be negative and are dereferenced only after the bounds checks.
					offset[i, j] = ((j - offy) * scanline) + ((i - offx) << 2);

				}
			}
			return offset;
		}

		/// <summary>
		/// Rotates the offset matrices to use the opposite addressed matrix.  This is used when in the so called Isotropic Mode.
		/// </summary>
		private static int[,] PreCalculatePixelOffsetsCompliment(ConvolutionMatrix matrix, int scanline)
		{
			var dimY = matrix.DimY;
			var dimX = matrix.DimX;

			int[,] offset = new int[dimY, dimX];


			int offx = dimY >> 1;
			int offy = dimX >> 1;

			for (var i = 0; i < dimY; i++)
			{
				for (var j = 0; j < dimX; j++)
				{
					// Same as the offsets above, but the X cells step by scanline and the Y cells
					// step by 4 bytes.
					offset[i, j] = ((j - offy) * scanline) + ((i - offx) << 2);

				}
			}
			return offset;
		}
		#endregion

		#region Create Gaussian Matrix
		/// <summary>
		/// This method is used to pre-calculate the gaussian matrices if needed.  Applying these matrices to images results
		/// in image being blurred.
		/// </summary>
		/// <param name="amount">The blur radius.  The higher the number the more blurring that takes place.</param>
		/// <returns>The resulting <see cref="ConvolutionMatrix"/>.</returns>
		public static ConvolutionMatrix CreateGaussianMatrix(float amount)
		{
			// A cached matrix is returned without locking. The lookup is repeated under the lock
			// so two threads do not both build the same entry.
			object obj = _gaussianMatrices[amount];

			if (obj != null) 
				return (ConvolutionMatrix)obj;
			lock (typeof (ImageEffects))
			{
				obj = _gaussianMatrices[amount];
				if (obj == null)
				{
					var fuzzyAmt = 0; // sum of the matrix weights
					// Rounded up and then made odd so that there is a single centre tap. For
					// example, 4 gives 5, 4.2 gives 5 and 2 gives 3.
					var length = (int) Math.Ceiling(amount); // length should be odd!

					if (((length & 1) == 0)) length++;

					int[,] mtr = new int[length, 1];

					double r = 2 * amount;
					// Weights are scaled by 10000 so they survive rounding to int. For amount 2:
					// constant ≈ 795.8, and the taps are 620, 796, 620 with a sum of 2036.
					var constant = 1 / (r * Math.PI) * 10000;

					var center = length >> 1;
					for (var x = 1; x <= center; x++)
					{
						var newVal = (int) Math.Round(constant*Math.Pow(Math.E, -(x*x)/r));
						mtr[x + center, 0] = newVal;
						mtr[center - x, 0] = newVal;

						fuzzyAmt += newVal;
						fuzzyAmt += newVal;
					}

					// the middle must be calculated as it is the peak of the curve
					var centerVal = (int) Math.Round(constant*Math.Pow(Math.E, 0));
					mtr[center, 0] = centerVal;

					// the sum starts off with the middle value and is counted up from there
					fuzzyAmt += centerVal;

					// The sum is used as a divisor. It is zero only when every weight rounds to 0,
					// which happens for very large amounts.
					if (fuzzyAmt == 0)
						fuzzyAmt = 1;

					// trim the zero valued entries from both ends of the 1d matrix
					for (var i = 0; i < length; i++)
					{
						if (mtr[i, 0] != 0)
						{
							if (i == 0)
								break;
							int[,] matr = new int[length - i - i, 1];

							for (var j = 0; j < length - i - i; j++)
								matr[j, 0] = mtr[j + i, 0];

							mtr = matr;
							break;
						}
					}
					obj = new ConvolutionMatrix(mtr, fuzzyAmt, 0, true);
					_gaussianMatrices[amount] = obj;
				}
			}
			return (ConvolutionMatrix) obj;
		}
		#endregion

		#region DRAWSTRING WITH SHADOW
		public static void DrawStringWithShadow(Graphics g, string text, Font font, Brush brush, RectangleF layoutRect, DropShadow shadow, StringFormat format)
		{
			// Return if there is nothing to do
			if (text == null || text.Length == 0)
				return;

			if (shadow != null && shadow.Visible)
			{
				SizeF size = g.MeasureString(text, font, new SizeF(layoutRect.Width, layoutRect.Height), format);

				// Half the shadow size, forced odd, is the inset of the text inside the shadow
				// bitmap. For example, 8 gives 5 and 6 gives 3. The shadow is drawn back shifted
				// by the same amount so it lines up with layoutRect.
				int agAdjust = shadow.Size / 2;
				if ((agAdjust & 1) == 0)
					agAdjust++;
				int shadowsize = shadow.Size;

				// Extra room around the text so the blur can spread without being cut off.
				using (Bitmap shadowbmp = new Bitmap((int)Math.Ceiling(layoutRect.Width + shadowsize), (int)Math.Ceiling(layoutRect.Height + shadowsize + shadowsize), PixelFormat.Format32bppArgb))
				{
					shadowbmp.MakeTransparent(Color.White);

					using (Graphics shadowg = Graphics.FromImage(shadowbmp))
					{
						using (Brush tmpBrush = new SolidBrush(shadow.Color))
						{
							// The shadow glyphs use the same rendering settings as the real text
							// so their shapes match.
							shadowg.TextRenderingHint = g.TextRenderingHint;
							shadowg.SmoothingMode = g.SmoothingMode;
							shadowg.CompositingMode = g.CompositingMode;
							shadowg.CompositingQuality = g.CompositingQuality;

							shadowg.DrawString(text, font, tmpBrush,
								new RectangleF(agAdjust, agAdjust, layoutRect.Width, layoutRect.Height),
								format);
						} // tmpBrush
					}

					using (Bitmap gaussianShadow = Convolution(shadowbmp, ImageEffects.CreateGaussianMatrix(shadow.Size)))
					{
						System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix(_identityMatrix);
						using (ImageAttributes ia = new ImageAttributes())
						{
							// Opacity 0..255 maps to an alpha scale of 0..1. For example, 128
							// gives about 0.5.
							cm[3, 3] = shadow.Opacity / 255f;
							ia.ClearColorMatrix();
							ia.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

							g.DrawImage(gaussianShadow,
								new Rectangle((int)Math.Round(layoutRect.X + shadow.OffsetX - agAdjust),
											  (int)Math.Round(layoutRect.Y + shadow.OffsetY - agAdjust),
								gaussianShadow.Width, gaussianShadow.Height),
								0, 0, gaussianShadow.Width, gaussianShadow.Height,
								GraphicsUnit.Pixel,
								ia);
						}
					} // gaussianShadow
				} // shadowbmp
			} // has shadow

			// Drawn after the shadow so the text sits on top of it.
			g.DrawString(text, font, brush, layoutRect, format);
		}
		#endregion

		#region AdjustFormatToAlignment
		public static StringFormat AdjustFormatToAlignment(StringFormat format, System.Drawing.ContentAlignment alignment)
		{
			StringFormat retval = new StringFormat(format);

			// Set vertical alignment
			if (alignment == System.Drawing.ContentAlignment.TopCenter
				|| alignment == System.Drawing.ContentAlignment.TopLeft
				|| alignment == System.Drawing.ContentAlignment.TopRight)
				retval.LineAlignment = StringAlignment.Near;
			else if (alignment == System.Drawing.ContentAlignment.MiddleCenter
				|| alignment == System.Drawing.ContentAlignment.MiddleLeft
				|| alignment == System.Drawing.ContentAlignment.MiddleRight)
				retval.LineAlignment = StringAlignment.Center;
			else if (alignment == System.Drawing.ContentAlignment.BottomCenter
				|| alignment == System.Drawing.ContentAlignment.BottomLeft
				|| alignment == System.Drawing.ContentAlignment.BottomRight)
				retval.LineAlignment = StringAlignment.Far;

			// Set horizontal alignment
			if (alignment == System.Drawing.ContentAlignment.TopCenter
				|| alignment == System.Drawing.ContentAlignment.MiddleCenter
				|| alignment == System.Drawing.ContentAlignment.BottomCenter)
				retval.Alignment = StringAlignment.Center;
			if (alignment == System.Drawing.ContentAlignment.TopLeft
				|| alignment == System.Drawing.ContentAlignment.MiddleLeft
				|| alignment == System.Drawing.ContentAlignment.BottomLeft)
				retval.Alignment = StringAlignment.Near;
			if (alignment == System.Drawing.ContentAlignment.TopRight
				|| alignment == System.Drawing.ContentAlignment.MiddleRight
				|| alignment == System.Drawing.ContentAlignment.BottomRight)
				retval.Alignment = StringAlignment.Far;

			// Works on a copy, so the caller's format is unchanged. Alignments not listed keep the
			// values from the copy.
			retval.FormatFlags &= ~(StringFormatFlags.NoWrap | StringFormatFlags.FitBlackBox);
			return retval;
		}
		#endregion

		#region CreateAdjustedColor
		public static Color CreateAdjustedColor(Color baseColor, int brightness)
		{
			// Adds brightness to each channel and clamps to 0..255; alpha is kept. For example,
			// (200,100,10) + 80 gives (255,180,90).
			int newR = baseColor.R + (brightness * 1000 / 1000);
			int newG = baseColor.G + (brightness * 1000 / 1000);
			int newB = baseColor.B + (brightness * 1000 / 1000);

			return Color.FromArgb(
				baseColor.A,
				(newR > 255 ? 255 : (newR < 0 ? 0 : newR)),
				(newG > 255 ? 255 : (newG < 0 ? 0 : newG)),
				(newB > 255 ? 255 : (newB < 0 ? 0 : newB)));
		}
		#endregion

		#region CreateDodgeColor, BoostDodge
		public static Color CreateDodgeColor(Color baseColor, int amount)
		{
			var oldR = baseColor.R;
			var oldG = baseColor.G;
			var oldB = baseColor.B;

			var newR = BoostDodge(oldR, amount);
			var newG = BoostDodge(oldG, amount);
			var newB = BoostDodge(oldB, amount);

			return Color.FromArgb(
				baseColor.A,
				newR,
				newG,
				newB);
		}

		private static byte BoostDodge(int original, int amount)
		{
			// 255 - amount is the divisor, so amount must be below 255. For example, original 100
			// with amount 55 gives 25500 / 200 = 127.
			int val = (original * 255) / (255 - amount);
			if (val > 255)
				return 255;
			return (byte)val;
		}
		#endregion

		#region CreateBurnColor, BoostBurn
		public static Color CreateBurnColor(Color baseColor, int amount)
		{
			var oldR = baseColor.R;
			var oldG = baseColor.G;
			var oldB = baseColor.B;

			// After this, amount becomes the divisor in BoostBurn, so the incoming amount must not
			// be 255.
			amount = 255 - amount;

			var newR = BoostBurn(oldR, amount);
			var newG = BoostBurn(oldG, amount);
			var newB = BoostBurn(oldB, amount);

			return Color.FromArgb(
				baseColor.A,
				newR,
				newG,
				newB);
		}

		private static byte BoostBurn(int original, int amount)
		{
			// For example, original 100 with an incoming amount of 55 (200 here) gives 255 - 155 *
			// 255 / 200 = 58.
			int val = 255 - (((255 - original) * 255) / amount);
			if (val < 0) // just in case we overflow
				return 0;
			return (byte)val;
		}
		#endregion

        public static void PaintText(Graphics g, String text, Color color, Font font, ContentAlignment textAlign, int offsetx, int offsety, Image image, bool imageAboveText, DropShadow shadow, Rectangle bounds, bool noWrap)
		{
			if (text == null || text.Length == 0)
				return;

			if (font == null)
				throw new ArgumentNullException("font", "Must provide font");
			// An empty rectangle is treated as missing bounds.
			if (bounds == Rectangle.Empty)
				throw new ArgumentNullException("bounds", "Must provide bounds");

			// A copy, so the shared GenericTypographic instance is never modified.
			StringFormat format = new StringFormat(StringFormat.GenericTypographic);
			format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoClip;
			format.FormatFlags &= ~(StringFormatFlags.NoWrap | StringFormatFlags.LineLimit);

            format.Trimming = StringTrimming.None;
            // An ampersand in the text underlines the next character instead of being drawn.
            format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

			if (noWrap)
				format.FormatFlags |= StringFormatFlags.NoWrap;


			switch (textAlign)
			{
				case ContentAlignment.TopLeft:
					break;
				case ContentAlignment.TopCenter:
					format.Alignment = StringAlignment.Center;
					break;
				case ContentAlignment.TopRight:
					format.Alignment = StringAlignment.Far;
					break;
				case ContentAlignment.MiddleLeft:
					format.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleCenter:
					format.LineAlignment = StringAlignment.Center;
					format.Alignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleRight:
					format.LineAlignment = StringAlignment.Center;
					format.Alignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomLeft:
					format.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomCenter:
					format.LineAlignment = StringAlignment.Far;
					format.Alignment = StringAlignment.Center;
					break;
				case ContentAlignment.BottomRight:
					format.LineAlignment = StringAlignment.Far;
					format.Alignment = StringAlignment.Far;
					break;
			}

			// The offset is applied before the icon layout, so the icon and the text move
			// together.
			bounds.Offset(offsetx, offsety);

			if (image != null)
			{
				// measure the text size
				SizeF textSize;
				if (text == null || text.Length == 0)
				{
					textSize = SizeF.Empty;
				}
				else
				{
					textSize = g.MeasureString(text, font, bounds.Size, format);
				}
				Size textBounds = new Size((int)Math.Ceiling(textSize.Width), (int)Math.Ceiling(textSize.Height));

				int imageoffsetx = 0;
				int imageoffsety = 0;

				if (!imageAboveText)
				{
					// A 2-pixel gap between icon and text, used only when there is text width to
					// separate.
					int offsetX = textBounds.Width > 0 ? 2 : 0;
					switch (textAlign)
					{
						case ContentAlignment.TopLeft:
							imageoffsetx = 0;
							imageoffsety = (textBounds.Height - image.Height) / 2;
							break;
						case ContentAlignment.TopCenter:
							imageoffsetx = (bounds.Width - (textBounds.Width + image.Width)) / 2 - offsetX;
							imageoffsety = (textBounds.Height - image.Height) / 2;
							break;
						case ContentAlignment.TopRight:
							imageoffsetx = bounds.Width - textBounds.Width - image.Width - offsetX * 2;
							imageoffsety = (textBounds.Height - image.Height) / 2;
							break;
						case ContentAlignment.MiddleLeft:
							imageoffsetx = 0;
							imageoffsety = (bounds.Height - image.Height) / 2;
							break;
						case ContentAlignment.MiddleCenter:
							imageoffsetx = (bounds.Width - (textBounds.Width + image.Width)) / 2 - offsetX;
							imageoffsety = (bounds.Height - image.Height) / 2;
							break;
						case ContentAlignment.MiddleRight:
							imageoffsetx = bounds.Width - textBounds.Width - image.Width - 4;
							imageoffsety = (bounds.Height - image.Height) / 2;
							break;
						case ContentAlignment.BottomLeft:
							imageoffsetx = 0;
							imageoffsety = bounds.Height - textBounds.Height - (image.Height - textBounds.Height) / 2;
							break;
						case ContentAlignment.BottomCenter:
							imageoffsetx = (bounds.Width - (textBounds.Width + image.Width)) / 2 - offsetX;
							imageoffsety = bounds.Height - textBounds.Height + (textBounds.Height - image.Height) / 2;
							break;
						case ContentAlignment.BottomRight:
							imageoffsetx = bounds.Width - textBounds.Width - image.Width - offsetX * 2;
							imageoffsety = bounds.Height - textBounds.Height + (textBounds.Height - image.Height) / 2;
							break;
					}

					// This cancels the upward shift of bounds made for the shadow below. In the
					// beside-text layout only the text moves up and the icon stays put.
					if (shadow != null && shadow.Visible)
						imageoffsety = imageoffsety + shadow.Size / 2;
				}
				else
				{
					switch (textAlign)
					{
						case ContentAlignment.TopLeft:
							imageoffsetx = (textBounds.Width - image.Width) / 2;
							imageoffsety = 0;
							break;
						case ContentAlignment.TopCenter:
							imageoffsetx = (bounds.Width - image.Width) / 2;
							imageoffsety = 0;
							break;
						case ContentAlignment.TopRight:
							imageoffsetx = bounds.Width - textBounds.Width + (textBounds.Width - image.Width) / 2;
							imageoffsety = 0;
							break;
						case ContentAlignment.MiddleLeft:
							imageoffsetx = (textBounds.Width - image.Width) / 2;
							imageoffsety = (bounds.Height - image.Height - textBounds.Height) / 2;
							break;
						case ContentAlignment.MiddleCenter:
							imageoffsetx = (bounds.Width - image.Width) / 2;
							imageoffsety = (bounds.Height - image.Height - textBounds.Height) / 2;
							break;
						case ContentAlignment.MiddleRight:
							imageoffsetx = bounds.Width - textBounds.Width + (textBounds.Width - image.Width) / 2;
							imageoffsety = (bounds.Height - image.Height - textBounds.Height) / 2;
							break;
						case ContentAlignment.BottomLeft:
							imageoffsetx = (textBounds.Width - image.Width) / 2;
							imageoffsety = bounds.Height - textBounds.Height - image.Height;
							break;
						case ContentAlignment.BottomCenter:
							imageoffsetx = (bounds.Width - image.Width) / 2;
							imageoffsety = bounds.Height - textBounds.Height - image.Height;
							break;
						case ContentAlignment.BottomRight:
							imageoffsetx = bounds.Width - textBounds.Width + (textBounds.Width - image.Width) / 2;
							imageoffsety = bounds.Height - textBounds.Height - image.Height;
							break;
					}
				}

				if (shadow != null && shadow.Visible)
				{
					// Text and icon are lifted by half the shadow size so the blurred shadow below
					// them stays inside the area.
					bounds.Offset(0, -shadow.Size / 2);

					int size = shadow.Size;
					// Padded by the shadow size on every side so the blur has room. The result is
					// drawn back at -size to line up with the icon.
					using (Bitmap iconShadow = new Bitmap(image.Width + size * 2, image.Height + size * 2, PixelFormat.Format32bppArgb))
					{
						using (Graphics shadowg = Graphics.FromImage(iconShadow))
						{
							shadowg.DrawImage(image, size, size);
						}
						// Destructive mode floods iconShadow in place; the returned value is null
						// and is not needed.
						ImageEffects.FillImageColor(iconShadow, shadow.Color, false);

						System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix(_identityMatrix);
						using (ImageAttributes ia = new ImageAttributes())
						{
							cm[3, 3] = shadow.Opacity / 255f;
							ia.ClearColorMatrix();
							ia.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

							using (Bitmap gaussianShadow = ImageEffects.Convolution(iconShadow, ImageEffects.CreateGaussianMatrix(shadow.Size)))
							{
								g.DrawImage(gaussianShadow,
									new Rectangle(bounds.X + imageoffsetx - size + shadow.OffsetX,
												  bounds.Y + imageoffsety - size + shadow.OffsetY,
										gaussianShadow.Width,
										gaussianShadow.Height),
									0, 0, gaussianShadow.Width, gaussianShadow.Height,
									GraphicsUnit.Pixel,
									ia);
							} // gaussianShadow
						} // ia
					} // iconShadow
				}
				g.DrawImage(image, bounds.X + imageoffsetx, bounds.Y + imageoffsety);
			} // image != null


			if (image != null)
			{
				if (!imageAboveText)
				{
					// The text area loses the icon width. A left-aligned caption also moves past
					// the icon plus a 4-pixel gap, and a right-aligned one keeps its position.
					bounds.Width = bounds.Width - image.Width;
					switch (format.Alignment)
					{
						case StringAlignment.Center:
							bounds.Offset(image.Width / 2, 0);
							break;
						case StringAlignment.Near:
							bounds.Offset(image.Width + 4, 0);
							bounds.Width -= 4;
							break;
					}
				}
				else
				{
					bounds.Height = bounds.Height - image.Height;
					switch (format.LineAlignment)
					{
						case StringAlignment.Center:
							bounds.Offset(0, image.Height / 2);
							break;
						case StringAlignment.Near:
							bounds.Offset(0, image.Height);
							break;
					}
				}
			}

			using (Brush brush = new SolidBrush(color))
			using (format)
				ImageEffects.DrawStringWithShadow(g, text, font, brush, bounds, shadow, format);
		}

		public static string ToRGBHex(Color color)
		{
			// Known colours are written by name. Opaque colours are written as #RRGGBB and others
			// as #RRGGBBAA with alpha last; for example, red at alpha 128 gives #FF000080.
			if (color.IsKnownColor) return color.Name;
			if (color.A == 255) return String.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
			return String.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", color.R, color.G, color.B, color.A);
		}

		public static Color FromRGBHex(String hex)
		{
			if (hex == null) return Color.Empty;
			// A value starting with # needs at least 7 characters or Substring throws, and non-hex
			// digits make Parse throw. Alpha is read only when the length is exactly 9; otherwise
			// it is 255.
			if (hex.StartsWith("#"))
			{
				var r = int.Parse(hex.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
				var g = int.Parse(hex.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
				var b = int.Parse(hex.Substring(5, 2), System.Globalization.NumberStyles.HexNumber);
				var a = 255;
				if (hex.Length == 9) a = int.Parse(hex.Substring(7, 2), System.Globalization.NumberStyles.HexNumber);
				return Color.FromArgb(a, r, g, b);
			}
			else
			{
				// Anything without # is treated as a colour name, which matches the names written
				// by ToRGBHex.
				return Color.FromName(hex);
			}
		}
    } // end of ImageEffects
} // end of namespace
