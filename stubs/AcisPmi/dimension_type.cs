// Stand-in for the ACIS PMI component's native enumeration dimension_type. The kernel is not here: the translator passes its
// values as the kernel's numbers (casts of int), so no member is named.
internal enum dimension_type
{
}
