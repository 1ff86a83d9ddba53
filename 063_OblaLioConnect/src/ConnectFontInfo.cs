namespace OblaLio.Connect
{
    /// <summary>
    /// A markup font: the name of its embedded font file (read with
    /// OblaLioWebSocketClient.GetFontStream) and the factor its text size is scaled by.
    /// </summary>
    public class ConnectFontInfo
    {
        public ConnectFontInfo(string fontName, float factor)
        {
            FontName = fontName;
            Factor = factor;
        }

        public string FontName { get; private set; }

        public float Factor { get; private set; }
    }
}
