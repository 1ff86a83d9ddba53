using System.Windows;

namespace IxdaNo
{
    /// <summary>
    /// The registration program's application: its name titles the screens' message boxes.
    /// </summary>
    public partial class App : Application
    {
        public const string ApplicationName = "IxdaNo";
    }
}
