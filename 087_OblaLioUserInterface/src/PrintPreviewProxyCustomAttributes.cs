/*
 * Provides localized property-grid metadata for print settings and two small wrapper objects shown
 * in that grid. The category, display name and description attributes turn a category string or a
 * PrintAttributeByName value into text from Resources when it is asked for. PrintScaleProxy edits
 * the print scale as text and writes it into PrintOptions only once it parses. PaperSizeProxy
 * holds a paper size converted to metres and shows its width and height as formatted lengths.
 */
using System;
using System.ComponentModel;
using OblaLio.Annotations;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
	public class PrintCategoryEx : System.ComponentModel.CategoryAttribute
	{
		public PrintCategoryEx(string cat)
			: base(cat)
		{
		}

		/// <summary>
		/// Only "Paper" and "Printer" are translated; returning null for any other value makes
		/// CategoryAttribute fall back to the category string as given.
		/// </summary>
		protected override string GetLocalizedString(string value)
		{
			switch(value)
			{
				case "Paper":
					return Resources.CategoryPaper;
				case "Printer":
					return Resources.CategoryPrinter;
			}
			return null;
		}
	}

    public class PrintDisplayNameEx : DisplayNameAttribute
	{
		/// <summary>
		/// Which print setting this attribute names, set by the argument written on the property.
		/// </summary>
		private PrintAttributeByName att;

		public PrintDisplayNameEx(PrintAttributeByName att)
		{
			this.att = att;
		}

		/// <summary>
		/// Looked up from Resources on each read rather than stored at construction; values without
		/// a case give an empty name.
		/// </summary>
		public override string DisplayName
		{
			get
			{
				switch (this.att)
				{
					case PrintAttributeByName.Scale:
						return Resources.DisplayNameScale;
					case PrintAttributeByName.ScaleToFit:
						return Resources.DisplayNameScaleToFit;
					case PrintAttributeByName.PaperOrientation:
						return Resources.DisplayNamePaperOrientation;
					case PrintAttributeByName.NumberOfCopies:
						return Resources.DisplayNameNumberOfCopies;
					case PrintAttributeByName.PaperMargins:
						return Resources.DisplayNamePaperMargins;
					case PrintAttributeByName.PaperSize:
						return Resources.DisplayNamePaperSize;
					case PrintAttributeByName.PrintContent:
						return Resources.DisplayNamePrintContent;
					case PrintAttributeByName.PrintScale:
						return Resources.DisplayNamePrintScale;
					case PrintAttributeByName.MarginAll:
						return Resources.DisplayNameMarginAll;
					case PrintAttributeByName.MarginTop:
						return Resources.DisplayNameMarginTop;
					case PrintAttributeByName.MarginLeft:
						return Resources.DisplayNameMarginLeft;
					case PrintAttributeByName.MarginBottom:
						return Resources.DisplayNameMarginBottom;
					case PrintAttributeByName.MarginRight:
						return Resources.DisplayNameMarginRight;
					case PrintAttributeByName.PaperWidth:
						return Resources.DisplayNamePaperWidth;
					case PrintAttributeByName.PaperHeight:
						return Resources.DisplayNamePaperHeight;
					case PrintAttributeByName.ShadedQuality:
						return Resources.DisplayNameShadedQuality;
					case PrintAttributeByName.ShadedQualityOverlayEdges:
						return Resources.DisplayNameShadedQualityOverlayEdges;
					case PrintAttributeByName.ShadedResolution:
						return Resources.DisplayNameShadedQualityResolution;
					case PrintAttributeByName.DrawingSheetRange:
						return Resources.DisplayNameDrawingSheetRange;
					case PrintAttributeByName.PrintAsImage:
						return Resources.DisplayNamePrintAsImage;
					case PrintAttributeByName.PrintToPdf:
						return Resources.DisplayNamePrintToPdf;
					default:
						return "";
				}
            }
		}
	}

	public class PrintDescriptionEx : DescriptionAttribute
	{
		private PrintAttributeByName att;

		public PrintDescriptionEx(PrintAttributeByName att)
		{
			this.att = att;
		}

		/// <summary>
		/// Same mapping as PrintDisplayNameEx but to description strings; values without a case
		/// give an empty description.
		/// </summary>
		public override string Description
		{
			get
			{
				switch (att)
				{
					case PrintAttributeByName.Scale:
						return Resources.DescriptionScale;
					case PrintAttributeByName.ScaleToFit:
						return Resources.DescriptionScaleToFit;
					case PrintAttributeByName.PaperOrientation:
						return Resources.DescriptionPaperOrientation;
					case PrintAttributeByName.NumberOfCopies:
						return Resources.DescriptionNumberOfCopies;
					case PrintAttributeByName.PaperMargins:
						return Resources.DescriptionPaperMargins;
					case PrintAttributeByName.PaperSize:
						return Resources.DescriptionPaperSize;
					case PrintAttributeByName.PrintContent:
						return Resources.DescriptionPrintContent;
					case PrintAttributeByName.PrintScale:
						return Resources.DescriptionPrintScale;
					case PrintAttributeByName.MarginAll:
						return Resources.DescriptionMarginAll;
					case PrintAttributeByName.MarginTop:
						return Resources.DescriptionMarginTop;
					case PrintAttributeByName.MarginLeft:
						return Resources.DescriptionMarginLeft;
					case PrintAttributeByName.MarginBottom:
						return Resources.DescriptionMarginBottom;
					case PrintAttributeByName.MarginRight:
						return Resources.DescriptionMarginRight;
					case PrintAttributeByName.PaperWidth:
						return Resources.DescriptionPaperWidth;
					case PrintAttributeByName.PaperHeight:
						return Resources.DescriptionPaperHeight;
					case PrintAttributeByName.ShadedQuality:
						return Resources.DescriptionShadedQuality;
					case PrintAttributeByName.ShadedQualityOverlayEdges:
						return Resources.DescriptionShadedQualityOverlayEdges;
					case PrintAttributeByName.ShadedResolution:
						return Resources.DescriptionShadedQualityResolution;
					case PrintAttributeByName.DrawingSheetRange:
						return Resources.DescriptionDrawingSheetRange;
					case PrintAttributeByName.PrintAsImage:
						return Resources.DescriptionPrintAsImage;
					case PrintAttributeByName.PrintToPdf:
						return Resources.DescriptionPrintToPdf;
					default:
						return "";
				}
            }
		}
	}

	public class PrintScaleProxy
	{
		/// <summary>
		/// Shared options object; ScaleText reads and writes its printScale directly.
		/// </summary>
		PrintOptions options;
		
		/// <summary>
		/// Raised only after a new text has parsed and been stored.
		/// </summary>
		public event EventHandler ScaleTextChanged;

		public PrintScaleProxy(PrintOptions options)
		{
            this.options = options;
        }
		
		public string ScaleText
		{
			get { return options.printScale.ScaleText; }
			// An unchanged text is ignored, and text ScaleHelper cannot parse is dropped, leaving
			// Scale and ScaleText as they were and raising no event.
			set
			{
				if (options.printScale.ScaleText != value)
				{
					double scale;
					IScaleFormat format;
					if (ScaleHelper.TryParse(value, out scale, out format))
					{
						// Both values are stored before the event fires, so handlers see the new
						// scale and its text together.
						options.printScale.Scale = scale;
						options.printScale.ScaleText = value;
						this.ScaleTextChanged(this, EventArgs.Empty);
                    }
                }
			}
		}
	}

	[TypeConverter(typeof(PaperSizeProxyConverter))]
	public class PaperSizeProxy
	{
		/// <summary>
		/// Name and size in metres, set only by the constructor.
		/// </summary>
		internal string name;
		internal double width;
		internal double height;

		internal PaperSizeProxy(string name, int width, int height)
		{
			// Input is in hundredths of an inch: 850 becomes 8.5 in, and times 0.0254 gives 0.2159
			// m.
			double w = width / 100.0 * 0.0254;
			double h = height / 100.0 * 0.0254;

			this.name = name;
			this.width = w;
			this.height = h;
		}

		[PrintDescriptionEx(PrintAttributeByName.PaperWidth)]
		[PrintDisplayNameEx(PrintAttributeByName.PaperWidth)]
		public string Width
		{
			// Read-only text produced by Length.Format in the default units; the attributes give
			// it the PaperWidth label and description.
			get { return Length.Format(this.width, Units.Default, false); }
		}

		[PrintDescriptionEx(PrintAttributeByName.PaperHeight)]
		[PrintDisplayNameEx(PrintAttributeByName.PaperHeight)]
		public string Height
		{
			get { return Length.Format(this.height, Units.Default, false); }
		}

		/// <summary>
		/// Compares name and both sizes exactly; sizes built from the same integer inputs yield
		/// identical doubles, so matching papers compare equal. Both arguments must be non-null.
		/// </summary>
		public static bool Equal(PaperSizeProxy first, PaperSizeProxy second)
		{
			return ((first.name == second.name) && (first.width == second.width) && (first.height == second.height));
		}
	}
}
