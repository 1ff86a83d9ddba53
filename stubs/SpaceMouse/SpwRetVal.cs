// Stand-in for the 3D mouse SDK's native type SpwRetVal.

internal enum SpwRetVal
{
}
