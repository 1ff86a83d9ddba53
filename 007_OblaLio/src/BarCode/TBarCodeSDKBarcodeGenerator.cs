/*
 * Adapts a native barcode library to the program's BarcodeGenerator interface; a single instance
 * registers the license once, runs a test generation, and then serves every request. Each
 * generation allocates a native handle, maps the program's enums and per-type properties onto it,
 * and encodes the data. It then draws through two static callbacks that append bars and text
 * positions to lists reached through a GCHandle. The collected geometry is rescaled so its
 * proportions match the requested width and height, and text positions are normalized to the bar
 * extent. The errorCode field holds the outcome of the most recent call and is translated by
 * ErrorCode, and every allocated native handle is freed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using OblaLio.Annotations;
using OblaLio.Win32;

namespace OblaLio.BarCode
{
	internal class TBarCodeSDKBarcodeGenerator : OblaLio.Annotations.BarcodeGenerator
	{
		/// <summary>
		/// Native error code of the most recent operation: 0 on success and -1 for failures that
		/// carry no native code. Each generation or size query resets it, so ErrorCode reports only
		/// the latest call on this shared instance.
		/// </summary>
		private int errorCode;

		/// <summary>
		/// Returns the one instance created by the static initializer below; the constructor is
		/// private, and that initializer is its only caller here.
		/// </summary>
		internal static OblaLio.Annotations.BarcodeGenerator GetGenerator { get { return generator; } }
		/// <summary>
		/// Builds the callback delegates, registers the license, and marks the generator valid only
		/// if the license call raised nothing and a test barcode can then be produced. A
		/// TBarCodeException keeps its native code, and any other exception becomes -1.
		/// </summary>
		private TBarCodeSDKBarcodeGenerator()
		{
			// The delegates are stored in static fields, so they stay reachable for as long as the
			// native library holds their function pointers during drawing.
			drawBarCallback = new TBarCode.DrawBarCallback(DrawBarCallbackFunc);
			drawTextCallback = new TBarCode.DrawTextCallback(DrawTextCallbackFunc);
			try
			{
				// The license is registered first, before the self-test below makes any other
				// native call.
				TBarCode.LicenseMe("Mem: LICENSEE_PLACEHOLDER", TBarCode.LicenseKind.Developer, 1, "LICENSE_KEY_PLACEHOLDER", TBarCode.ProductID.Prod2D);
			}
			catch (TBarCodeException exception)
			{
				errorCode = exception.ErrorCode;
			}
			catch
			{
				errorCode = -1;
			}
			// Validity is first set from the license result alone. The self-test runs only when
			// that succeeded, and a failing self-test turns validity back off with code -1.
			isValid = (errorCode == (int)TBarCode.ErrorCode.OK);
			if (!isValid.Value)
				return;
			if (!IsTBarCodeSDKBarcodeGeneratorOk)
			{
				errorCode = -1;
				isValid = false;
			}
		}

		/// <summary>
		/// Self-test: generates a Code 2 of 5 barcode from the library's own default data inside a
		/// 3:1 width-to-height box. Width 15 and height 5 are both multiplied by the default font
		/// size, so the font-to-height ratio passed to SetFontHeight is always 1/5. A true result
		/// requires that no exception occurred and that at least one bar was drawn, because
		/// GenerateBarcode fails when no bars arrive.
		/// </summary>
		private bool IsTBarCodeSDKBarcodeGeneratorOk
		{
			get
			{
				BarcodeProperties props = new BarcodeProperties(null, default(bool?), default(CheckDigitMethod?));
				double ratio = props.TextProperties.FontSize;
				BarcodeBar[] bars;
				BarcodeText[] texts;
				string checkDigits;
				return GenerateBarcode(15 * ratio, 5 * ratio, BarcodeType.Code2OF5,
				                          TBarCode.GetDefaultDataByType(TBarCodeType(BarcodeType.Code2OF5)),
				                          props, out bars, out texts, out checkDigits);
			}
		}

		/// <summary>
		/// Called by the native library once per bar during DrawCB. The bar goes into the second
		/// tuple item after every value is divided by 1000 and the vertical axis is flipped: stored
		/// Y is 1 minus the far edge (y + height) divided by 1000. Example: native y 2000 and
		/// height 1000 give Y = -(3000)/1000 + 1 = -2 and Height 1. A zero customData records
		/// nothing and still returns 0, while any exception returns 1 and drops the bar.
		/// </summary>
		private static int DrawBarCallbackFunc(IntPtr customData, IntPtr drawDC, double x, double y, double width, double height)
		{
			try
			{
				if (customData != IntPtr.Zero)
				{
					// The handle's target must be the tuple built in GenerateBarcode; any other
					// object throws InvalidCastException here, and the callback then returns 1.
					var data = (Tuple<IntPtr, List<BarcodeBar>, List<TBarcodeText>>)GCHandle.FromIntPtr(customData).Target;
					var draw_dc = data.Item1;
					var bars = data.Item2;
					x /= 1000;
					y = -(y + height) / 1000 + 1;
					width /= 1000;
					height /= 1000;
					bars.Add(new BarcodeBar(x, y, width, height));
				}
			}
			catch
			{
				return 1;
			}
			return 0;
		}
		/// <summary>
		/// Called once per text item during DrawCB; only the position and the characters are kept.
		/// The x value is divided by 1000 and y becomes 1 - y/1000, so native y 5000 gives -4, on
		/// the same flipped axis as the bars. Substring throws if the string is shorter than
		/// numberOfCharacters; that, or a failed marshal of the font pointer, makes the callback
		/// return 1 with nothing recorded.
		/// </summary>
		private static int DrawTextCallbackFunc(IntPtr customData, IntPtr drawDC, IntPtr font, double x, double y, TBarCode.Align alignment, IntPtr text, int numberOfCharacters, ref TBarCode.RECTD drawArea, int textIndex)
		{
			try
			{
				string check_text = System.Runtime.InteropServices.Marshal.PtrToStringAuto(text).Substring(0, numberOfCharacters);
				var t = (UnsafeNativeMethods.LOGFONT)Marshal.PtrToStructure(font, typeof(UnsafeNativeMethods.LOGFONT));
				if (customData != IntPtr.Zero)
				{
					var data = (Tuple<IntPtr, List<BarcodeBar>, List<TBarcodeText>>)GCHandle.FromIntPtr(customData).Target;
					var draw_dc = data.Item1;
					var texts = data.Item3;
					x /= 1000;
					y = 1 - y / 1000;
					texts.Add(new TBarcodeText(x, y, check_text));
				}
			}
			catch
			{
				return 1;
			}
			return 0;
		}

		public override string Name { get { return "TBarCodeSDK"; } }

		/// <summary>
		/// Exactly the 24 types that TBarCodeType maps to a native type other than None; a type
		/// added here needs a matching case there.
		/// </summary>
		public override IEnumerable<BarcodeType> SupportedBarcodes
		{
			get
			{
				yield return BarcodeType.Code2OF5;
				yield return BarcodeType.Code2OF5IL;
				yield return BarcodeType.Code3OF9;
				yield return BarcodeType.CodaBar2;
				yield return BarcodeType.Code9OF3;
				yield return BarcodeType.Code11;
				yield return BarcodeType.Code128A;
				yield return BarcodeType.Code128B;
				yield return BarcodeType.Code128C;
				yield return BarcodeType.EAN8;
				yield return BarcodeType.EAN13;
				yield return BarcodeType.EAN14;
				yield return BarcodeType.EAN128;
				yield return BarcodeType.UPCA;
				yield return BarcodeType.UPCE;
				yield return BarcodeType.ISBN13;
				yield return BarcodeType.ISMN;
				yield return BarcodeType.ISSN;
				yield return BarcodeType.LOGMARS;
				yield return BarcodeType.VIN;
				yield return BarcodeType.DataMatrix;
				yield return BarcodeType.PDF417;
				yield return BarcodeType.QRCode;
				yield return BarcodeType.Aztec;
			}
		}
		/// <summary>
		/// Returns the library's sample data for the type, or an empty string while the generator
		/// is invalid; errorCode is left untouched.
		/// </summary>
		public override string DefaultData(IBarcode barcode)
		{
			if (!IsValid)
				return string.Empty;
			return TBarCode.GetDefaultDataByType(TBarCodeType(barcode.Type));
		}
		/// <summary>
		/// Returns the native maximum data length for the type, or 0 while invalid, without
		/// touching errorCode.
		/// </summary>
		public override int MaxLengthOfData(IBarcode barcode)
		{
			if (!IsValid)
				return 0;
			return TBarCode.GetMaxLenOfData(TBarCodeType(barcode.Type));
		}
		/// <summary>
		/// This library yields only rectangles and text, so polylines is always null; size, type,
		/// data and properties all come from the barcode object.
		/// </summary>
		public override bool GenerateBarcode(IBarcode barcode, out BarcodeBar[] bars, out BarcodePolyline[] polylines, out BarcodeText[] texts, out string checkDigits)
		{
			polylines = null;
			return GenerateBarcode(barcode.Width, barcode.Height, barcode.Type, barcode.Data, barcode.Properties, out bars, out texts, out checkDigits);
		}
		/// <summary>
		/// Delegates to the private overload, which returns false for anything other than
		/// DataMatrix, QR Code and Aztec.
		/// </summary>
		public override bool Get2DBarcodeSize(IBarcode barcode, out int rows, out int cols)
		{
			return Get2DBarcodeSize(barcode.Type, barcode.Data, barcode.Properties, out rows, out cols);
		}
		/// <summary>
		/// Lists the native check-digit methods valid for the type, translated back through
		/// BarcodeCheckDigitMethod. Because this is an iterator, the native queries run only when
		/// the sequence is enumerated.
		/// </summary>
		public override IEnumerable<CheckDigitMethod> SupportedCheckDigitMethods(BarcodeType type)
		{
			TBarCode.GetCDListByType(TBarCodeType(type));
			foreach (var item in TBarCode.GetCDListByType(TBarCodeType(type)))
			{
				yield return BarcodeCheckDigitMethod(item);
			}
		}
		/// <summary>
		/// Translates the last native code into the program's ErrorCode. Native codes without a
		/// counterpart (Bad_Len_CC, Draw, Not_Supported, Module_NotFound, BCCreateNotCalled,
		/// QuietZoneTooSmall) collapse to OtherError, as does any value not listed.
		/// </summary>
		public override ErrorCode ErrorCode
		{
			get
			{
				switch ((TBarCode.ErrorCode)errorCode)
				{
					case TBarCode.ErrorCode.OK:
						return ErrorCode.OK;
					case TBarCode.ErrorCode.Invalid_Parameter:
						return ErrorCode.InvalidParameter;
					case TBarCode.ErrorCode.Invalid_Data:
						return ErrorCode.InvalidData;
					case TBarCode.ErrorCode.Bad_Len:
						return ErrorCode.BadLength;
					case TBarCode.ErrorCode.Bad_Len_CC:
						return ErrorCode.OtherError;
					case TBarCode.ErrorCode.Too_Many_Characters:
						return ErrorCode.TooManyCharacters;
					case TBarCode.ErrorCode.Draw:
						return ErrorCode.OtherError;
					case TBarCode.ErrorCode.Empty:
						return ErrorCode.Empty;
					case TBarCode.ErrorCode.Not_Supported:
						return ErrorCode.OtherError;
					case TBarCode.ErrorCode.Not_Implemented:
						return ErrorCode.NotImplemented;
					case TBarCode.ErrorCode.Module_NotFound:
						return ErrorCode.OtherError;
					case TBarCode.ErrorCode.BCCreateNotCalled:
						return ErrorCode.OtherError;
					case TBarCode.ErrorCode.InvalidCodePage:
						return ErrorCode.InvalidCodePage;
					case TBarCode.ErrorCode.BadFormat:
						return ErrorCode.BadFormat;
					case TBarCode.ErrorCode.WrongCheckDigit:
						return ErrorCode.WrongCheckDigit;
					case TBarCode.ErrorCode.QuietZoneTooSmall:
						return ErrorCode.OtherError;
					case TBarCode.ErrorCode.InvalidHexDigit:
						return ErrorCode.InvalidHexDigit;
					default:
						return ErrorCode.OtherError;
				}
			}
		}
		/// <summary>
		/// Produces bars and text for one barcode in three stages: configure and encode on a native
		/// handle, draw through the callbacks into local lists, then rescale the collected
		/// geometry. Outputs start as null and empty, and every failure path leaves them that way.
		/// The result is false when the generator is invalid, when a native or other exception
		/// occurs, or when no bar was drawn.
		/// </summary>
		private bool GenerateBarcode(double barcodeWidth, double barcodeHeight, BarcodeType type, string data, IBarcodeProperties properties, out BarcodeBar[] barsOut, out BarcodeText[] textsOut, out string checkDigits)
		{
			barsOut = null;
			textsOut = null;
			checkDigits = string.Empty;

			if (!IsValid)
			{
				errorCode = -1;
				return false;
			}
			// Reset here so the check-digit read in finally can tell whether this call failed.
			errorCode = 0;
			var bars = new List<BarcodeBar>();
			var texts = new List<TBarcodeText>();

			bool ret = true;
			IntPtr tbarcode = IntPtr.Zero;
			TBarCode.RECTD quiet_zone;
			quiet_zone.left = quiet_zone.bottom = quiet_zone.right = quiet_zone.top = 0;

			double ratio = barcodeWidth / barcodeHeight;

			// The drawing rectangle has a fixed height of 1,000,000 and a width of ratio times
			// that, so the native output has the requested proportions at high resolution.
			// Example: width 30 and height 10 give ratio 3 and w 3,000,000. The width is raised to
			// 100 when it would be smaller; a ratio of 0.00005 would give 50.
			double h = 1000000.0;
			double w = ratio * h;
			if (w < 100d)
				w = 100;

			UnsafeNativeMethods.RECT rect;
			rect.left = 0;
			rect.bottom = 0;
			rect.right = (int)w;
			rect.top = (int)h;

			// Row count of the native symbol; a value of 1 enables the bar-height grouping used to
			// place text after drawing. It stays 0 when an exception occurs before GetCountRows.
			int countOfRows = 0;
			try
			{
				TBarCode.Alloc(out tbarcode);
				TBarCode.SetBCType(tbarcode, TBarCodeType(type));
				// Each 2D type reads its own properties interface through as. If properties does
				// not implement that interface, the member access throws NullReferenceException,
				// which the general catch turns into -1 and a false result.
				if (type == BarcodeType.DataMatrix)
				{
					var dataMatrixProperties = properties as IDatamatrixBarcodeProperties;
					TBarCode.Set_DM_Size(tbarcode, TBarCodeDataMatrixSize(dataMatrixProperties.Size));
					TBarCode.Set_DM_Rectangular(tbarcode, dataMatrixProperties.Rectangular);
				}
				else if (type == BarcodeType.QRCode)
				{
					var qrProperties = properties as IQRCodeBarcodeProperties;
					TBarCode.Set_QR_ECLevel(tbarcode, TBarCodeQRCodeECLevel(qrProperties.ErrorCorrectionLevel));
					TBarCode.SetCodePage(tbarcode, TBarCodeCodePage(qrProperties.Encoding));
				}
				else if (type == BarcodeType.PDF417)
				{
					// Rows and columns are passed through unchanged, and an unlisted
					// error-correction level arrives as -1.
					var pdfProperties = properties as IPDF417BarcodeProperties;
					TBarCode.Set_PDF417_ECLevel(tbarcode, TBarCodePDF417ECLevel(pdfProperties.ErrorCorrectionLevel));
					TBarCode.Set_PDF417_Rows(tbarcode, pdfProperties.Rows);
					TBarCode.Set_PDF417_Columns(tbarcode, pdfProperties.Columns);
				}
				else if (type == BarcodeType.Aztec)
				{
					var aztecProperties = properties as IAztecBarcodeProperties;
					TBarCode.Set_Aztec_ErrorCorrection(tbarcode, aztecProperties.ErrorCorrectionLevel);
					TBarCode.Set_Aztec_EnforceBinaryEncoding(tbarcode, aztecProperties.EnforceBinaryEncoding);
					// A rune value of -1 means rune mode is off. In rune mode the size is forced
					// to the default, and the rune number converted to text replaces the caller's
					// data; for example, rune 7 encodes the text 7.
					bool runeMode = aztecProperties.Rune != -1;
					TBarCode.Set_Aztec_RuneMode(tbarcode, runeMode);
					if (runeMode)
					{
						TBarCode.Set_Aztec_Size(tbarcode, TBarCodeAztecSize(AztecSize.Default));
						data = aztecProperties.Rune.ToString();
					}
					else
					{
						TBarCode.Set_Aztec_Size(tbarcode, TBarCodeAztecSize(aztecProperties.Size));
					}
				}
				// The check-digit method is applied to every type, including the 2D ones; unknown
				// values map to Standard.
				TBarCode.SetCDMethod(tbarcode, TBarCodeCheckDigitMethod(properties.CheckDigitMethod));
				// The length passed is the UTF-16 character count. A null data string throws when
				// data.Length is read, before the native call, and is reported as -1.
				TBarCode.SetText(tbarcode, data, data.Length);
				// Zero quiet zone on every side, in millimetres, so the library adds no margin
				// around the drawn symbol.
				TBarCode.SetQuietZone(tbarcode, ref quiet_zone, TBarCode.MUnit.MM);
				TBarCode.SetFontName(tbarcode, FontFamily.GenericSansSerif.Name);
				// Font height is the font size divided by the barcode height, converted from
				// meters to points and truncated to int. This makes the text size relative to the
				// barcode rather than absolute; the self-test, for example, passes 1/5.
				TBarCode.SetFontHeight(tbarcode, (int)TBarCode.ConvertMetersToPoints(properties.TextProperties.FontSize / barcodeHeight));
				TBarCode.SetPrintText(tbarcode, properties.ShowText, false);
				TBarCode.SetTextDist(tbarcode, 0);
				TBarCode.SetTextAlignment(tbarcode, TBarCode.Align.Center);

				// A TBarCodeException from any of these three calls skips drawing and lands in the
				// first catch with its native code.
				TBarCode.Check(tbarcode);
				TBarCode.CalcCD(tbarcode);
				TBarCode.Create(tbarcode);
				countOfRows = TBarCode.GetCountRows(tbarcode);

				// The tuple bundles the handle with the two lists the callbacks fill, and the
				// GCHandle turns it into an IntPtr that the library passes back as customData. It
				// is freed in the inner finally once DrawCB returns or throws, so the handle never
				// outlives this call.
				var data_handle = GCHandle.Alloc(new Tuple<IntPtr, List<BarcodeBar>, List<TBarcodeText>>(tbarcode, bars, texts));
				try
				{
					TBarCode.SetCBData(tbarcode, GCHandle.ToIntPtr(data_handle));
					TBarCode.SetFuncDrawBar(tbarcode, drawBarCallback);
					TBarCode.SetFuncDrawText(tbarcode, drawTextCallback);
					// Drawing targets a zero device context; the callbacks only record geometry
					// into the lists.
					TBarCode.DrawCB(tbarcode, IntPtr.Zero, ref rect);
				}
				finally
				{
					data_handle.Free();
				}
			}
			catch (TBarCodeException exception)
			{
				// A failure anywhere in the sequence discards partial geometry, so a failed call
				// never returns a half-drawn barcode. The emptied lists then make the bounds check
				// below return false.
				errorCode = exception.ErrorCode;
				ret = false;

				bars.Clear();
				texts.Clear();
			}
			catch
			{
				errorCode = -1;
				ret = false;

				bars.Clear();
				texts.Clear();
			}
			finally
			{
				// Check digits are read only when no exception occurred, and a failure while
				// reading them leaves an empty string. The handle is freed in every case once it
				// was allocated.
				if (tbarcode != IntPtr.Zero)
				{
					if (errorCode == 0)
					{
						try
						{
							TBarCode.GetCheckDigits(tbarcode, out checkDigits);
						}
						catch
						{
							checkDigits = string.Empty;
						}
					}
					TBarCode.Free(tbarcode);
				}
			}
			// For single-row symbols, increaseHeights collects index 0 plus each index whose bar Y
			// or height differs from the bar at the last recorded index, marking where runs of
			// equal bars start. Multi-row symbols leave it empty, so their text is never
			// re-centred.
			var increaseHeights = new List<int>();
			int heightMinIndex = 0;

			if (countOfRows == 1 && bars.Count > 0)
				increaseHeights.Add(heightMinIndex);

			// Bounding box of all bars in callback coordinates; starting from the extreme values
			// lets the first bar set all four bounds.
			double left = double.MaxValue;
			double right = double.MinValue;
			double top = double.MaxValue;
			double bottom = double.MinValue;
			for (int i = 0; i < bars.Count; ++i)
			{
				var bar = bars[i];
				if (left > bar.X)
					left = bar.X;
				if (right < bar.X + bar.Width)
					right = bar.X + bar.Width;
				if (top > bar.Y)
					top = bar.Y;
				if (bottom < bar.Y + bar.Height)
					bottom = bar.Y + bar.Height;

				// Example: bar heights 50, 50, 50, 60, 60, 50 at equal Y record indices 0, 3 and
				// 5. Each bar is compared with the start of the current run, not with its
				// neighbour.
				if (countOfRows == 1 && i != 0)
				{
					if (!Geometry.Accuracy.EqualDoubles(bars[heightMinIndex].Y, bar.Y) ||
						!Geometry.Accuracy.EqualDoubles(bars[heightMinIndex].Height, bar.Height))
					{
						heightMinIndex = i;
						increaseHeights.Add(heightMinIndex);
					}
				}
			}

			// When no bar was drawn the bounds keep their start values, so the call fails, keeping
			// any native code already set or using -1, and both outputs stay null.
			if (left == double.MaxValue || right == double.MinValue || top == double.MaxValue || bottom == double.MinValue)
			{
				if (errorCode == 0)
					errorCode = -1;

				return false;
			}
			// scale = (w/h) × height extent ÷ width extent stretches X so the bar extent takes
			// exactly the drawing rectangle's proportions. Example: w/h 3, width extent 600 and
			// height extent 100 give scale 0.5, turning 600 into 300, which is three times the
			// height. Y and heights are copied unchanged.
			double scale = w / h / (right - left) * (bottom - top);

			if (bars.Count > 0)
				barsOut = new BarcodeBar[bars.Count];

			// Arrays are created only for non-empty lists, so textsOut stays null when no text
			// callback fired.
			if (texts.Count > 0)
				textsOut = new BarcodeText[texts.Count];

			for (int i = 0; i < bars.Count; i++)
				barsOut[i] = new BarcodeBar(scale * bars[i].X, bars[i].Y, scale * bars[i].Width, bars[i].Height);

			// Text X becomes an offset from the left bar bound, divided by the width extent. Text
			// Y is mapped into the bar extent, with 0 at the smallest bar Y and 1 at the largest
			// bar bottom.
			for (int i = 0; i < texts.Count; i++)
			{
				double x;
				if (texts[i].X < left)
				{
					x = texts[i].X - left;
				}
				else if (texts[i].X > right)
				{
					x = texts[i].X - left;
				}
				else
				{
					x = texts[i].X - left;

					// Inside the bars' horizontal span the text may be re-centred on the gap
					// between runs. Prev is the last recorded run start at or left of the text,
					// and next is the first one to its right; the search stops at the first
					// recorded bar lying right of the text.
					int prevHeightMinIndex = -1;
					int nextHeightMinIndex = -1;

					foreach (var index in increaseHeights)
					{
						if (bars[index].X <= texts[i].X)
							prevHeightMinIndex = index;
						else
						{
							nextHeightMinIndex = index;
							break;
						}

					}

					if (prevHeightMinIndex > -1)
					{
						// leftBorder is the right edge of the bar just before the run start, or
						// the run start's own X for index 0. The text moves to the midpoint
						// between leftBorder and the next run start, or the right bound when none
						// follows. Example: left 0, bar 2 ends at 12, run starts at bars 3 (X 15)
						// and 40 (X 100), text X 20: prev is 3, next is 40, and x = 12 + (100 −
						// 12)/2 = 56.
						double leftBorder = prevHeightMinIndex > 0 ? bars[prevHeightMinIndex - 1].X + bars[prevHeightMinIndex - 1].Width: bars[prevHeightMinIndex].X;
						if (nextHeightMinIndex > -1)
						{
							x = leftBorder + (bars[nextHeightMinIndex].X - leftBorder) / 2 - left;
						}
						else
						{
							x = leftBorder + (right - leftBorder) / 2 - left;
						}
					}
				}
				// Dividing by the width extent puts text inside the span between 0 and 1, while
				// text left or right of the bars falls below 0 or above 1.
				textsOut[i] = new BarcodeText(x / (right - left), (texts[i].Y - top) / (bottom - top), texts[i].Text);
			}
			return ret;
		}
		/// <summary>
		/// Computes rows and columns of a 2D symbol by running the same configuration, Check,
		/// CalcCD and Create sequence as GenerateBarcode, without drawing. Only DataMatrix, QR Code
		/// and Aztec proceed; any other type, PDF417 included, returns false with errorCode left at
		/// 0 and both outputs 0.
		/// </summary>
		private bool Get2DBarcodeSize(BarcodeType type, string data, IBarcodeProperties properties, out int rows, out int cols)
		{
			cols = rows = 0;

			if (!IsValid)
			{
				errorCode = -1;
				return false;
			}
			errorCode = 0;

			if (type != BarcodeType.DataMatrix && type != BarcodeType.QRCode && type != BarcodeType.Aztec)
				return false;

			bool ret = true;
			IntPtr tbarcode = IntPtr.Zero;
			TBarCode.RECTD quiet_zone;
			quiet_zone.left = quiet_zone.bottom = quiet_zone.right = quiet_zone.top = 0;

			try
			{
				TBarCode.Alloc(out tbarcode);
				TBarCode.SetBCType(tbarcode, TBarCodeType(type));
				if (type == BarcodeType.DataMatrix)
				{
					var dataMatrixProperties = properties as IDatamatrixBarcodeProperties;
					TBarCode.Set_DM_Size(tbarcode, TBarCodeDataMatrixSize(dataMatrixProperties.Size));
					TBarCode.Set_DM_Rectangular(tbarcode, dataMatrixProperties.Rectangular);
				}
				else if (type == BarcodeType.QRCode)
				{
					var qrProperties = properties as IQRCodeBarcodeProperties;
					TBarCode.Set_QR_ECLevel(tbarcode, TBarCodeQRCodeECLevel(qrProperties.ErrorCorrectionLevel));
					TBarCode.SetCodePage(tbarcode, TBarCodeCodePage(qrProperties.Encoding));
				}
				else if (type == BarcodeType.Aztec)
				{
					var aztecProperties = properties as IAztecBarcodeProperties;
					TBarCode.Set_Aztec_ErrorCorrection(tbarcode, aztecProperties.ErrorCorrectionLevel);
					TBarCode.Set_Aztec_EnforceBinaryEncoding(tbarcode, aztecProperties.EnforceBinaryEncoding);
					bool runeMode = aztecProperties.Rune != -1;
					TBarCode.Set_Aztec_RuneMode(tbarcode, runeMode);
					if (runeMode)
					{
						TBarCode.Set_Aztec_Size(tbarcode, TBarCodeAztecSize(AztecSize.Default));
						int rune = aztecProperties.Rune;
						data = rune.ToString();
					}
					else
					{
						TBarCode.Set_Aztec_Size(tbarcode, TBarCodeAztecSize(aztecProperties.Size));
					}
				}
				TBarCode.SetCDMethod(tbarcode, TBarCodeCheckDigitMethod(properties.CheckDigitMethod));
				TBarCode.SetText(tbarcode, data, data.Length);
				TBarCode.SetQuietZone(tbarcode, ref quiet_zone, TBarCode.MUnit.MM);
				TBarCode.SetFontName(tbarcode, FontFamily.GenericSansSerif.Name);
				// Here the font size goes to ConvertMetersToPoints as is, without being divided by
				// any barcode height.
				TBarCode.SetFontHeight(tbarcode, (int)TBarCode.ConvertMetersToPoints(properties.TextProperties.FontSize));
				TBarCode.SetPrintText(tbarcode, properties.ShowText, false);
				TBarCode.SetTextDist(tbarcode, 0);
				TBarCode.SetTextAlignment(tbarcode, TBarCode.Align.Center);

				TBarCode.Check(tbarcode);
				TBarCode.CalcCD(tbarcode);
				TBarCode.Create(tbarcode);
				// If Get2D_XCols throws after GetCountRows succeeded, rows keeps the native count
				// while cols stays 0 and the result is false.
				rows = TBarCode.GetCountRows(tbarcode);
				cols = TBarCode.Get2D_XCols(tbarcode);
			}
			catch (TBarCodeException exception)
			{
				errorCode = exception.ErrorCode;
				ret = false;
			}
			catch
			{
				errorCode = -1;
				ret = false;
			}
			finally
			{
				if (tbarcode != IntPtr.Zero)
					TBarCode.Free(tbarcode);
			}
			return ret;
		}

		/// <summary>
		/// Maps the program's barcode type to the native one; QRCode maps to the native QRCode2005,
		/// and any unlisted type maps to None.
		/// </summary>
		TBarCode.Type TBarCodeType(BarcodeType type)
		{
			switch (type)
			{
				case BarcodeType.Code2OF5:
					return TBarCode.Type.Code2OF5;
				case BarcodeType.Code2OF5IL:
					return TBarCode.Type.Code2OF5IL;
				case BarcodeType.Code3OF9:
					return TBarCode.Type.Code3OF9;
				case BarcodeType.CodaBar2:
					return TBarCode.Type.CodaBar2;
				case BarcodeType.Code9OF3:
					return TBarCode.Type.Code9OF3;
				case BarcodeType.Code11:
					return TBarCode.Type.Code11;
				case BarcodeType.Code128A:
					return TBarCode.Type.Code128A;
				case BarcodeType.Code128B:
					return TBarCode.Type.Code128B;
				case BarcodeType.Code128C:
					return TBarCode.Type.Code128C;
				case BarcodeType.EAN8:
					return TBarCode.Type.EAN8;
				case BarcodeType.EAN13:
					return TBarCode.Type.EAN13;
				case BarcodeType.EAN14:
					return TBarCode.Type.EAN14;
				case BarcodeType.EAN128:
					return TBarCode.Type.EAN128;
				case BarcodeType.UPCA:
					return TBarCode.Type.UPCA;
				case BarcodeType.UPCE:
					return TBarCode.Type.UPCE;
				case BarcodeType.ISBN13:
					return TBarCode.Type.ISBN13;
				case BarcodeType.ISMN:
					return TBarCode.Type.ISMN;
				case BarcodeType.ISSN:
					return TBarCode.Type.ISSN;
				case BarcodeType.LOGMARS:
					return TBarCode.Type.LOGMARS;
				case BarcodeType.VIN:
					return TBarCode.Type.VIN;
				case BarcodeType.DataMatrix:
					return TBarCode.Type.DataMatrix;
				case BarcodeType.PDF417:
					return TBarCode.Type.PDF417;
				case BarcodeType.QRCode:
					return TBarCode.Type.QRCode2005;
				case BarcodeType.Aztec:
					return TBarCode.Type.Aztec;
				default:
					return TBarCode.Type.None;
			}
		}
		/// <summary>
		/// One-to-one mapping by name; unknown values fall back to Standard, not to None.
		/// </summary>
		TBarCode.CheckDigitMethod TBarCodeCheckDigitMethod(CheckDigitMethod checkDigitMethod)
		{
			switch (checkDigitMethod)
			{
				case CheckDigitMethod.None:
					return TBarCode.CheckDigitMethod.None;
				case CheckDigitMethod.Standard:
					return TBarCode.CheckDigitMethod.Standard;
				case CheckDigitMethod.Mod10:
					return TBarCode.CheckDigitMethod.Mod10;
				case CheckDigitMethod.Mod43:
					return TBarCode.CheckDigitMethod.Mod43;
				case CheckDigitMethod.Mod47_2:
					return TBarCode.CheckDigitMethod.Mod47_2;
				case CheckDigitMethod.DPLeit:
					return TBarCode.CheckDigitMethod.DPLeit;
				case CheckDigitMethod.DPIdent:
					return TBarCode.CheckDigitMethod.DPIdent;
				case CheckDigitMethod.Code11_1:
					return TBarCode.CheckDigitMethod.Code11_1;
				case CheckDigitMethod.Code11_2:
					return TBarCode.CheckDigitMethod.Code11_2;
				case CheckDigitMethod.USPSPostnet:
					return TBarCode.CheckDigitMethod.USPSPostnet;
				case CheckDigitMethod.MSI_1:
					return TBarCode.CheckDigitMethod.MSI_1;
				case CheckDigitMethod.MSI_2:
					return TBarCode.CheckDigitMethod.MSI_2;
				case CheckDigitMethod.Plessey:
					return TBarCode.CheckDigitMethod.Plessey;
				case CheckDigitMethod.EAN8:
					return TBarCode.CheckDigitMethod.EAN8;
				case CheckDigitMethod.EAN13:
					return TBarCode.CheckDigitMethod.EAN13;
				case CheckDigitMethod.UPCA:
					return TBarCode.CheckDigitMethod.UPCA;
				case CheckDigitMethod.UPCE:
					return TBarCode.CheckDigitMethod.UPCE;
				case CheckDigitMethod.EAN128:
					return TBarCode.CheckDigitMethod.EAN128;
				case CheckDigitMethod.Code128:
					return TBarCode.CheckDigitMethod.Code128;
				case CheckDigitMethod.RM4SCC:
					return TBarCode.CheckDigitMethod.RM4SCC;
				case CheckDigitMethod.PZN:
					return TBarCode.CheckDigitMethod.PZN;
				case CheckDigitMethod.Mod11W7:
					return TBarCode.CheckDigitMethod.Mod11W7;
				case CheckDigitMethod.EAN14:
					return TBarCode.CheckDigitMethod.EAN14;
				case CheckDigitMethod.Mod10Kor:
					return TBarCode.CheckDigitMethod.Mod10Kor;
				case CheckDigitMethod.Mod10Pla:
					return TBarCode.CheckDigitMethod.Mod10Pla;
				case CheckDigitMethod.Mod10ItlPst25:
					return TBarCode.CheckDigitMethod.Mod10ItlPst25;
				case CheckDigitMethod.Mod36:
					return TBarCode.CheckDigitMethod.Mod36;
				case CheckDigitMethod.Mod16:
					return TBarCode.CheckDigitMethod.Mod16;
				case CheckDigitMethod.Mod10Luhn:
					return TBarCode.CheckDigitMethod.Mod10Luhn;
				case CheckDigitMethod.VIN:
					return TBarCode.CheckDigitMethod.VIN;
				case CheckDigitMethod.Mod10LuhnRev:
					return TBarCode.CheckDigitMethod.Mod10LuhnRev;
				case CheckDigitMethod.Mod23PPSN:
					return TBarCode.CheckDigitMethod.Mod23PPSN;
				case CheckDigitMethod.Mod10IMPackage:
					return TBarCode.CheckDigitMethod.Mod10IMPackage;
				case CheckDigitMethod.Mod11W10:
					return TBarCode.CheckDigitMethod.Mod11W10;
				case CheckDigitMethod.SwedishPostal:
					return TBarCode.CheckDigitMethod.SwedishPostal;
				case CheckDigitMethod.Mod11W9:
					return TBarCode.CheckDigitMethod.Mod11W9;
				case CheckDigitMethod.Mod37WP2:
					return TBarCode.CheckDigitMethod.Mod37WP2;
				default:
					return TBarCode.CheckDigitMethod.Standard;
			}
		}
		/// <summary>
		/// Inverse of TBarCodeCheckDigitMethod with the same fallback, so a native method without a
		/// counterpart is reported as Standard.
		/// </summary>
		CheckDigitMethod BarcodeCheckDigitMethod(TBarCode.CheckDigitMethod checkDigitMethod)
		{
			switch (checkDigitMethod)
			{
				case TBarCode.CheckDigitMethod.None:
					return CheckDigitMethod.None;
				case TBarCode.CheckDigitMethod.Standard:
					return CheckDigitMethod.Standard;
				case TBarCode.CheckDigitMethod.Mod10:
					return CheckDigitMethod.Mod10;
				case TBarCode.CheckDigitMethod.Mod43:
					return CheckDigitMethod.Mod43;
				case TBarCode.CheckDigitMethod.Mod47_2:
					return CheckDigitMethod.Mod47_2;
				case TBarCode.CheckDigitMethod.DPLeit:
					return CheckDigitMethod.DPLeit;
				case TBarCode.CheckDigitMethod.DPIdent:
					return CheckDigitMethod.DPIdent;
				case TBarCode.CheckDigitMethod.Code11_1:
					return CheckDigitMethod.Code11_1;
				case TBarCode.CheckDigitMethod.Code11_2:
					return CheckDigitMethod.Code11_2;
				case TBarCode.CheckDigitMethod.USPSPostnet:
					return CheckDigitMethod.USPSPostnet;
				case TBarCode.CheckDigitMethod.MSI_1:
					return CheckDigitMethod.MSI_1;
				case TBarCode.CheckDigitMethod.MSI_2:
					return CheckDigitMethod.MSI_2;
				case TBarCode.CheckDigitMethod.Plessey:
					return CheckDigitMethod.Plessey;
				case TBarCode.CheckDigitMethod.EAN8:
					return CheckDigitMethod.EAN8;
				case TBarCode.CheckDigitMethod.EAN13:
					return CheckDigitMethod.EAN13;
				case TBarCode.CheckDigitMethod.UPCA:
					return CheckDigitMethod.UPCA;
				case TBarCode.CheckDigitMethod.UPCE:
					return CheckDigitMethod.UPCE;
				case TBarCode.CheckDigitMethod.EAN128:
					return CheckDigitMethod.EAN128;
				case TBarCode.CheckDigitMethod.Code128:
					return CheckDigitMethod.Code128;
				case TBarCode.CheckDigitMethod.RM4SCC:
					return CheckDigitMethod.RM4SCC;
				case TBarCode.CheckDigitMethod.PZN:
					return CheckDigitMethod.PZN;
				case TBarCode.CheckDigitMethod.Mod11W7:
					return CheckDigitMethod.Mod11W7;
				case TBarCode.CheckDigitMethod.EAN14:
					return CheckDigitMethod.EAN14;
				case TBarCode.CheckDigitMethod.Mod10Kor:
					return CheckDigitMethod.Mod10Kor;
				case TBarCode.CheckDigitMethod.Mod10Pla:
					return CheckDigitMethod.Mod10Pla;
				case TBarCode.CheckDigitMethod.Mod10ItlPst25:
					return CheckDigitMethod.Mod10ItlPst25;
				case TBarCode.CheckDigitMethod.Mod36:
					return CheckDigitMethod.Mod36;
				case TBarCode.CheckDigitMethod.Mod16:
					return CheckDigitMethod.Mod16;
				case TBarCode.CheckDigitMethod.Mod10Luhn:
					return CheckDigitMethod.Mod10Luhn;
				case TBarCode.CheckDigitMethod.VIN:
					return CheckDigitMethod.VIN;
				case TBarCode.CheckDigitMethod.Mod10LuhnRev:
					return CheckDigitMethod.Mod10LuhnRev;
				case TBarCode.CheckDigitMethod.Mod23PPSN:
					return CheckDigitMethod.Mod23PPSN;
				case TBarCode.CheckDigitMethod.Mod10IMPackage:
					return CheckDigitMethod.Mod10IMPackage;
				case TBarCode.CheckDigitMethod.Mod11W10:
					return CheckDigitMethod.Mod11W10;
				case TBarCode.CheckDigitMethod.SwedishPostal:
					return CheckDigitMethod.SwedishPostal;
				case TBarCode.CheckDigitMethod.Mod11W9:
					return CheckDigitMethod.Mod11W9;
				case TBarCode.CheckDigitMethod.Mod37WP2:
					return CheckDigitMethod.Mod37WP2;
				default:
					return CheckDigitMethod.Standard;
			}
		}
		/// <summary>
		/// Square, rectangular and rectangular-extension sizes map by name; anything unlisted maps
		/// to the native Default.
		/// </summary>
		TBarCode.DMSizes TBarCodeDataMatrixSize(DataMatrixSize size)
		{
			switch (size)
			{
				case DataMatrixSize.SquareSymbol_10x10:
					return TBarCode.DMSizes.SquareSymbol_10x10;
				case DataMatrixSize.SquareSymbol_12x12:
					return TBarCode.DMSizes.SquareSymbol_12x12;
				case DataMatrixSize.SquareSymbol_14x14:
					return TBarCode.DMSizes.SquareSymbol_14x14;
				case DataMatrixSize.SquareSymbol_16x16:
					return TBarCode.DMSizes.SquareSymbol_16x16;
				case DataMatrixSize.SquareSymbol_18x18:
					return TBarCode.DMSizes.SquareSymbol_18x18;
				case DataMatrixSize.SquareSymbol_20x20:
					return TBarCode.DMSizes.SquareSymbol_20x20;
				case DataMatrixSize.SquareSymbol_22x22:
					return TBarCode.DMSizes.SquareSymbol_22x22;
				case DataMatrixSize.SquareSymbol_24x24:
					return TBarCode.DMSizes.SquareSymbol_24x24;
				case DataMatrixSize.SquareSymbol_26x26:
					return TBarCode.DMSizes.SquareSymbol_26x26;
				case DataMatrixSize.SquareSymbol_32x32:
					return TBarCode.DMSizes.SquareSymbol_32x32;
				case DataMatrixSize.SquareSymbol_36x36:
					return TBarCode.DMSizes.SquareSymbol_36x36;
				case DataMatrixSize.SquareSymbol_40x40:
					return TBarCode.DMSizes.SquareSymbol_40x40;
				case DataMatrixSize.SquareSymbol_44x44:
					return TBarCode.DMSizes.SquareSymbol_44x44;
				case DataMatrixSize.SquareSymbol_48x48:
					return TBarCode.DMSizes.SquareSymbol_48x48;
				case DataMatrixSize.SquareSymbol_52x52:
					return TBarCode.DMSizes.SquareSymbol_52x52;
				case DataMatrixSize.SquareSymbol_64x64:
					return TBarCode.DMSizes.SquareSymbol_64x64;
				case DataMatrixSize.SquareSymbol_72x72:
					return TBarCode.DMSizes.SquareSymbol_72x72;
				case DataMatrixSize.SquareSymbol_80x80:
					return TBarCode.DMSizes.SquareSymbol_80x80;
				case DataMatrixSize.SquareSymbol_88x88:
					return TBarCode.DMSizes.SquareSymbol_88x88;
				case DataMatrixSize.SquareSymbol_96x96:
					return TBarCode.DMSizes.SquareSymbol_96x96;
				case DataMatrixSize.SquareSymbol_104x104:
					return TBarCode.DMSizes.SquareSymbol_104x104;
				case DataMatrixSize.SquareSymbol_120x120:
					return TBarCode.DMSizes.SquareSymbol_120x120;
				case DataMatrixSize.SquareSymbol_132x132:
					return TBarCode.DMSizes.SquareSymbol_132x132;
				case DataMatrixSize.SquareSymbol_144x144:
					return TBarCode.DMSizes.SquareSymbol_144x144;
				case DataMatrixSize.RectangularSymbol_8x18:
					return TBarCode.DMSizes.RectangularSymbol_8x18;
				case DataMatrixSize.RectangularSymbol_8x32:
					return TBarCode.DMSizes.RectangularSymbol_8x32;
				case DataMatrixSize.RectangularSymbol_12x26:
					return TBarCode.DMSizes.RectangularSymbol_12x26;
				case DataMatrixSize.RectangularSymbol_12x36:
					return TBarCode.DMSizes.RectangularSymbol_12x36;
				case DataMatrixSize.RectangularSymbol_16x36:
					return TBarCode.DMSizes.RectangularSymbol_16x36;
				case DataMatrixSize.RectangularSymbol_16x48:
					return TBarCode.DMSizes.RectangularSymbol_16x48;
				case DataMatrixSize.RectangularExtensionSymbol_8x48:
					return TBarCode.DMSizes.RectangularExtensionSymbol_8x48;
				case DataMatrixSize.RectangularExtensionSymbol_8x64:
					return TBarCode.DMSizes.RectangularExtensionSymbol_8x64;
				case DataMatrixSize.RectangularExtensionSymbol_12x64:
					return TBarCode.DMSizes.RectangularExtensionSymbol_12x64;
				case DataMatrixSize.RectangularExtensionSymbol_16x64:
					return TBarCode.DMSizes.RectangularExtensionSymbol_16x64;
				case DataMatrixSize.RectangularExtensionSymbol_24x32:
					return TBarCode.DMSizes.RectangularExtensionSymbol_24x32;
				case DataMatrixSize.RectangularExtensionSymbol_24x36:
					return TBarCode.DMSizes.RectangularExtensionSymbol_24x36;
				case DataMatrixSize.RectangularExtensionSymbol_24x48:
					return TBarCode.DMSizes.RectangularExtensionSymbol_24x48;
				case DataMatrixSize.RectangularExtensionSymbol_24x64:
					return TBarCode.DMSizes.RectangularExtensionSymbol_24x64;
				case DataMatrixSize.RectangularExtensionSymbol_26x32:
					return TBarCode.DMSizes.RectangularExtensionSymbol_26x32;
				case DataMatrixSize.RectangularExtensionSymbol_26x40:
					return TBarCode.DMSizes.RectangularExtensionSymbol_26x40;
				case DataMatrixSize.RectangularExtensionSymbol_26x48:
					return TBarCode.DMSizes.RectangularExtensionSymbol_26x48;
				case DataMatrixSize.RectangularExtensionSymbol_26x64:
					return TBarCode.DMSizes.RectangularExtensionSymbol_26x64;
				default:
					return TBarCode.DMSizes.Default;
			}
		}
		/// <summary>
		/// Compact, full-range, _Rd and Rune sizes map by name. Unlisted values map to Default, the
		/// same size that rune mode requests explicitly.
		/// </summary>
		TBarCode.AztecSizes TBarCodeAztecSize(AztecSize size)
		{
			switch (size)
			{
				case AztecSize.Compact_15x15:
					return TBarCode.AztecSizes.Compact_15x15;
				case AztecSize.Compact_19x19:
					return TBarCode.AztecSizes.Compact_19x19;
				case AztecSize.Compact_23x23:
					return TBarCode.AztecSizes.Compact_23x23;
				case AztecSize.Compact_27x27:
					return TBarCode.AztecSizes.Compact_27x27;
				case AztecSize.FullRange_31x31:
					return TBarCode.AztecSizes.FullRange_31x31;
				case AztecSize.FullRange_37x37:
					return TBarCode.AztecSizes.FullRange_37x37;
				case AztecSize.FullRange_41x41:
					return TBarCode.AztecSizes.FullRange_41x41;
				case AztecSize.FullRange_45x45:
					return TBarCode.AztecSizes.FullRange_45x45;
				case AztecSize.FullRange_49x49:
					return TBarCode.AztecSizes.FullRange_49x49;
				case AztecSize.FullRange_53x53:
					return TBarCode.AztecSizes.FullRange_53x53;
				case AztecSize.FullRange_57x57:
					return TBarCode.AztecSizes.FullRange_57x57;
				case AztecSize.FullRange_61x61:
					return TBarCode.AztecSizes.FullRange_61x61;
				case AztecSize.FullRange_67x67:
					return TBarCode.AztecSizes.FullRange_67x67;
				case AztecSize.FullRange_71x71:
					return TBarCode.AztecSizes.FullRange_71x71;
				case AztecSize.FullRange_75x75:
					return TBarCode.AztecSizes.FullRange_75x75;
				case AztecSize.FullRange_79x79:
					return TBarCode.AztecSizes.FullRange_79x79;
				case AztecSize.FullRange_83x83:
					return TBarCode.AztecSizes.FullRange_83x83;
				case AztecSize.FullRange_87x87:
					return TBarCode.AztecSizes.FullRange_87x87;
				case AztecSize.FullRange_91x91:
					return TBarCode.AztecSizes.FullRange_91x91;
				case AztecSize.FullRange_95x95:
					return TBarCode.AztecSizes.FullRange_95x95;
				case AztecSize.FullRange_101x101:
					return TBarCode.AztecSizes.FullRange_101x101;
				case AztecSize.FullRange_105x105:
					return TBarCode.AztecSizes.FullRange_105x105;
				case AztecSize.FullRange_109x109:
					return TBarCode.AztecSizes.FullRange_109x109;
				case AztecSize.FullRange_113x113:
					return TBarCode.AztecSizes.FullRange_113x113;
				case AztecSize.FullRange_117x117:
					return TBarCode.AztecSizes.FullRange_117x117;
				case AztecSize.FullRange_121x121:
					return TBarCode.AztecSizes.FullRange_121x121;
				case AztecSize.FullRange_125x125:
					return TBarCode.AztecSizes.FullRange_125x125;
				case AztecSize.FullRange_131x131:
					return TBarCode.AztecSizes.FullRange_131x131;
				case AztecSize.FullRange_135x135:
					return TBarCode.AztecSizes.FullRange_135x135;
				case AztecSize.FullRange_139x139:
					return TBarCode.AztecSizes.FullRange_139x139;
				case AztecSize.FullRange_143x143:
					return TBarCode.AztecSizes.FullRange_143x143;
				case AztecSize.FullRange_147x147:
					return TBarCode.AztecSizes.FullRange_147x147;
				case AztecSize.FullRange_151x151:
					return TBarCode.AztecSizes.FullRange_151x151;
				case AztecSize.FullRange_19x19_Rd:
					return TBarCode.AztecSizes.FullRange_19x19_Rd;
				case AztecSize.FullRange_23x23_Rd:
					return TBarCode.AztecSizes.FullRange_23x23_Rd;
				case AztecSize.FullRange_27x27_Rd:
					return TBarCode.AztecSizes.FullRange_27x27_Rd;
				case AztecSize.Rune:
					return TBarCode.AztecSizes.Rune;
				default:
					return TBarCode.AztecSizes.Default;
			}
		}
		/// <summary>
		/// Unlisted levels fall back to Medium.
		/// </summary>
		TBarCode.QRECLevel TBarCodeQRCodeECLevel(QRCodeErrorCorrectionLevel ecLevel)
		{
			switch (ecLevel)
			{
				case QRCodeErrorCorrectionLevel.Low:
					return TBarCode.QRECLevel.Low;
				case QRCodeErrorCorrectionLevel.Medium:
					return TBarCode.QRECLevel.Medium;
				case QRCodeErrorCorrectionLevel.Quartil:
					return TBarCode.QRECLevel.Quartil;
				case QRCodeErrorCorrectionLevel.High:
					return TBarCode.QRECLevel.High;
				default:
					return TBarCode.QRECLevel.Medium;
			}
		}
		/// <summary>
		/// Returns the level as a plain integer from 0 to 8; an unlisted value yields -1, which is
		/// passed unchanged to Set_PDF417_ECLevel.
		/// </summary>
		int TBarCodePDF417ECLevel(PDF417ErrorCorrectionLevel ecLevel)
		{
			switch (ecLevel)
			{
				case PDF417ErrorCorrectionLevel.Level0:
					return 0;
				case PDF417ErrorCorrectionLevel.Level1:
					return 1;
				case PDF417ErrorCorrectionLevel.Level2:
					return 2;
				case PDF417ErrorCorrectionLevel.Level3:
					return 3;
				case PDF417ErrorCorrectionLevel.Level4:
					return 4;
				case PDF417ErrorCorrectionLevel.Level5:
					return 5;
				case PDF417ErrorCorrectionLevel.Level6:
					return 6;
				case PDF417ErrorCorrectionLevel.Level7:
					return 7;
				case PDF417ErrorCorrectionLevel.Level8:
					return 8;
				default:
					return -1;
			}
		}
		/// <summary>
		/// Unlisted code pages map to the native Default.
		/// </summary>
		TBarCode.CodePage TBarCodeCodePage(BarcodeCodePage codePage)
		{
			switch (codePage)
			{
				case BarcodeCodePage.ANSI:
					return TBarCode.CodePage.ANSI;
				case BarcodeCodePage.Windows1252:
					return TBarCode.CodePage.Windows1252;
				case BarcodeCodePage.Latin_I:
					return TBarCode.CodePage.Latin_I;
				case BarcodeCodePage.ASCIIExt_437:
					return TBarCode.CodePage.ASCIIExt_437;
				case BarcodeCodePage.UTF8:
					return TBarCode.CodePage.UTF8;
				case BarcodeCodePage.Korean:
					return TBarCode.CodePage.Korean;
				case BarcodeCodePage.Japanese_Shift_JIS:
					return TBarCode.CodePage.Japanese_Shift_JIS;
				case BarcodeCodePage.Simplified_Chinese:
					return TBarCode.CodePage.Simplified_Chinese;
				case BarcodeCodePage.Traditional_Chinese_Big5:
					return TBarCode.CodePage.Traditional_Chinese_Big5;
				case BarcodeCodePage.ANSI_Cyrillic:
					return TBarCode.CodePage.ANSI_Cyrillic;
				case BarcodeCodePage.KOI8_R:
					return TBarCode.CodePage.KOI8_R;
				default:
					return TBarCode.CodePage.Default;
			}
		}

		/// <summary>
		/// Created once during type initialization, which also runs the license registration and
		/// the self-test in the constructor.
		/// </summary>
		private static TBarCodeSDKBarcodeGenerator generator = new TBarCodeSDKBarcodeGenerator();
		/// <summary>
		/// Both delegates are assigned by the instance constructor; being static, they outlive
		/// every native handle that receives them.
		/// </summary>
		private static TBarCode.DrawBarCallback drawBarCallback;
		private static TBarCode.DrawTextCallback drawTextCallback;

		/// <summary>
		/// Raw text position in callback coordinates, kept until GenerateBarcode normalizes it into
		/// a BarcodeText.
		/// </summary>
		private class TBarcodeText
		{
			internal TBarcodeText(double x, double y, string text)
			{
				Argument.IsNotNull("text", text);
				this.x = x;
				this.y = y;
				this.text = text;
			}
			internal double X { get { return x; } }
			internal double Y { get { return y; } }
			internal string Text { get { return text; } }
			private double x;
			private double y;
			private string text;
		}
	}
}
