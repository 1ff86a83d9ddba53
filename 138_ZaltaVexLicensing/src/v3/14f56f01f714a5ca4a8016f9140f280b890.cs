/*
 * Declares the handler signature for collection events that carry a CollectionEventArgs.
 */
namespace ZaltaVex.Licensing.v3
{
    internal delegate void CollectionEventHandler(object sender, CollectionEventArgs e);
}
