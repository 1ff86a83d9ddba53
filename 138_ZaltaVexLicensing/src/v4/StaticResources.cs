using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// The string table of one namespace or assembly (the resources named by the base name given, in the assembly
	/// that holds that name): texts are looked up by name and formatted with the caller's arguments. Designer texts
	/// that begin with '#' ("#UI_ActivateOnline") are names to look up; LocalizeControl puts the texts in their place.
	/// </summary>
	internal sealed class StaticResources
	{
		private readonly ResourceManager _resources;

		public StaticResources(string baseName)
		{
			Assembly assembly = typeof(StaticResources).Assembly;
			if (baseName != assembly.GetName().Name && !baseName.StartsWith(assembly.GetName().Name + ".", StringComparison.Ordinal))
			{
				foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies())
				{
					if (loaded.GetName().Name == baseName)
					{
						assembly = loaded;
						break;
					}
				}
			}
			_resources = new ResourceManager(baseName, assembly);
		}

		/// <summary>
		/// The text named <paramref name="name"/>, formatted with <paramref name="args"/>. A name that has no text
		/// gives the name itself when <paramref name="returnNameIfMissing"/> is set (callers compare the result with
		/// the name to tell that no text was found), else null.
		/// </summary>
		public string GetString(string name, bool returnNameIfMissing, params object[] args)
		{
			if (name == null) return null;
			string text = null;
			try
			{
				text = _resources.GetString(name, CultureInfo.CurrentUICulture);
			}
			catch (MissingManifestResourceException)
			{
			}
			if (text == null) return returnNameIfMissing ? name : null;
			if (args == null || args.Length == 0) return text;
			try
			{
				return string.Format(CultureInfo.CurrentCulture, text, args);
			}
			catch (FormatException)
			{
				return text;
			}
		}

		/// <summary>Localizes the Text of a control, or of any object with a writable string Text property.</summary>
		public void LocalizeObject(object root, bool returnNameIfMissing, bool includeChildren, params object[] args)
		{
			Control control = root as Control;
			if (control != null)
			{
				LocalizeControl(control, returnNameIfMissing, includeChildren, args);
				return;
			}
			if (root == null) return;
			PropertyInfo text = root.GetType().GetProperty("Text", typeof(string));
			if (text == null || !text.CanRead || !text.CanWrite) return;
			string localized = Localize(text.GetValue(root, null) as string, returnNameIfMissing, args);
			if (localized != null) text.SetValue(root, localized, null);
		}

		/// <summary>Replaces each '#name' Text of the control (and its children) with the text of that name.</summary>
		public void LocalizeControl(Control root, bool returnNameIfMissing, bool includeChildren, params object[] args)
		{
			if (root == null) return;
			string localized = Localize(root.Text, returnNameIfMissing, args);
			if (localized != null) root.Text = localized;
			if (!includeChildren) return;
			foreach (Control child in root.Controls)
				LocalizeControl(child, returnNameIfMissing, true, args);
		}

		private string Localize(string text, bool returnNameIfMissing, object[] args)
		{
			if (text == null || text.Length < 2 || text[0] != '#') return null;
			return GetString(text.Substring(1), returnNameIfMissing, args);
		}
	}
}
