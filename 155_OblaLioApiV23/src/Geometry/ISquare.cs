namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// A square is both a rectangle whose width and height equal its side and a regular polygon of
    /// four sides.
    /// </summary>
    public interface ISquare : IRectangle, IRegularPolygon
    {
    }
}
