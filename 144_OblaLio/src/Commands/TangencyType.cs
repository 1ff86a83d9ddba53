namespace OblaLio.Commands
{
    /// <summary>
    /// Which edges of a replace-with-single-face patch keep tangency with the faces around it.
    /// </summary>
    public enum TangencyType
    {
        /// <summary>Tangent where the faces around met the replaced faces tangentially.</summary>
        Auto,
        /// <summary>Tangent along every edge of the patch.</summary>
        All,
    }
}
