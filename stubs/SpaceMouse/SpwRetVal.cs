// Stand-in for the 3D mouse SDK's native type SpwRetVal: the result code of its functions, 0 for success (the glue
// tests only for 0).

internal enum SpwRetVal
{
}
