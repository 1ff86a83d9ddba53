/*
 * Callback taking no arguments that produces an option's text.
 */
namespace OblaLio.UserInterface
{

    public delegate string OptionTextDelegate();
}
