/*
 * Three values; None is zero, the default for new fields.
 */
using System.Drawing.Drawing2D;
using    System.Drawing.Imaging;
using System.Resources;
using System.Windows.Forms;

namespace OblaLio
{
	public enum DebugMockResourcesType
	{
		None,
		Dashed,
		Flipped
	}
}
