using Ans.XML.Components;
using Melmedex.Common.Interop.AnsXMLCOMWrapper;
using OblaLio.ElroNia;
using System;

namespace OblaLio.CyroTra.Utilities
{
    /// <summary>
    /// Static utilities for manipulation of XML data on solver side
    /// </summary>
    internal static class MelmedexXMLUtilities
    {


        /// <summary>
        /// Get a wrapper for a solver default XML parser
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static IAnsXMLCOMWrapperDOMDocument GetXmlWrapper(string xml)
        {
            // Load the document into an XML object        
            XMLDocument plugDocument = new XMLDocument();
            (plugDocument as IXMLDocument).LoadFromXML(xml, true, false);

            // We have to do a fair bit of pointer magic to try and get a interopconsumable version of this into the document
            IntPtr inInternalDocument = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(IntPtr.Size);
            (plugDocument as IXMLDocument).GetInternalDocument(inInternalDocument);                       
            // The native document pointer is read out of the CoTaskMem slot before the slot is
            // freed, so only the pointer value survives the free.
            IntPtr internalDocument = System.Runtime.InteropServices.Marshal.ReadIntPtr(inInternalDocument);   
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(inInternalDocument);
            // The wrapper takes the raw native document pointer, letting COM consumers work on the
            // same document the parser loaded.
            IAnsXMLCOMWrapperDOMDocument internalWrapper = MelmedexCOMUtilities.CreateInstance<AnsXMLCOMWrapperDOMDocument, IAnsXMLCOMWrapperDOMDocument>();
            internalWrapper.setInternalObject(internalDocument);

            // The out value is discarded; the result of this call is not used.
            internalWrapper.getInternalObject(out var dummy);
            return internalWrapper;
        }

        /// <summary>
        /// Get XML content from a wrapper for a solver default XML parser
        /// </summary>
        /// <param name="xmlWrapper"></param>
        /// <returns></returns>
        public static string GetXMLContent(IAnsXMLCOMWrapperDOMDocument xmlWrapper) 
        {
            // The internal object comes back untyped and is cast to IntPtr to import it into a
            // fresh parser document.
            xmlWrapper.getInternalObject(out var internalDocumentILX);
            XMLDocument internalDocument = new XMLDocument();
            (internalDocument as IXMLDocument).ImportInternalDocument((IntPtr)internalDocumentILX);
            // The XML text is read from the imported document, so it reflects whatever the
            // wrapper's native document holds at this moment.
            return (internalDocument as IXMLDocument).XML;
        }
    }
}
