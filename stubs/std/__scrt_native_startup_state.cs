// Stand-in for the C runtime's native start-up state (vcstartup's __scrt_native_startup_state), which the module
// glue compares Module1.__scrt_current_native_startup_state with and resets to uninitialized.

internal enum __scrt_native_startup_state
{
    uninitialized,
    initializing,
    initialized
}
