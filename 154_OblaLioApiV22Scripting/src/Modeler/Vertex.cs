namespace OblaLio.Api.V22.Modeler
{
    /// <summary>
    /// A vertex of a modeler body, as V23's (wrapping it): two wrappers of one vertex are equal
    /// (==), as V23's.
    /// </summary>
    public class Vertex
    {
        internal readonly V23.Modeler.Vertex Inner;

        internal Vertex(V23.Modeler.Vertex inner)
        {
            Inner = inner;
        }

        internal static Vertex Wrap(V23.Modeler.Vertex inner)
        {
            return inner == null ? null : new Vertex(inner);
        }

        public override bool Equals(object obj)
        {
            Vertex other = obj as Vertex;
            return other != null && Inner == other.Inner;
        }

        public override int GetHashCode()
        {
            return Inner.GetHashCode();
        }

        public static bool operator ==(Vertex a, Vertex b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;
            return a.Equals(b);
        }

        public static bool operator !=(Vertex a, Vertex b)
        {
            return !(a == b);
        }
    }
}
