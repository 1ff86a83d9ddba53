using System;
using Xunit;

namespace OblaLio.Tests.Drawing
{
    public class GdtSymbolTests
    {
        // The tolerance editor names a frame's symbol by the GD&T glyph's enum name (NotesEditInteractionHandler):
        // each name must lead back to its own glyph, and a characteristic's glyph to that characteristic.
        [Fact]
        public void EverySymbolNameFindsItsGlyphAndACharacteristicNameItsFrameSymbol()
        {
            foreach (string name in Enum.GetNames(typeof(GDTSymbolUnicode)))
            {
                Assert.True(GDTSymbolUnicodeHelper.GetGDTSymbolUnicode(name, out GDTSymbolUnicode glyph), name);
                Assert.Equal((GDTSymbolUnicode)Enum.Parse(typeof(GDTSymbolUnicode), name), glyph);
            }

            Assert.True(GDTSymbolUnicodeHelper.GetGDTSymbolUnicode("FLATNESS", out GDTSymbolUnicode flatness));
            Assert.True(GDTSymbolUnicodeHelper.TryGetGeometricCharacteristicSymbol(flatness, out GeometricCharacteristicSymbol symbol));
            Assert.Equal(GeometricCharacteristicSymbol.FLATNESS, symbol);
            Assert.False(GDTSymbolUnicodeHelper.GetGDTSymbolUnicode("Flatness", out _));
        }
    }
}
