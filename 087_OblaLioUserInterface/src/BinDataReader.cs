using System;
using System.IO;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Reads little-endian values one after another from binary resource data (such as the
    /// move-gizmo ring's mesh). A missing resource (null data) reads as empty data whose every
    /// value is 0, so its vertex count is 0; a read past the end of present data throws.
    /// </summary>
    internal class BinDataReader
    {
        private readonly byte[] data;
        private int position;

        public BinDataReader(byte[] data)
        {
            this.data = data;
        }

        public int ReadInt32()
        {
            if (data == null)
                return 0;
            Require(4);
            int value = BitConverter.ToInt32(data, position);
            position += 4;
            return value;
        }

        public float ReadSingle()
        {
            if (data == null)
                return 0.0f;
            Require(4);
            float value = BitConverter.ToSingle(data, position);
            position += 4;
            return value;
        }

        private void Require(int count)
        {
            if (position + count > data.Length)
                throw new EndOfStreamException();
        }
    }
}
