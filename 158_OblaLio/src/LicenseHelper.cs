/*
 * Holds one process-wide IsVallalia flag, which is false until assigned.
 */
namespace OblaLio
{
	public static class LicenseHelper
	{
		private static bool isVallalia;

		public static bool IsVallalia
		{
			get
			{
				return LicenseHelper.isVallalia;
			}
			set
			{
				LicenseHelper.isVallalia = value;
			}
		}
	}
}
