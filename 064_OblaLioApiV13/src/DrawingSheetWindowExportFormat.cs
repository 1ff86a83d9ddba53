/*
 * Pdf is the only member, value 0, and so also default(DrawingSheetWindowExportFormat).
 */
namespace OblaLio.Api.V13;

public enum DrawingSheetWindowExportFormat
{
	Pdf
}
