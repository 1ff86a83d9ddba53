// Stand-in for a type of the C++ boost libraries that the decompiled glue names
// boost.detail.function.functor_manager_operation_type (a template instance the decompiler gave a short name). No
// native boost code is here: the glue reaches it through pointers only.

namespace boost.detail.function
{
    internal enum functor_manager_operation_type
    {
    }
}
