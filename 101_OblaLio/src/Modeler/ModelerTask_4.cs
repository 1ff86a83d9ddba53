/*
 * A task over three inputs that can update the fourth by reference and returns a bool.
 */
namespace OblaLio.Modeler
{
    public delegate bool ModelerTask<T1, T2, T3, T4>(T1 arg1, T2 arg2, T3 arg3, ref T4 arg4);
}
