/*
 * Two section kinds; Area is the zero default.
 */
namespace OblaLio.Api.V13;

public enum DrawingViewSectionType
{
	Area,
	Total
}
