/*
 * Converts monikers to and from XML text and resolves them against a document. MonikerToString and
 * MonikerFromString are extension methods that form a round trip through XmlFieldSerializer.
 * MonikerResolve searches the given document and then its related documents, and
 * MonikerResolveMaster adds the master lookup on top of that result.
 */
using System;
using System.Text;
using System.Xml;

namespace OblaLio.CyroTra.Utilities
{
    public static class MonikerUtilities
    {
        public static string MonikerToString(this IMoniker moniker)
        {
            StringBuilder xmlBuilder = new StringBuilder();
            // The XML declaration is left out, so the string holds only the serialized moniker,
            // written under the name SnippetV1.
            XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true };
            using (XmlWriter writer = XmlWriter.Create(xmlBuilder, settings))
            {
                var serializer = new XmlFieldSerializer();
                serializer.SerializeSingleObject(moniker, "SnippetV1", writer);
            }

            return xmlBuilder.ToString();
        }

        /// <summary>
        /// Malformed XML, a document without a root element and a deserialization failure all
        /// surface as the same ArgumentException, and the original exception is not attached to it.
        /// </summary>
        public static IMoniker MonikerFromString(this string monikerString)
        {
            XmlDocument document = new XmlDocument();
            try
            {
                document.LoadXml(monikerString);
            }
            catch (XmlException)
            {
                throw new ArgumentException("Invalid moniker string.");
            }

            XmlElement rootElement = document.DocumentElement;

            if (rootElement == null)
            {
                throw new ArgumentException("Invalid moniker string.");
            }

            try
            {
                var serializer = new XmlFieldSerializer();
                return serializer.CreateObject<IMoniker>(rootElement);
            }
            catch (XmlSerializerException)
            {
                throw new ArgumentException("Invalid moniker string.");
            }
        }

        /// <summary>
        /// The document's own context is tried first. Only when that yields null are the targets of
        /// its relationships tried, in order, and the first non-null result wins. Null is returned
        /// when no context resolves the moniker, and relationships of the linked documents
        /// themselves are not followed.
        /// </summary>
        public static IEvaluation MonikerResolve(IMoniker moniker, IDocument document)
        {
            IEvalContext evalContext = DocManager.Instance.GetContext(document);
            IEvaluation resolvedEval = moniker.Resolve(evalContext);

            // For moniker resolves, we need to look at the correct part, but we may have to look
            // at other parts as well.
            if (resolvedEval == null)
            {
                foreach (DocumentRelationship relationship in document.Relationships)
                {
                    IDocument linkedDoc = relationship.Target;
                    IEvalContext otherEvalContext = DocManager.Instance.GetContext(linkedDoc);
                    resolvedEval = moniker.Resolve(otherEvalContext);

                    if (resolvedEval != null)
                    {
                        break;
                    }
                }
            }

            return resolvedEval;
        }

        public static IEvaluation MonikerResolveMaster(IMoniker moniker, IDocument document)
        {
            return Occurrence.GetMaster(MonikerUtilities.MonikerResolve(moniker, document));
        }
    }
}
