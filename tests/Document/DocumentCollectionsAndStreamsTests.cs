using System.IO;
using OblaLio.Collections;
using Xunit;

namespace OblaLio.Tests.Document
{
    public class DocumentCollectionsAndStreamsTests
    {
        class KeptStream : MemoryStream
        {
        }

        [Extension(typeof(KeptStream))]
        class KeepOpen : StreamHelper.ExtendedMethods
        {
            public override void AbortStream(Stream stream)
            {
                stream.SetLength(0);
            }
        }

        [Fact]
        public void AbortTakesTheExtensionOfTheStreamsTypeAndOtherwiseCloses()
        {
            StreamHelper.Extensions.AddExtension(new KeepOpen());
            var kept = new KeptStream();
            kept.WriteByte(1);
            var plain = new MemoryStream();

            StreamHelper.Abort(kept);
            StreamHelper.Abort(plain);

            Assert.True(kept.CanWrite);
            Assert.Equal(0, kept.Length);
            Assert.False(plain.CanWrite);
        }

        [Fact]
        public void LittleDictionaryPairsStayInTheOrderAddedWhenAValueIsReplaced()
        {
            var d = new LittleDictionary<string, int>();
            d["a"] = 1;
            d["b"] = 2;
            d["a"] = 3;

            Assert.Equal("a", d[0].Key);
            Assert.Equal(3, d[0].Value);
            Assert.Equal("b", d[1].Key);
        }
    }
}
