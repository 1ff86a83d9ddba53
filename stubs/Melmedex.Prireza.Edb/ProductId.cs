// Stand-in for the electronics layout database library's ProductId: the products whose properties the database keeps.
namespace Melmedex.Prireza.Edb
{
    public enum ProductId
    {
        Designer,
        SIWave,
    }
}
