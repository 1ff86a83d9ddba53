/*
 * Stagger kinds; NoStagger and each Joggle name alias base values.
 */
namespace OblaLio.Annotations
{
    public enum Stagger
    {
        None,
        Left,
        Right,
        ISO,
        NoStagger = None,
        LeftJoggle = Left,
        RightJoggle = Right,
        IsoJoggle = ISO
    }
}
