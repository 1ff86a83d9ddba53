namespace OblaLio
{
    public delegate void PropertyDataEventHandler(object sender, PropertyDataEventArgs e);
}
