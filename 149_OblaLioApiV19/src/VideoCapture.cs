/*
 * Video capture scope: a window, the application or the whole screen.
 */
namespace OblaLio.Api.V19
{
    public enum VideoCapture
    {
        Window, Application, Screen
    }
}
