// Stand-in for the C runtime's _crt_argv_mode (how the start-up code builds argv), which 161's glue passes to
// _configure_wide_argv as _get_startup_argv_mode gives it. No native C runtime is here.
internal enum _crt_argv_mode
{
    _crt_argv_no_arguments,
    _crt_argv_unexpanded_arguments,
    _crt_argv_expanded_arguments
}
