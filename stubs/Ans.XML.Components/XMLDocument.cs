// Stand-in for the simulation suite's XML component (Ans.XML.Components, a COM server of the workbench that no
// registry serves): its document class as far as 035 CyroTra and 037 SyreNor call it. No native parser stands behind it: the
// document holds its XML text, and its "internal document" is a handle to the document itself, which another
// document of this process can import.
using System;
using System.Runtime.InteropServices;

namespace Ans.XML.Components
{
    public class XMLDocument : IXMLDocument
    {
        private string _xml = string.Empty;
        private GCHandle _internalHandle;

        public void LoadFromXML(string xml, bool preserveWhiteSpace, bool validateOnParse)
        {
            _xml = xml ?? string.Empty;
        }

        public void GetInternalDocument(IntPtr internalDocumentSlot)
        {
            if (!_internalHandle.IsAllocated)
            {
                _internalHandle = GCHandle.Alloc(this);
            }
            Marshal.WriteIntPtr(internalDocumentSlot, GCHandle.ToIntPtr(_internalHandle));
        }

        public void ImportInternalDocument(IntPtr internalDocument)
        {
            var source = internalDocument == IntPtr.Zero ? null : GCHandle.FromIntPtr(internalDocument).Target as XMLDocument;
            _xml = source == null ? string.Empty : source._xml;
        }

        /// <summary>
        /// Writes the document's XML text to the file (the simulation add-in, SyreNor, dumps its cross-section
        /// alignment XML so); the text is written as held, white space kept.
        /// </summary>
        public void SaveFile(string fileName, bool preserveWhiteSpace)
        {
            System.IO.File.WriteAllText(fileName, _xml);
        }

        public string XML
        {
            get { return _xml; }
        }
    }
}
