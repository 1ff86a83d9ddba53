/* Stand-in for Windows' user32.dll (a system library that is not here), for the one entry point the shell's preview
 * handler (162 OblaLioPreviewHandler) calls by DllImport: SetParent, which puts the preview scene's window into the
 * window the shell gives. Under Mono it is the native library libuser32.so beside the preview handler's users only
 * (the main program's other user32 imports keep failing as before). It does what user32's does through Mono's own
 * windowing layer, System.Windows.Forms.XplatUI, in the Mono runtime that runs the caller, through Mono's embedding
 * API; the runtime's functions are found in the running mono program when the library is loaded. */
#include <stddef.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/debug-helpers.h>
#include <mono/metadata/object.h>

/* Runs the static member of XplatUI that `signature` names with the arguments `args` (pointers to the values) and
 * returns the handle it gives; NULL when the member is not found or throws. */
static void *call_xplatui(const char *signature, void **args)
{
    MonoImageOpenStatus status;
    MonoAssemblyName *name = mono_assembly_name_new("System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089");
    MonoAssembly *assembly = mono_assembly_load(name, NULL, &status);
    mono_assembly_name_free(name);
    if (assembly == NULL)
        return NULL;
    MonoMethodDesc *description = mono_method_desc_new(signature, 1);
    MonoMethod *method = mono_method_desc_search_in_image(description, mono_assembly_get_image(assembly));
    mono_method_desc_free(description);
    if (method == NULL)
        return NULL;
    MonoObject *exception = NULL;
    MonoObject *result = mono_runtime_invoke(method, NULL, args, &exception);
    if (exception != NULL)
        return NULL;
    return *(void **)mono_object_unbox(result);
}

/* Gives the window hWndChild the parent hWndNewParent and returns its previous parent, as user32's SetParent does
 * (NULL on failure). */
void *SetParent(void *hWndChild, void *hWndNewParent)
{
    MonoBoolean withOwner = 0;
    void *getArgs[] = { &hWndChild, &withOwner };
    void *previous = call_xplatui("System.Windows.Forms.XplatUI:GetParent(intptr,bool)", getArgs);
    void *setArgs[] = { &hWndChild, &hWndNewParent };
    call_xplatui("System.Windows.Forms.XplatUI:SetParent(intptr,intptr)", setArgs);
    return previous;
}
