using System;
using OblaLio.Commands;
using System.Runtime.Serialization;

namespace OblaLio  
{ 
    /// <summary>
    /// Restricts deserialization to the three persisted types, matched by full type name regardless
    /// of assembly name.
    /// </summary>
    sealed class ImportFileDeserializationBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == "OblaLio.Commands.ImportFilePersistenceData")
                return typeof(ImportFilePersistenceData);
            if(typeName == "OblaLio.DocumentBinaryDataMap")
                return typeof(DocumentBinaryDataMap);
            if (typeName == "OblaLio.CommandBinaryDataTable")
                return typeof(CommandBinaryDataTable);
            // Returning null leaves resolution of any other type to the formatter's default
            // behaviour.
            return null; 
        }    
     }
} 
