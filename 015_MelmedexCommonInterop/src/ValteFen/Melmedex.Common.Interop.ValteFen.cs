/*
 * Sixteen classes get their unmanaged COM objects from MiniCom.AnsCoCreateInstance instead of the
 * runtime's default activation. Each class's static constructor registers
 * ClassFactoryCreateObjectDelegate with ExtensibleClassFactory. For every later construction, the
 * runtime calls that method, which passes the class's Type to MiniCom.AnsCoCreateInstance and
 * returns the pointer. The classes hold no fields and share no state. Each works the same way, so
 * adding a class means repeating the pattern with a new Guid and its own typeof.
 */
using Ans.ComponentSystem.Interop;
using Melmedex.Common.Interop;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.ValteFen
{
    /// <summary>
    /// Type.GUID for Property comes from this attribute, and the callback hands typeof(Property) to
    /// MiniCom, so this identifier travels with that call.
    /// </summary>
    [Guid("44FB943B-8A11-4F5A-A7FC-AB62D8AB6436")]
    public class Property : _PropertyClass
    {
        /// <summary>
        /// The runtime runs this once, before the first Property instance, which puts the callback
        /// in place before any unmanaged part is needed.
        /// </summary>
        static Property()
        {
            // ExtensibleClassFactory takes one callback per class and expects the call from the
            // class initializer, which is why it appears nowhere else.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The runtime passes the outer managed object's IUnknown as aggr and treats the returned
        /// IntPtr as the inner unmanaged object's IUnknown.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(Property), IntPtr.Zero);
        }
    }
    
    [Guid("BB11BFC0-80F3-4BC6-9396-265EF451A91C")]
    public class Material : _MaterialClass
    {
        static Material()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             // Naming Material explicitly matters: a copied class that keeps another class's
             // typeof would get that other class's unmanaged object.
             return MiniCom.AnsCoCreateInstance(typeof(Material), IntPtr.Zero);
        }
    }

    [Guid("DDF59DC9-3C94-46EC-B503-14DA2BD4541A")]
    public class Variables : _VariablesClass
    {
        static Variables()
        {
            // Without this registration, Variables instances would get their unmanaged part from
            // the runtime's own COM activation rather than from MiniCom.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(Variables), IntPtr.Zero);
        }
    }
    
    [Guid("3F977E53-F8C0-4956-90CE-E900F286575E")]
    public class VariableSubOption : _VariableSubOptionClass
    {
        static VariableSubOption()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The registration happens once, but this method runs for every new VariableSubOption.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(VariableSubOption), IntPtr.Zero);
        }
    }
    
    [Guid("DBCEDBAD-4903-4C01-A306-C9B2AA2629CB")]
    public class VariableSubOptions : _VariableSubOptionsClass
    {
        static VariableSubOptions()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(VariableSubOptions), IntPtr.Zero);
        }
    }
    
    [Guid("AB9E3DA4-FDA6-4461-ADE0-5E2A8E2B05E8")]
    public class VariableOption : _VariableOptionClass
    {
        static VariableOption()
        {
            // The delegate wraps only VariableOption's method, so this registration does not
            // affect VariableOptions or any other class.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(VariableOption), IntPtr.Zero);
        }
    }
    
    [Guid("E5F98049-4ACC-467A-B781-DF9861093EE5")]
    public class VariableOptions : _VariableOptionsClass
    {
        static VariableOptions()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             // The typeof names VariableOptions, the plural class, not VariableOption; the
             // near-identical names make a mismatch easy to introduce and hard to spot.
             return MiniCom.AnsCoCreateInstance(typeof(VariableOptions), IntPtr.Zero);
        }
    }
    
    [Guid("216FB53E-3C2E-4FE9-88C7-E6EDB53CA221")]
    public class Variable : _VariableClass
    {
        static Variable()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        /// <summary>
        /// The method is private because only the delegate registered above reaches it, and static
        /// because it runs before the Variable instance is fully built.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(Variable), IntPtr.Zero);
        }
    }
    
    [Guid("080F58AC-1655-4335-B8B5-575768EF6CF6")]
    public class Properties : _PropertiesClass
    {
        static Properties()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             // The typeof names Properties, not Property; the two differ by one letter, and the
             // Type is all MiniCom receives to pick the object.
             return MiniCom.AnsCoCreateInstance(typeof(Properties), IntPtr.Zero);
        }
    }
    
    [Guid("B1AA2C02-BED7-4504-A17B-6DDC4D264CAA")]
    public class PropertySubOption : _PropertySubOptionClass
    {
        static PropertySubOption()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(PropertySubOption), IntPtr.Zero);
        }
    }
    
    [Guid("015CBA77-B685-411A-878B-969F9469CA7F")]
    public class PropertySubOptions : _PropertySubOptionsClass
    {
        static PropertySubOptions()
        {
            // The first new PropertySubOptions or static access triggers this constructor, and
            // hence the registration.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(PropertySubOptions), IntPtr.Zero);
        }
    }
    
    [Guid("45CF8E19-94B6-4AB4-8FBF-44CFF084A563")]
    public class PropertyOption : _PropertyOptionClass
    {
        static PropertyOption()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(PropertyOption), IntPtr.Zero);
        }
    }
    
    [Guid("4CBE573E-48E6-4678-B222-4B781DC67AAB")]
    public class PropertyOptions : _PropertyOptionsClass
    {
        static PropertyOptions()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             // The pointer from MiniCom is returned as is and becomes the unmanaged part of the
             // new PropertyOptions.
             return MiniCom.AnsCoCreateInstance(typeof(PropertyOptions), IntPtr.Zero);
        }
    }
    
    [Guid("F3147804-E83C-4133-A57F-B5D073C1AFAA")]
    public class Library : _LibraryClass
    {
        static Library()
        {
            // Because static constructors run at most once per type, building many Library objects
            // never registers a second callback.
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             return MiniCom.AnsCoCreateInstance(typeof(Library), IntPtr.Zero);
        }
    }
    
    [Guid("BA98D9A2-A705-45A1-B061-2D904586C3FD")]
    public class Materials : _MaterialsClass
    {
        static Materials()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             // The typeof names Materials, not Material; each of the pair has its own Guid and
             // callback.
             return MiniCom.AnsCoCreateInstance(typeof(Materials), IntPtr.Zero);
        }
    }

    [Guid("CC1A27E7-BF36-4456-8D81-9137DA59B4C5")]
    public class Model : _ModelClass
    {
        static Model()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(
                new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }

        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
             // The aggr argument is not forwarded; MiniCom receives only the Model type and a zero
             // pointer.
             return MiniCom.AnsCoCreateInstance(typeof(Model), IntPtr.Zero);
        }
    }
}
