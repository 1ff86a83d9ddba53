/*
 * Delegate taking a drawing sheet and drawing views, returning a bool.
 */
using OblaLio.Drawing;
using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio
{
  public delegate bool MoveDrawingViewToSheetCommandDelegate(IDrawingSheet sheet, ICollection<IDrawingView> views);
}
