namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;


}







namespace OblaLio
{
    using OblaLio.Annotations;



}







namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;



}







namespace OblaLio
{
    using OblaLio.Annotations;

}
