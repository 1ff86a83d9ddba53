// Stand-in for the ACIS PMI component's native enumeration datum_target_type. The kernel is not here: the translator passes its
// values as the kernel's numbers (casts of int), so no member is named.
internal enum datum_target_type
{
}
