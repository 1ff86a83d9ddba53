namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;

}
