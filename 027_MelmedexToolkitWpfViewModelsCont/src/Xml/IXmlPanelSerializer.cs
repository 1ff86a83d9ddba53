namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml
{
    using System;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml.Schema;

    /// <summary>
    /// Reads the schema of an XML panel from a resource file.
    /// </summary>
    public interface IXmlPanelSerializer
    {
        /// <summary>
        /// Reads the panel schema held in <paramref name="resourceFile"/>.
        /// </summary>
        IXmlPanelSchema Deserialize(Uri resourceFile);
    }
}
