namespace OblaLio.Api.V18
{
    /// <summary>
    /// Wrapper of a master mesh body, as V17's is written. Unwrap takes any IDesignMesh, a
    /// master's or an occurrence's wrapper, as the V18 scripting passes either.
    /// </summary>
    public class DesignMesh : DocObject, IDesignMesh
    {
        internal DesignMesh(IMesh subject)
            : base(subject)
        {
        }

        internal static IMesh Unwrap(string argName, IDesignMesh wrapper)
        {
            return (IMesh)DocObjectGeneral.Unwrap(argName, wrapper);
        }
    }
}
