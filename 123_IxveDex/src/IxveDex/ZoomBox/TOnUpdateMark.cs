using System.Drawing;

namespace DxWrapper
{
	/// <summary>
	/// Raised by a zoom box when the point it shows changes (the mouse moved over it, it scrolled or
	/// zoomed, a mark was drawn): imagePoint is that point in image pixels.
	/// </summary>
	public delegate void TOnUpdateMark(ZoomBoxCtrl sender, PointF imagePoint);
}
