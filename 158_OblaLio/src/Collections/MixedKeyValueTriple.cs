namespace OblaLio.Collections
{
    /// <summary>
    /// An entry of a dictionary keyed by two keys of different types: the two keys and the value.
    /// </summary>
    public struct MixedKeyValueTriple<TKeyA, TKeyB, TValue>
    {
        readonly TKeyA keyA;
        readonly TKeyB keyB;
        readonly TValue val;

        public MixedKeyValueTriple(TKeyA keyA, TKeyB keyB, TValue val)
        {
            this.keyA = keyA;
            this.keyB = keyB;
            this.val = val;
        }

        public TKeyA KeyA
        {
            get { return keyA; }
        }

        public TKeyB KeyB
        {
            get { return keyB; }
        }

        public TValue Value
        {
            get { return val; }
        }
    }
}
