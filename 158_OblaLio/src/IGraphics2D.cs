/*
 * A drawing surface over System.Drawing types. Print output has begin and end calls for the whole
 * job and for each page. Smoothing, interpolation, pixel offset, compositing and page unit are
 * settable, while DPI is read-only. Lines, Béziers, images, arcs, ellipses, polygons and paths are
 * drawn with pens or filled with brushes, with coordinates given as doubles or PointF.
 */
using System;
namespace OblaLio{
	using Drawing2d = System.Drawing.Drawing2D;
	public interface IGraphics2D {
		/// <summary>
		/// BeginPrint is given the page count before any page begins, and each BeginPage receives
		/// that page's IPageSettings.
		/// </summary>
		void BeginPrint(int pageCount);
		void EndPrint();
		void BeginPage(IPageSettings ps);
		void EndPage();

		Drawing2d.SmoothingMode SmoothingMode {get;set;}
		Drawing2d.InterpolationMode InterpolationMode {get;set;}
		Drawing2d.PixelOffsetMode PixelOffsetMode {get;set;}
		Drawing2d.CompositingQuality CompositingQuality {get;set;}
		System.Drawing.GraphicsUnit PageUnit {get; set;}
		float DpiX {get;}
		float DpiY {get;}

		void SetClip( System.Drawing.RectangleF rect );
		void ResetClip();
		void DrawLine( System.Drawing.Pen pen, double x1, double y1, double x2, double y2 );
		void DrawLine( System.Drawing.Pen pen, System.Drawing.PointF p0, System.Drawing.PointF p1 );
		void DrawLines( System.Drawing.Pen pen, System.Drawing.PointF[] points );
		void DrawBezier(System.Drawing.Pen pen, System.Drawing.PointF p0, System.Drawing.PointF p1, System.Drawing.PointF p2, System.Drawing.PointF p3);
		void DrawImage( System.Drawing.Image image, double x, double y, double width, double height);
		void FillPolygon( System.Drawing.Brush brush, System.Drawing.PointF[] points);
		void DrawPath( System.Drawing.Pen pen, Drawing2d.GraphicsPath path);
		/// <summary>
		/// DrawArc and DrawEllipse end with an extra angle argument that System.Drawing.Graphics
		/// has no counterpart for. FillEllipse takes no such angle.
		/// </summary>
		void DrawArc( System.Drawing.Pen pen, double x, double y, double width, double height, double startAngle, double sweepAngle, double angle );
		void DrawEllipse( System.Drawing.Pen pen, double x, double y, double width, double height, double angle );
		void FillEllipse( System.Drawing.Brush brush, double x, double y, double width, double height);
		void FillPath( System.Drawing.Brush brush, Drawing2d.GraphicsPath path );

		void OnException( Exception e );
	}
}
