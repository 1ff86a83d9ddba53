/*
 * Exposes the project's Checked and Unchecked resource images as static properties, reading
 * Properties.Resources on each get.
 */
namespace OblaLio
{
	public static class StructureResourcesHelper
	{
		public static System.Drawing.Image CheckedImage
		{
			get
			{
				return Properties.Resources.Checked;
			}
		}

		public static System.Drawing.Image UncheckedImage
		{
			get
			{
				return Properties.Resources.Unchecked;
			}
		}
	}

}
