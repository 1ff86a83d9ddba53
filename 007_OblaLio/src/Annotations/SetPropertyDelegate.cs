/*
 * Callback that acts on one evaluation object and returns nothing.
 */
namespace OblaLio.Annotations
{
    public delegate void SetPropertyDelegate<TEvaluation>(TEvaluation obj);
}
