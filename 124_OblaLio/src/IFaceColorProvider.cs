namespace OblaLio
{
    /// <summary>
    /// Gives the colour of a face (a face colour evaluation or its definition); two providers are
    /// equal when their colours are.
    /// </summary>
    public interface IFaceColorProvider : IColor
    {
    }
}
