// Stand-in for the simulation suite's XML component (Ans.XML.Components, a COM server of the workbench that no
// registry serves): the document interface as far as 035 CyroTra calls it. The suite's native parser is not here;
// XMLDocument keeps the document's text in this process.
using System;

namespace Ans.XML.Components
{
    public interface IXMLDocument
    {
        /// <summary>
        /// Loads the document from XML text.
        /// </summary>
        void LoadFromXML(string xml, bool preserveWhiteSpace, bool validateOnParse);

        /// <summary>
        /// Writes a pointer to the document's internal (native) document into the slot given.
        /// </summary>
        void GetInternalDocument(IntPtr internalDocumentSlot);

        /// <summary>
        /// Takes the content of the internal document a pointer from GetInternalDocument names.
        /// </summary>
        void ImportInternalDocument(IntPtr internalDocument);

        /// <summary>
        /// The document as XML text.
        /// </summary>
        string XML { get; }
    }
}
