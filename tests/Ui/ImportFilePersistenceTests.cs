using System.IO;
using OblaLio.Commands;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// Re-import ids stored the way ImportFilePersistenceData.SaveToStream lays them out, read back by LoadFromStream.
    /// </summary>
    public class ImportFilePersistenceTests
    {
        [Fact]
        public void StoredIdsLoadWhenTheComponentMapIsEmpty()
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream, System.Text.Encoding.UTF8);
            writer.Write(0);                      // components
            writer.Write(0);                      // bodies
            writer.Write(1);                      // faces
            writer.Write("face1"); writer.Write(0); writer.Write(3);
            writer.Write(0);                      // edges
            writer.Write(0); writer.Write(5);     // root component id
            writer.Write(0); writer.Write(9);     // last document id
            writer.Write((int)OblaLio.TranslatorLabelerType.None);
            writer.Flush();
            stream.Position = 0;

            var data = ImportFilePersistenceData.CreatePersistenceData(null);
            data.LoadFromStream(new BinaryReader(stream, System.Text.Encoding.UTF8));

            Assert.Equal(5, data.RootComponentId.Value);
            Assert.False(data.IsEmpty());
        }
    }
}
