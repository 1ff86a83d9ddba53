/*
 * Foreign lump holding a settable shell collection and a settable owning body.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    public interface IForeignLump : IEquatable<IForeignLump>
    {
        ICollection<IForeignShell> Shells { get; set; }
        IForeignBody Body { get; set; }
    }
}
