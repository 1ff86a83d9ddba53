/*
 * Lets the user interface enumerate reference images and drawing views found on drawing sheets,
 * and look up a view for an evaluation. With a document, the walks cover the drawings of that
 * document's context. With null, they cover the drawing children of every non-null design. Both
 * walks are lazy iterators, so the context is not fetched until enumeration starts.
 */
using System.Collections.Generic;


using OblaLio.Drawing;

namespace OblaLio.Drawing
{
	/// <summary>
	/// Implements the UIProxy interface for Drawing. This enables menu items, ribbon items, and other
	/// user interface elements in OblaLio to call into the Drawing assembly.
	/// </summary>
	public class DrawingProxy : OblaLio.UserInterface.IDrawingProxy
	{
		public DrawingProxy()
		{
		}

		/// <summary>
		/// Skips null entries so the null-document walks never dereference a null design.
		/// </summary>
		private static IEnumerable<IDesign> AllDesigns
		{
			get
			{
				foreach (IDesign design in Design.Designs)
				{
					if (design != null)
					{
						yield return design;
					}
				}
			}
		}

		#region IDrawingProxy Members
		/// <summary>
		/// Yields in drawing, then sheet, then image order.
		/// </summary>
		public IEnumerable<IRefImage> WalkRefImages(IDocument document)
		{
			if (document != null)
			{
				IEvalContext context = DocManager.Instance.GetContext(document);
				foreach (IDrawing drawing in Drawing.GetDrawings(context))
				{
					foreach (IDrawingSheet sheet in drawing.Sheets)
					{
						foreach (IRefImage image in sheet.GetChildren<IRefImage>())
						{
							yield return image;
						}
					}
				}
			}
			else
			{
				foreach (IDesign design in AllDesigns)
				{
					foreach (IDrawing drawing in design.GetChildren<IDrawing>())
					{
						foreach (IDrawingSheet sheet in drawing.Sheets)
						{
							foreach (IRefImage image in sheet.GetChildren<IRefImage>())
							{
								yield return image;
							}
						}
					}
				}
			}

		}

		/// <summary>
		/// Follows the same two paths as WalkRefImages, yielding each sheet's views instead of its
		/// images.
		/// </summary>
		public IEnumerable<UserInterface.IAbstractView> WalkViews(IDocument document)
		{
			if (document != null)
			{
				IEvalContext context = DocManager.Instance.GetContext(document);
				foreach (IDrawing drawing in Drawing.GetDrawings(context))
				{
					foreach (IDrawingSheet sheet in drawing.Sheets)
					{
						foreach (IDrawingView view in sheet.Views)
						{
							yield return view;
						}
					}
				}
			}
			else
			{
				foreach (IDesign design in AllDesigns)
				{
					foreach (IDrawing drawing in design.GetChildren<IDrawing>())
					{
						foreach (IDrawingSheet sheet in drawing.Sheets)
						{
							foreach ( IDrawingView view in sheet.Views )
							{
								yield return view;
							}
						}
					}
				}
			}
		}


        /// <summary>
        /// Delegates straight to DrawingViewHelper without filtering.
        /// </summary>
        public OblaLio.UserInterface.IAbstractView TryGetView(IEvaluation eval)
        {
            return DrawingViewHelper.TryGetView(eval);
        }
		#endregion
	}
}
