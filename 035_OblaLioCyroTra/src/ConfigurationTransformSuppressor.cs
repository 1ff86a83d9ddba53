/*
 * Sets the document root part's SuppressActiveConfiguration flag to true while an instance lives
 * and puts back the earlier value on Dispose, for use in a using block.
 */
namespace OblaLio.CyroTra
{
	using System;

	class ConfigurationTransformSuppressor : IDisposable
	{
		public ConfigurationTransformSuppressor(IDocument doc)
		{
			_rootPart = OblaLio.CyroTra.Utilities.StaticUtilities.GetRootPartFromDocument(doc);

			_oldSuppression = _rootPart.SuppressActiveConfiguration;
			_rootPart.SuppressActiveConfiguration = true;
		}

		public void Dispose()
		{
			_rootPart.SuppressActiveConfiguration = _oldSuppression;
		}

		private Boolean _oldSuppression;
		private IPart _rootPart;
	}
}
