/* Stand-in for the simulation suite's native component system, ComponentSystem.231.dll (a host that is not here),
 * which WelsaZa (036) and CyroTra (035) call by DllImport. Under Mono it is the native library
 * libComponentSystem.231.so beside the program. It has no classes of its own: each entry point hands the call on to
 * the member of the same name of the managed component system stand-in (Ans.ComponentSystem.Interop.MiniCom,
 * stubs/Ans.ComponentSystem.Interop), in the Mono runtime that runs the caller, through Mono's embedding API, so that
 * both ways into the component system create the same classes. The runtime's functions are found in the running
 * mono program when the library is loaded; it is not linked to a runtime of its own. */
#include <stdint.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/debug-helpers.h>
#include <mono/metadata/object.h>

#define E_FAIL 0x80004005u

/* Runs the static member of MiniCom that `signature` names with the arguments `args` (pointers to the values) and
 * returns its HRESULT; E_FAIL when the member is not found or throws. */
static uint32_t call_minicom(const char *signature, void **args)
{
    MonoImageOpenStatus status;
    MonoAssemblyName *name = mono_assembly_name_new("Ans.ComponentSystem.Interop");
    MonoAssembly *assembly = mono_assembly_load(name, NULL, &status);
    mono_assembly_name_free(name);
    if (assembly == NULL)
        return E_FAIL;
    MonoMethodDesc *description = mono_method_desc_new(signature, 1);
    MonoMethod *method = mono_method_desc_search_in_image(description, mono_assembly_get_image(assembly));
    mono_method_desc_free(description);
    if (method == NULL)
        return E_FAIL;
    MonoObject *exception = NULL;
    MonoObject *result = mono_runtime_invoke(method, NULL, args, &exception);
    if (exception != NULL)
        return E_FAIL;
    return *(uint32_t *)mono_object_unbox(result);
}

uint32_t AnsCoInitialize(void *reserved)
{
    void *args[] = { &reserved };
    return call_minicom("Ans.ComponentSystem.Interop.MiniCom:AnsCoInitialize(intptr)", args);
}

/* The outer object of an aggregation is not handed on (MiniCom's classes are not aggregated; the callers pass
 * none). */
uint32_t AnsCoCreateInstance(const void *rclsid, void *pUnkOuter, uint32_t dwClsContext, const void *riid, void **ppv)
{
    void *args[] = { (void *)rclsid, NULL, &dwClsContext, (void *)riid, ppv };
    return call_minicom("Ans.ComponentSystem.Interop.MiniCom:AnsCoCreateInstance(System.Guid,object,uint,System.Guid,intptr&)", args);
}
