/*
 * Returns the root part of the design reached through the document's context.
 */
namespace OblaLio.SpecialResultsFoundation
{
	public class ApolloHelper
	{
		public static IPart GetDocRootPart(IDocument doc)
		{
			return Design.GetDesign(DocManager.Instance.GetContext(doc)).RootPart;
		}
	}
}
