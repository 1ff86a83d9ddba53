namespace OblaLio.Api.V22
{
    /// <summary>
    /// Gives the V22 wrapper of a V23 document object: a design body (master or occurrence) as a
    /// design body, anything else as a plain document object.
    /// </summary>
    internal static class DocObjectWrapper
    {
        public static IDocObject Wrap(V23.IDocObject inner)
        {
            if (inner == null)
                return null;
            V23.DesignBody master = inner as V23.DesignBody;
            if (master != null)
                return DesignBody.Wrap(master);
            V23.IDesignBody body = inner as V23.IDesignBody;
            if (body != null)
                return new DesignBodyOccurrence(body);
            return new DocObject(inner);
        }
    }
}
