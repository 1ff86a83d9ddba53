/*
 * Routes string lookup and object or control localization through one shared StaticResources
 * instance built with the ZaltaVex.Licensing.v4 name; each helper passes a fixed true flag ahead
 * of its own arguments.
 */
using System.Web.UI;

namespace ZaltaVex.Licensing.v4
{
	internal sealed class SR
	{
		/// <summary>
		/// The private constructor blocks instances, so callers reach the resources only through
		/// the static members.
		/// </summary>
		private SR () { }

		private static readonly StaticResources _sr = new StaticResources ("ZaltaVex.Licensing.v4");

		public static StaticResources Resources { get { return _sr; } }

		public static string GetString (string name, params object [] args)
		{
			return _sr.GetString (name, true, args);
		}

		public static void LocalizeObject (object root, bool includeChildren, params object [] args)
		{
			_sr.LocalizeObject (root, true, includeChildren, args);
		}

		public static void LocalizeControl (System.Windows.Forms.Control root, bool includeChildren, params object [] args)
		{
			_sr.LocalizeControl (root, true, includeChildren, args);
		}
	}
}
