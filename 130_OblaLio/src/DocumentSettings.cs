using System;

namespace OblaLio
{
	/// <summary>
	/// Finds the document's settings root (units, detail settings, materials, surface finish
	/// templates). Each document holds one settings definition, the root of its own section.
	/// </summary>
	public static class DocumentSettings
	{
		/// <summary>
		/// The section whose root is the document's settings definition.
		/// </summary>
		public static readonly DocSection DocSection = DocSection.DemandDocSection(new Guid("2d190f74-dc17-49cc-a265-d0730c02317e"));

		/// <summary>
		/// Returns null when the document has no settings definition.
		/// </summary>
		public static IDocumentSettingsDef GetDocumentSettingsDef(IDocument doc)
		{
			return (IDocumentSettingsDef)doc.GetRoot(DocSection);
		}

		/// <summary>
		/// Returns null when the context's document has no settings definition.
		/// </summary>
		public static IDocumentSettings GetDocumentSettings(IEvalContext context)
		{
			return (IDocumentSettings)context.GetRoot(DocSection);
		}

		public static IDocumentSettings GetDocumentSettings(IEvaluation obj)
		{
			Argument.IsNotNull("obj", obj);
			return GetDocumentSettings(obj.Context);
		}
	}
}
