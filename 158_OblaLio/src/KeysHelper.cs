/*
 * Reports the escape key through a registered delegate and returns false until one is set.
 */
using System;

namespace OblaLio
{
	public static class KeysHelper
	{
		private static Func<bool> _isKeyDown;

		public static bool IsEscapeKeyDown()
		{
			return (_isKeyDown?.Invoke() == true);
		}

		public static void SetEscapeKeyDownDelegate(Func<bool> isKeyDown)
		{
			_isKeyDown = isKeyDown;
		}
	}
}
