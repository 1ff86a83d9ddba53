/*
 * A test command whose Apply creates a MicroScribeWrapper and starts it through IDigitizer with
 * IntPtr.Zero. Prepare, Complete and Finally do nothing, IsAborted always reads false, and
 * CanInterrupt always reads true, so the command can always be interrupted.
 */
namespace OblaLio
{
    using OblaLio.Commands;
    using System;
    using System.Windows;
    using Microsoft.Win32;

    /// <summary>
    /// A test command that starts the digitizer.
    /// </summary>
    public class VeldazoTestCommand : ICommand, ICommandBase, ICustomInterruptibleCommand
    {
        public string Name => "Veldazo - test command";

        public void Prepare()
        {
        }

        public void Apply()
        {
            IDigitizer digitizer = new MicroScribeWrapper();
            digitizer.Start(IntPtr.Zero);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        bool ICustomInterruptibleCommand.CanInterrupt
        {
            get { return true; }
        }
    }
}
