/*
 * Type converters that show the three Yes/No print options, printing to PDF, printing as an image
 * and overlaying edges, as the localized Resources.Yes and Resources.No strings instead of enum
 * names. Each one registers both values with AddMapping in its constructor.
 */
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.Annotations;

namespace OblaLio.UserInterface
{
	internal class PrintToPdfConverter : MappedEnumConverter
	{
		public PrintToPdfConverter()
		{
			this.AddMapping(PrintToPdf.No, Resources.No);
			this.AddMapping(PrintToPdf.Yes, Resources.Yes);
		}
	}

	internal class PrintAsImageConverter : MappedEnumConverter
	{
		public PrintAsImageConverter()
		{
			this.AddMapping(PrintAsImage.No, Resources.No);
			this.AddMapping(PrintAsImage.Yes, Resources.Yes);
		}
	}

	internal class OverlayEdgesConverter : MappedEnumConverter
	{
		public OverlayEdgesConverter()
		{
			this.AddMapping(OverlayEdges.No, Resources.No);
			this.AddMapping(OverlayEdges.Yes, Resources.Yes);
		}
	}
}
