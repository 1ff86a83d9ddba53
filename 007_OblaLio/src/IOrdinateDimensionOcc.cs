namespace OblaLio
{
    using OblaLio.Annotations;
}
