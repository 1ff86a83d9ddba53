using System;
using System.Runtime.Serialization;
using System.Xml;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// Lets the data contract serializer write and read the script objects of a script document or
    /// feature track file by type: a type that is not a known type is written under its full name
    /// with its assembly as namespace, and read back from that name.
    /// </summary>
    public class ScriptObjectTypeResolver : DataContractResolver
    {
        public override bool TryResolveType(Type type, Type declaredType, DataContractResolver knownTypeResolver, out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
        {
            if (knownTypeResolver.TryResolveType(type, declaredType, null, out typeName, out typeNamespace))
                return true;
            var dictionary = new XmlDictionary();
            typeName = dictionary.Add(type.FullName);
            typeNamespace = dictionary.Add(type.Assembly.GetName().Name);
            return true;
        }

        public override Type ResolveName(string typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
        {
            return knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null)
                ?? Type.GetType(typeName + ", " + typeNamespace, false)
                ?? typeof(ScriptObjectTypeResolver).Assembly.GetType(typeName, false);
        }
    }
}
