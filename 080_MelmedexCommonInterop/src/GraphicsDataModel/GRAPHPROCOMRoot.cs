/*
 * Gives each managed class here an unmanaged COM object made by MiniCom.AnsCoCreateInstance in
 * place of the runtime's default activation. Every class derives from a generated COM class
 * wrapper and, from its static constructor, registers a private callback with
 * ExtensibleClassFactory. When the parameterless constructor runs, the runtime calls that callback
 * while the base part is being built and wraps the IntPtr it returns. For that to work,
 * registration has to happen before the first instance exists.
 */
using System;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.GraphicsDataModel;

[Guid("b0f590d7-5877-441b-a425-a1ee012295fc")]
public class DSSceneItf : _DSSceneItfClass
{
    /// <summary>
    /// A static constructor runs once per type, just before the first instance or static access.
    /// That puts this registration ahead of the base constructor's request for the wrapped object,
    /// and ExtensibleClassFactory expects the call to come from here.
    /// </summary>
    static DSSceneItf() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (DSSceneItf), IntPtr.Zero);

    public DSSceneItf()
    {
    }
}

[Guid("2b406b15-6d43-4b33-b8ef-6dc274cd21a0")]
public class DSCameraItf : _DSCameraItfClass
{
    static DSCameraItf() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    /// <summary>
    /// The aggr pointer supplied by the runtime is not passed on. IntPtr.Zero goes to
    /// AnsCoCreateInstance together with this class's own Type, and the returned pointer is what
    /// the new instance wraps.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (DSCameraItf), IntPtr.Zero);

    public DSCameraItf()
    {
    }
}

[Guid("e686b829-eb39-4c0b-ab12-ea375bd7b303")]
public class DSLightItf : _DSLightItfClass
{
    static DSLightItf() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (DSLightItf), IntPtr.Zero);

    public DSLightItf()
    {
    }
}

[Guid("76a2377e-6126-400d-822f-6a9941d5dce1")]
public class ScenegraphAttributeNodeBuilder : _ScenegraphAttributeNodeBuilderClass
{
    static ScenegraphAttributeNodeBuilder() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (ScenegraphAttributeNodeBuilder), IntPtr.Zero);

    /// <summary>
    /// The body is empty because all set-up happens in the base constructor, which is where the
    /// registered callback fires.
    /// </summary>
    public ScenegraphAttributeNodeBuilder()
    {
    }
}

[Guid("74a7f1b7-dde4-45b2-9f15-a674e0962b03")]
public class ScenegraphGroupNodeBuilder : _ScenegraphGroupNodeBuilderClass
{
    static ScenegraphGroupNodeBuilder() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (ScenegraphGroupNodeBuilder), IntPtr.Zero);

    public ScenegraphGroupNodeBuilder()
    {
    }
}

[Guid("eb74ae80-ef5c-4dc5-9f0c-f29753eee842")]
public class ScenegraphInstancedLineTessellationNodeBuilder : _ScenegraphInstancedLineTessellationNodeBuilderClass
{
    static ScenegraphInstancedLineTessellationNodeBuilder() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (ScenegraphInstancedLineTessellationNodeBuilder), IntPtr.Zero);

    public ScenegraphInstancedLineTessellationNodeBuilder()
    {
    }
}

[Guid("ed1f3552-7ba5-4f06-9169-0e1418065300")]
public class ScenegraphMeshOrientedTransformNodeBuilder : _ScenegraphMeshOrientedTransformNodeBuilderClass
{
    static ScenegraphMeshOrientedTransformNodeBuilder() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    /// <summary>
    /// typeof must name the enclosing class. A copied callback that still names another class would
    /// hand this type that other class's object.
    /// </summary>
    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (ScenegraphMeshOrientedTransformNodeBuilder), IntPtr.Zero);

    public ScenegraphMeshOrientedTransformNodeBuilder()
    {
    }
}

[Guid("9530c003-d423-48ee-8e16-94375c2f0ce0")]
public class ScenegraphInstancedTriTessellationNodeBuilder : _ScenegraphInstancedTriTessellationNodeBuilderClass
{
    static ScenegraphInstancedTriTessellationNodeBuilder() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (ScenegraphInstancedTriTessellationNodeBuilder), IntPtr.Zero);

    public ScenegraphInstancedTriTessellationNodeBuilder()
    {
    }
}

[Guid("6ad9625b-ad4b-4a2f-bace-c5718e62accb")]
public class ScenegraphTransformNodeBuilder : _ScenegraphTransformNodeBuilderClass
{
    /// <summary>
    /// If this static constructor throws, every later use of the type fails with
    /// TypeInitializationException, because the runtime does not run it again.
    /// </summary>
    static ScenegraphTransformNodeBuilder() => ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);

    private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) =>
        MiniCom.AnsCoCreateInstance(typeof (ScenegraphTransformNodeBuilder), IntPtr.Zero);

    public ScenegraphTransformNodeBuilder()
    {
    }
}
