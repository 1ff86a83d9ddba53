using OblaLio.Api.Scripting;
namespace OblaLio.Api.V16.Scripting.Internal
{
    public partial class FlyoutData : IFlyoutData
    {
    }
}
