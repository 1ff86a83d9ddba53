/*
 * Keeps command binary data per document, in one DocumentBinaryDataMap for each document Id,
 * behind a lazily created shared instance. AddToMap and GetData pick the document from an
 * evaluation's definition and fall back to the active window's document. Both must therefore
 * resolve to the same document for stored data to be found again. Serialize and Deserialize move
 * one document's map to and from a stream with BinaryFormatter.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Commands;
using OblaLio.UserInterface;
using VIS = OblaLio.UserInterface;

namespace OblaLio
{
    public class CommandBinaryDataManager : ICommandDataManager
    {
        private CommandBinaryDataManager()
        {
        }

        private static CommandBinaryDataManager _instance;
        public static CommandBinaryDataManager Instance
        {
            get
            {
                return _instance ?? (_instance = new CommandBinaryDataManager());
            }
        }

        /// <summary>
        /// Maps all the document instance guids to a DocumentBinaryDataMap
        /// </summary>
        Dictionary<Guid, DocumentBinaryDataMap> _documentDataMap = new Dictionary<Guid, DocumentBinaryDataMap>();

        public bool HasData(IDocument doc)
        {
            return _documentDataMap.ContainsKey(doc.Id);
        }

        public void Serialize(IDocument doc, System.IO.Stream stream)
        {
            DocumentBinaryDataMap dataMap;

            // A document with no map writes nothing and leaves the stream untouched; HasData lets
            // callers check first.
            if (!_documentDataMap.TryGetValue(doc.Id, out dataMap))
                return;

            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Serialize(stream, dataMap);
        }

        public void Deserialize(IDocument doc, System.IO.Stream stream)
        {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // Types are resolved while reading through ImportFileDeserializationBinder rather than
            // the formatter's default lookup.
            formatter.Binder = new ImportFileDeserializationBinder();
            DocumentBinaryDataMap dataMap = formatter.Deserialize(stream) as DocumentBinaryDataMap;
            // Any map the document already had is replaced, not merged.
            _documentDataMap[doc.Id] = dataMap;
        }

        /// <summary>
        /// Adds CommandBinaryData to the related DocumentBinaryDataMap
        /// </summary>
        public void AddToMap(ICollection<IEvaluation> evals, ICommandBinaryData data)
        {
            foreach (var eval in evals)
            {
                // Null evaluations are skipped, so a collection holding only nulls adds nothing.
                if (eval is null)
                {
                    continue;
                }
                IDocument doc = eval.Definition.Document ?? InteractionWindow.ActiveWindow.Document;
                DocumentBinaryDataMap dataMap;
                if (!_documentDataMap.TryGetValue(doc.Id, out dataMap))
                    _documentDataMap[doc.Id] = dataMap = new DocumentBinaryDataMap();

                dataMap.AddToMap(eval, data);
            }
        }

        public ICommandBinaryData GetData(IEvaluation eval)
        {
            IDocument doc = eval.Definition.Document ?? InteractionWindow.ActiveWindow.Document;

            DocumentBinaryDataMap dataMap;
            if (!_documentDataMap.TryGetValue(doc.Id, out dataMap))
                return null;

            return dataMap.GetData(eval);
        }
    }
}
