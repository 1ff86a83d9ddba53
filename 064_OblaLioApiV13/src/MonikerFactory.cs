using System;
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13
{
    internal class MonikerFactory
    {
        private static MonikerStatic factory;

        public static MonikerStatic Static
        {
            // Created on first use; a race may create two, and the last one assigned is kept.
            get { return MonikerFactory.factory ?? (MonikerFactory.factory = SingleCall.Create<MonikerStatic>()); }
        }
    }

    internal class MonikerStatic : RemoteStatic
    {
        public Moniker<TDocObject> FromString<TDocObject>(string monikerString) where TDocObject : class, IDocObject
        {
            // Runs in a permitted write, since building the moniker may need write access to the
            // model.
            return Result(Access.PermittedWrite, UseThread.Any, delegate
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                // Setting the resolver to null stops external entities and DTDs from being fetched
                // while the XML loads.
                xmlDoc.XmlResolver = null;
                try
                {
                    xmlDoc.LoadXml(monikerString);
				}
                catch (System.Xml.XmlException)
                {
					// Parse errors are shown to callers as ArgumentException.
					throw InvalidMonikerString;
				}

                System.Xml.XmlElement rootElement = xmlDoc.DocumentElement;
                // Guards against a document that has no root element.
                if (rootElement == null)
                {
                    throw InvalidMonikerString;
                }

                try
                {
                    XmlFieldSerializer serializer = new XmlFieldSerializer(); 
                    global::OblaLio.IMoniker mon = serializer.CreateObject<global::OblaLio.IMoniker>(rootElement);

                    return Moniker<TDocObject>.Wrap(mon);
                }
                catch (XmlSerializerException)
                {
                    // A moniker that cannot be built from valid XML gives the same
                    // ArgumentException as bad XML.
                    throw InvalidMonikerString;
                }
            });
        }

        private static ArgumentException InvalidMonikerString
        {
            get { return new ArgumentException("Invalid moniker string."); }
        }
    }
}
