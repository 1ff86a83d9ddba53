namespace OblaLio.Api.V22
{
    /// <summary>
    /// An occurrence of a design body in a component (DesignBody.GetOccurrence).
    /// </summary>
    internal class DesignBodyOccurrence : DocObject, IDesignBody
    {
        internal DesignBodyOccurrence(V23.IDesignBody inner)
            : base(inner)
        {
        }
    }
}
