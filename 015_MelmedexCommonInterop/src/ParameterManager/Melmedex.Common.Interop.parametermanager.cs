namespace Melmedex.Common.Interop.ParameterManager
{
} //End of namespace
