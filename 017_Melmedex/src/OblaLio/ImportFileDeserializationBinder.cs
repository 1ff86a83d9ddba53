using System;
using System.Collections.Generic;
using OblaLio.Commands;
using System.Runtime.Serialization;

namespace OblaLio  
{ 
    /// <summary>
    /// Restricts deserialization to the three persisted types, matched by full type name regardless
    /// of assembly name, and to the collections and ids they hold.
    /// </summary>
    sealed class ImportFileDeserializationBinder : SerializationBinder
    {
        static readonly Type[] HeldTypes =
        {
            typeof(Dictionary<string, ICommandBinaryData>), typeof(KeyValuePair<string, ICommandBinaryData>), EqualityComparer<string>.Default.GetType(),
            typeof(Dictionary<ObjectId, string>), typeof(KeyValuePair<ObjectId, string>), EqualityComparer<ObjectId>.Default.GetType(), typeof(ObjectId)
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == "OblaLio.Commands.ImportFilePersistenceData")
                return typeof(ImportFilePersistenceData);
            if(typeName == "OblaLio.DocumentBinaryDataMap")
                return typeof(DocumentBinaryDataMap);
            if (typeName == "OblaLio.CommandBinaryDataTable")
                return typeof(CommandBinaryDataTable);
            // Any other type must be one that these hold; anything else is refused.
            var type = Type.GetType(typeName + ", " + assemblyName);
            if (Array.IndexOf(HeldTypes, type) < 0)
                throw new SerializationException("Unexpected type in command binary data: " + typeName);
            return type; 
        }    
     }
} 
