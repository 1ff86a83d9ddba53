/*
 * v4's own CollectionEventHandler, a separate type from the v3 delegate of the same shape.
 */
namespace ZaltaVex.Licensing.v4
{
    internal delegate void CollectionEventHandler(object sender, CollectionEventArgs e);
}
