/*
 * Foreign shell holding a settable face collection and a settable parent lump.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    public interface IForeignShell : IEquatable<IForeignShell>
    {
        ICollection<IForeignFace> Faces { get; set; }
        IForeignLump Lump { get; set; }
    }
}
