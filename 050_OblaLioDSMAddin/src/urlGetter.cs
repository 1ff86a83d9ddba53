namespace OblaLio.DSMAddin
{
    /// <summary>
    /// Gives the address a web command opens: the command's name and the address it was made with in, the address to
    /// use out (DSMAddin.GetUrl).
    /// </summary>
    delegate string urlGetter(string commandName, string origUrl);
}
