namespace Melmedex.Common.Interop.ModelConversion.Service
{
    public class _ModelConversionServiceInputParametersCOMClass
    {
    }
}
