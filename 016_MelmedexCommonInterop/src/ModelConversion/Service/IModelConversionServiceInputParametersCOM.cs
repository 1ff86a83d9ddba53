namespace Melmedex.Common.Interop.ModelConversion.Service
{
    public interface IModelConversionServiceInputParametersCOM
    {
    }
}
