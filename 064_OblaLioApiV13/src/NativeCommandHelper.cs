using OblaLio.Api.V13;

namespace OblaLio.Api.V13
{
    internal static class NativeCommandHelper
    {
        public static OblaLio.NativeCommand ToInternal(this NativeCommand command)
        {
            // Only these two commands have internal equivalents; any other value throws.
            switch (command)
            {
                case NativeCommand.Delete:
                    return OblaLio.NativeCommand.Delete;
                case NativeCommand.ShowAll:
                    return OblaLio.NativeCommand.ShowAll;
            }
            throw Error.UnexpectedCase("Unknown native command.");
        }
    }
}
