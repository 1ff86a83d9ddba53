/*
 * Keeps command binary data in two process-wide singletons. CommandBinaryDataManager groups data
 * by document in a dictionary keyed by document id, where each value is a DocumentBinaryDataMap
 * that holds data per evaluation. It can write one document's map to a stream and read it back
 * with BinaryFormatter. ScriptCommandBinaryDataManager passes every call on to a single
 * CommandBinaryDataTable that is keyed by string id. Evaluations whose definition has no document
 * fall back to the active interaction window's document, so AddToMap and GetData must resolve the
 * document the same way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class CommandBinaryDataManager : OblaLio.UserInterface.ICommandDataManager
    {
        private static CommandBinaryDataManager _instance;

		//This dictionary is keyed by a the unique guid of each document.
		//The value for each document contains another dictionary
		//which maps the script definition of an evaluation to
		//the binary data the command is using for the given evaluation.
		Dictionary<Guid, DocumentBinaryDataMap> _documentDataMap = new Dictionary<Guid, DocumentBinaryDataMap>();
	    	

        CommandBinaryDataManager()
        {
        }

        public static CommandBinaryDataManager Instance
        {
            // The instance is created lazily on first access, and because the constructor is
            // private this property is the only way to obtain one.
            get { return _instance ?? ( _instance = new CommandBinaryDataManager() ); }
        }

        public bool HasData(IDocument doc)
        {
			return _documentDataMap.ContainsKey(doc.Id);
        }

        public void Serialize(IDocument doc, System.IO.Stream stream)
        {
	        DocumentBinaryDataMap map = null;
	        // A document with no map writes nothing to the stream, so a caller can check HasData
	        // first to know whether any bytes will be produced.
	        if (_documentDataMap.TryGetValue(doc.Id, out map) == false)
	        {
		        return;
	        }
	        
			var serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			serializer.Serialize(stream, map);
        }

        public void Deserialize(IDocument doc, System.IO.Stream stream)
        {
			var deserializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			// The binder decides which types the serialized type names in the stream are resolved
			// to while reading.
			deserializer.Binder = new ImportFileDeserializationBinder();
			var data = deserializer.Deserialize(stream) as DocumentBinaryDataMap;
			
			// Any map already held for this document is replaced outright, not merged with the one
			// just read.
			_documentDataMap[doc.Id] = data;
        }
        
        public void AddToMap(ICollection<IEvaluation> evals, Commands.ICommandBinaryData data)
        {
	        foreach (var eval in evals)
	        {
		        // Null evaluations are skipped, and the same data object is stored under each
		        // remaining evaluation, possibly in several documents' maps.
		        if (eval is null)
		        {
			        continue;
		        }
		        
		        // This uses the same fallback as GetData, so a later lookup finds the map that was
		        // filled here.
		        var doc = eval.Definition.Document ?? InteractionWindow.ActiveWindow.Document;
		        
		        DocumentBinaryDataMap map;
		        if (_documentDataMap.TryGetValue(doc.Id, out map) == false)
		        {
			        // A document's map is created when its first evaluation is added.
			        _documentDataMap[doc.Id] = map = new DocumentBinaryDataMap();
		        }
		        
		        map.AddToMap(eval, data);
	        }
        }
        
        public Commands.ICommandBinaryData GetData(IEvaluation eval)
		{
	        var doc = eval.Definition.Document ?? InteractionWindow.ActiveWindow.Document;
	        DocumentBinaryDataMap map;
	        if (_documentDataMap.TryGetValue(doc.Id, out map) == false)
	        {
		        return (null);
	        }
	        return (map.GetData(eval));
        }      
	 
	 }

    public class ScriptCommandBinaryDataManager : IScriptCommandDataManager
    {
        static ScriptCommandBinaryDataManager _instance;
        readonly CommandBinaryDataTable _table = new CommandBinaryDataTable();

        ScriptCommandBinaryDataManager()
        {
        }

        public static ScriptCommandBinaryDataManager Instance
        {
            get { return _instance ?? (_instance = new ScriptCommandBinaryDataManager()); }
        }

        /// <summary>
        /// The force flag is passed through unchanged, and the table decides what it does.
        /// </summary>
        public void AddToMap(Commands.ICommandBinaryData data, bool force = false)
        {
            _table.AddCommandBinaryData(data, force);
        }

        public Commands.ICommandBinaryData GetData(string id)
        {
            return _table.GetCommandBinaryData(id);
        }

        public IEnumerable<Commands.ICommandBinaryData> GetAllData()
        {
            return _table.GetAllCommandBinaryDatas();
        }

        public Commands.ICommandBinaryData CreateAndAddBinaryData(string id)
        {
            return _table.CreateAndAddBinaryData(id);
        }
    }
}
