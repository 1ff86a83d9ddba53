namespace OblaLio.ViewModels.Ribbon
{
	public interface IXmlRibbon
	{
		/// <summary>
		/// Takes the tab definition as an XML string, described by the customui schema types in
		/// OblaLio.Xsd.
		/// </summary>
		void AddTab(string xml);
	}
}
