/*
 * v4's own ChangeEventHandler; IChange.Changed in v3 uses the v3 delegate instead.
 */
namespace ZaltaVex.Licensing.v4
{
    internal delegate void ChangeEventHandler(object sender, ChangeEventArgs e);
}
