using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using OblaLio.Commands;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A document's command binary data (CommandBinaryDataManager) reads back what the program writes
    /// and refuses a stream of any other type.
    /// </summary>
    public class CommandBinaryDataReadTests
    {
        static MemoryStream Written(object graph)
        {
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, graph);
            stream.Position = 0;
            return stream;
        }

        [Fact]
        public void CommandBinaryDataReadsTheDocumentMapAndRefusesOtherTypes()
        {
            var id = Guid.NewGuid();
            var doc = Fake.Of<IDocument>((m, a) => m.Name == "get_Id" ? (object)id : null);
            var definition = Fake.Of<IDefinition>((m, a) => m.Name == "get_Document" ? doc : null);
            var eval = Fake.Of<IEvaluation>((m, a) => m.Name == "get_Id" ? (object)new ObjectId(1, 7)
                : m.Name == "get_Definition" ? definition : null);
            var map = new DocumentBinaryDataMap();
            map.AddToMap(eval, new ImportFilePersistenceData("Bracket.step"));

            CommandBinaryDataManager.Instance.Deserialize(doc, Written(map));

            Assert.Equal("Bracket.step", ((ImportFilePersistenceData)CommandBinaryDataManager.Instance.GetData(eval)).FileName);
            Assert.Throws<SerializationException>(() => CommandBinaryDataManager.Instance.Deserialize(doc, Written(new List<string> { "Bracket" })));
        }
    }
}
