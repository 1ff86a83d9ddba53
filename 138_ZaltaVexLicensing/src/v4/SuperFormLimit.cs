using System;
using System.Xml;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// A limit that can ask the user through the licensing form (SuperForm): ShowForm shows the panel
	/// CreatePanel gives for a page (the built-in panels are given only when no CustomForm is named). Where no
	/// form may be shown, or no panel is there for the page, nothing is shown and the answer is NotShown.
	/// </summary>
	[Serializable]
	internal abstract class SuperFormLimit : Limit, ISuperFormLimit
	{
		string _customForm;
		[NonSerialized]
		bool _formShown;

		/// <summary>The type name of a form (an <see cref="ICustomForm"/>) shown instead of the built-in panels, or null.</summary>
		public string CustomForm
		{
			get { return _customForm; }
			set
			{
				AssertNotReadOnly();
				if (_customForm != value)
				{
					_customForm = value;
					OnChanged("CustomForm");
				}
			}
		}

		/// <summary>Whether the limit has shown its form during this run.</summary>
		public bool FormShown
		{
			get { return _formShown; }
		}

		SuperFormPanel ISuperFormLimit.CreatePanel(string pageId, SecureLicenseContext context)
		{
			return CreatePanel(pageId, context);
		}

		/// <summary>The panel of the page <paramref name="pageId"/>; here none, a limit gives its own pages.</summary>
		protected virtual SuperFormPanel CreatePanel(string pageId, SecureLicenseContext context)
		{
			return null;
		}

		/// <summary>Shows the page <paramref name="pageId"/> and answers what the user did there.</summary>
		protected internal FormResult ShowForm(SecureLicenseContext context, string pageId)
		{
			Check.NotNull(context, "context");
			if (!context.CanShowWindowsForm) return FormResult.NotShown;

			SuperFormPanel panel = CreatePanel(pageId, context);
			if (panel == null) return FormResult.NotShown;

			_formShown = true;
			using (SuperForm superForm = new SuperForm(context))
			{
				context.IsSuperFormVisible = true;
				try
				{
					superForm.ShowPanel(panel, true);
					superForm.ShowDialog();
					return superForm.FormResult;
				}
				finally
				{
					context.IsSuperFormVisible = false;
				}
			}
		}

		/// <summary>
		/// Reads the limit's own attributes only; the limits built on this one read their child limits
		/// themselves after it (ReadChildLimits, ReadChildLimit).
		/// </summary>
		protected override bool ReadFromXml(XmlReader reader)
		{
			_customForm = reader.GetAttribute("customForm");
			return true;
		}

		protected override bool WriteToXml(XmlWriter writer, LicenseSaveType signing)
		{
			if (_customForm != null)
				writer.WriteAttributeString("customForm", _customForm);
			return base.WriteToXml(writer, signing);
		}
	}
}
