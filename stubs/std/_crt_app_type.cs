// Stand-in for the C runtime's _crt_app_type (the kind of program the start-up code sets up), which 161's glue passes
// to _set_app_type. No native C runtime is here.
internal enum _crt_app_type
{
    _crt_unknown_app,
    _crt_console_app,
    _crt_gui_app
}
