using System;
using System.Text;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>Fills the variables of a template: each {Name} of <c>names</c> becomes the value at the same position.</summary>
	internal static class TemplateFormatter
	{
		/// <summary>
		/// <paramref name="template"/> with each {name} of <paramref name="names"/> replaced by the value at the same
		/// position of <paramref name="values"/> (a missing or null value by nothing); other text is kept as it is.
		/// </summary>
		public static string Format(string template, string[] names, params string[] values)
		{
			if (template == null || names == null) return template;
			StringBuilder text = new StringBuilder(template);
			for (int i = 0; i < names.Length; i++)
			{
				string value = values != null && i < values.Length ? values[i] : null;
				text.Replace("{" + names[i] + "}", value ?? String.Empty);
			}
			return text.ToString();
		}

		/// <summary>An id of this validation's rendering (the InstanceId variable): one per context, the same on every call.</summary>
		public static string CreateInstanceId(SecureLicenseContext context)
		{
			if (context == null) return Guid.NewGuid().ToString("N");
			string id = context.Items["TemplateFormatter.InstanceId"] as string;
			if (id == null)
			{
				id = Guid.NewGuid().ToString("N");
				context.Items["TemplateFormatter.InstanceId"] = id;
			}
			return id;
		}
	}
}
