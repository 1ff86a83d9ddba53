/*
 * Eight interop-derived classes attach to unmanaged objects at construction. Each static
 * constructor registers a private callback with ExtensibleClassFactory, and the runtime calls it
 * for every new instance. It uses the pointer that MiniCom.AnsCoCreateInstance returns for typeof
 * of that class. Nothing is shared between the classes, and no class needs another to be created
 * first.
 */
using System;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.ParameterManager
{
    [Guid("4bf8b74c-620b-4f95-9207-f1e9f9585e3e")]
    public class AttributeItf : _AttributeItfClass
    {
        /// <summary>
        /// Because it sits in the static constructor, the registration runs on the first use of
        /// AttributeItf, not when the assembly loads.
        /// </summary>
        static AttributeItf() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AttributeItf), IntPtr.Zero);
        }
    }
    [Guid("80544ce6-c663-41fd-b845-e5ffb2656b2c")]
    public class AttributeTemplateItf : _AttributeTemplateItfClass
    {
        /// <summary>
        /// A failure in this registration surfaces as TypeInitializationException on the first and
        /// every later use of AttributeTemplateItf.
        /// </summary>
        static AttributeTemplateItf() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AttributeTemplateItf), IntPtr.Zero);
        }
    }
    [Guid("ad3da708-0c65-462d-822f-fa4c75eb92f4")]
    public class AttributeValueItf : _AttributeValueItfClass
    {
        static AttributeValueItf() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // typeof must name AttributeValueItf itself; naming the base _AttributeValueItfClass
            // or a sibling class would attach the wrong object to new instances.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(AttributeValueItf), IntPtr.Zero);
        }
    }
    /// <summary>
    /// Each Guid in this file is distinct; it is the identifier COM sees for the class, so it must
    /// not be reused when adding another class.
    /// </summary>
    [Guid("e97f7d51-1cd8-48ef-9f95-d20ed5f2a0f6")]
    public class DoubleTypeItf : _DoubleTypeItfClass
    {
        static DoubleTypeItf() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DoubleTypeItf), IntPtr.Zero);
        }
    }
    [Guid("48a0d081-8239-4fff-b545-43ef11f95fac")]
    public class IntegerTypeItf : _IntegerTypeItfClass
    {
        static IntegerTypeItf() {
            // The method group converts to the delegate type that RegisterObjectCreationCallback
            // expects; renaming is harmless, but the IntPtr parameter and return type must stay.
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(IntegerTypeItf), IntPtr.Zero);
        }
    }
    [Guid("5e9786d7-056e-4244-ae41-23b1457626a2")]
    public class StringTypeItf : _StringTypeItfClass
    {
        static StringTypeItf() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // Apart from its name, base, Guid and the type passed to AnsCoCreateInstance,
            // StringTypeItf is identical to the other seven classes in this file.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(StringTypeItf), IntPtr.Zero);
        }
    }
    [Guid("d1f44a43-430c-4d3b-a220-a20eeff1f411")]
    public class ArrayTypeItf : _ArrayTypeItfClass
    {
        static ArrayTypeItf() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ArrayTypeItf), IntPtr.Zero);
        }
    }
    [Guid("8d85c24f-f009-4712-88c6-1d30166d33e5")]
    public class PointerTypeItf : _PointerTypeItfClass
    {
        static PointerTypeItf() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(ClassFactoryCreateObjectDelegate);
        }
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr) {
            // One AnsCoCreateInstance call is made per PointerTypeItf constructed, and its result
            // goes back to the runtime unchanged.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(PointerTypeItf), IntPtr.Zero);
        }
    }
}
