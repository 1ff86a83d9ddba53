/*
 * Two scopes, one window or all, with SingleWindow as the zero default.
 */
namespace OblaLio.Api.V13;

public enum DrawingSheetBatch
{
	SingleWindow,
	AllWindows
}
