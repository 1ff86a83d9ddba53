/*
 * A translate handle that can always be preselected and focused, starts a drag with no time delay,
 * and on the first press of a click hands selection to the host window; it does not handle double
 * or triple clicks, since both return false.
 */
using OblaLio.Geometry;
using System.Windows.Forms;
using OblaLio.UserInterface;

namespace OblaLio.Disco.Handles
{
	internal class CutPlaneTranslateHandle : TranslateHandle, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, ISpecialResultsHandle
	{
		public CutPlaneTranslateHandle(IInteractionWindow interactionWindow, IPlane snapPlane, Point3D center, ILine linearTrack, double length, HandleAxis handleAxis) : base(interactionWindow, snapPlane, center, linearTrack, length, handleAxis)
		{
		}

		public bool MouseInHandle { get; set; }

		public bool AllowPreselection => true;

		public override bool IsFocusable => true;

		public override void GetDragThresholdParameters(ref int pixels, ref int milliseconds)
		{
			// Only the time threshold is set to zero; the pixel threshold passed in stays as it
			// is.
			milliseconds = 0;
		}

		public void StartClick(ILine cursorRay)
		{
			((IHostWindow)base.Window).HandleSelection();
		}

		public void Click(ILine cursorRay)
		{
		}

		public bool IsClicked => false;

		public bool DoubleClick(MouseEventArgs e)
		{
			return false;
		}

		public bool TripleClick(MouseEventArgs e)
		{
			return false;
		}
	}
}
