namespace OblaLio.Sketch
{
}
