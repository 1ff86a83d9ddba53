using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// The tail of a reference line: its note, whether the note is a reference, and whether the
    /// tail may be left out.
    /// </summary>
    [Serializable]
    public class ReferenceLineTail
    {
        public ReferenceLineTail(string note, bool reference, bool mayBeOmitted)
        {
            Note = note;
            Reference = reference;
            MayBeOmitted = mayBeOmitted;
        }

        public string Note { get; private set; }

        public bool Reference { get; private set; }

        public bool MayBeOmitted { get; private set; }
    }
}
