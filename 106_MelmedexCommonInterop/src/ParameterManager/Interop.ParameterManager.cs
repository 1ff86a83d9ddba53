/*
 * Binds eighteen managed classes, each derived from its own base class in this namespace, to an
 * unmanaged creation routine. Every class pairs a fixed GUID with a static constructor that
 * registers a private callback through ExtensibleClassFactory. The first use of the type installs
 * the callback, and each later construction has the runtime call it to obtain the underlying COM
 * object. All callbacks forward to MiniCom.AnsCoCreateInstance with the enclosing type and
 * IntPtr.Zero and return its pointer. The classes share no fields and never reference one another,
 * so they can be initialized in any order.
 */
namespace Melmedex.Common.Interop.ParameterManager
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// This GUID differs from every other one in the file. Type.GUID for ParameterTemplatesItf
    /// reports it, and two classes sharing one value could not be told apart by it.
    /// </summary>
    [Guid("42c08658-4b05-4420-a35c-e5fa5b6431e1")]
    public class ParameterTemplatesItf : Melmedex.Common.Interop.ParameterManager._ParameterTemplatesItfClass
    {
        /// <summary>
        /// The registration must come from this type initializer, the one place where the runtime
        /// lets a class that extends a COM class install its creation callback.
        /// </summary>
        static ParameterTemplatesItf()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// The runtime, not user code, calls this each time a ParameterTemplatesItf is constructed.
        /// aggr carries the outer IUnknown when aggregation applies; it goes unread here.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ParameterTemplatesItf), IntPtr.Zero);
		}
    }

    [Guid("61bdf865-85b1-43ad-bd45-0a7bf39be458")]
    public class ParameterSetsItf : Melmedex.Common.Interop.ParameterManager._ParameterSetsItfClass
    {
        static ParameterSetsItf()
        {
            // Wrapping the method in ObjectCreationDelegate gives the runtime the shape it
            // expects: one IntPtr in for the outer object and one IntPtr out for the created
            // object.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Example: new ParameterSetsItf() runs the static constructor, which registers.
            // Constructing the base then invokes this method, and the pointer from
            // AnsCoCreateInstance(typeof(ParameterSetsItf), IntPtr.Zero) becomes the COM object
            // under the new instance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ParameterSetsItf), IntPtr.Zero);
		}
    }

    [Guid("96e29b1d-4340-4043-ba4a-65ed88b0f0b5")]
    public class ParameterSetItf : Melmedex.Common.Interop.ParameterManager._ParameterSetItfClass
    {
        /// <summary>
        /// An explicit static constructor removes beforefieldinit, so registration happens exactly
        /// at the first use of ParameterSetItf and never earlier.
        /// </summary>
        static ParameterSetItf()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // This class differs from ParameterSetsItf only in this type argument and its GUID;
            // swapping the literals would hand AnsCoCreateInstance the other class's type.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ParameterSetItf), IntPtr.Zero);
		}
    }

    [Guid("1b4f3150-c6f1-4360-a1d8-427351ddb080")]
    public class ParameterTemplateItf : Melmedex.Common.Interop.ParameterManager._ParameterTemplateItfClass
    {
        /// <summary>
        /// If registration throws, the failure becomes a TypeInitializationException, and
        /// ParameterTemplateItf stays unusable for the rest of the application domain.
        /// </summary>
        static ParameterTemplateItf()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // Only this type literal and the GUID separate this class from ParameterTemplatesItf.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ParameterTemplateItf), IntPtr.Zero);
		}
    }

    [Guid("23e34398-910e-40ba-ae62-2288e5e07f95")]
    public class ParameterItf : Melmedex.Common.Interop.ParameterManager._ParameterItfClass
    {
        static ParameterItf()
        {
            // The runtime keeps the delegate built here for ParameterItf; the method it wraps
            // stays private because nothing else needs to call it.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ParameterItf), IntPtr.Zero);
		}
    }

    [Guid("e70daee5-799d-4926-8c88-e850ceef7cf1")]
    public class DiscreteItf : Melmedex.Common.Interop.ParameterManager._DiscreteItfClass
    {
        /// <summary>
        /// The CLR runs this at most once per application domain and makes other threads that touch
        /// DiscreteItf wait until it finishes, so no instance can be built before the callback
        /// exists.
        /// </summary>
        static DiscreteItf()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DiscreteItf), IntPtr.Zero);
		}
    }

    [Guid("8e2da714-2c7d-4720-8bfb-ccc4b7ceebf4")]
    public class ContinuousItf : Melmedex.Common.Interop.ParameterManager._ContinuousItfClass
    {
        static ContinuousItf()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// This callback runs for every ContinuousItf created; only the registration in the static
        /// constructor happens once.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ContinuousItf), IntPtr.Zero);
		}
    }

    [Guid("bf5eb699-331c-4ded-b3a9-b7912bf19d02")]
    public class ArrayBasedItf : Melmedex.Common.Interop.ParameterManager._ArrayBasedItfClass
    {
        static ArrayBasedItf()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The second argument is the literal IntPtr.Zero, independent of aggr, so every
            // ArrayBasedItf passes the same value whether or not the runtime supplied an outer
            // object.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ArrayBasedItf), IntPtr.Zero);
		}
    }

    [Guid("faa9dc52-4d62-4eb2-9574-083687f4fe70")]
    public class BooleanItf : Melmedex.Common.Interop.ParameterManager._BooleanItfClass
    {
        static BooleanItf()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The pointer goes back exactly as AnsCoCreateInstance returns it, with no check or
            // wrapping in this method.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(BooleanItf), IntPtr.Zero);
		}
    }

    [Guid("b93781a6-c833-4854-b966-779a3632ff8e")]
    public class UsabilityItf : Melmedex.Common.Interop.ParameterManager._UsabilityItfClass
    {
        static UsabilityItf()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// The method is static with no fields, so the type literal below is its only input and
        /// aggr plays no part.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(UsabilityItf), IntPtr.Zero);
		}
    }

    [Guid("13fe77f6-1c1e-48b5-81d9-8184bc71f9bc")]
    public class DistributionItf : Melmedex.Common.Interop.ParameterManager._DistributionItfClass
    {
        static DistributionItf()
        {
            // This registration applies only to DistributionItf; the three other
            // Distribution-named classes below each register their own callback.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DistributionItf), IntPtr.Zero);
		}
    }

    /// <summary>
    /// This GUID differs from the one on ContinuousItf, so Type.GUID tells the two classes apart
    /// despite their shared name stem.
    /// </summary>
    [Guid("dfb7743a-02a2-4a48-b059-e1eb683dc55d")]
    public class ContinuousOutputItf : Melmedex.Common.Interop.ParameterManager._ContinuousOutputItfClass
    {
        static ContinuousOutputItf()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ContinuousOutputItf), IntPtr.Zero);
		}
    }

    [Guid("980b6aea-2202-4510-8aa5-e2b10118e491")]
    public class VectorOutputItf : Melmedex.Common.Interop.ParameterManager._VectorOutputItfClass
    {
        /// <summary>
        /// Nothing runs ahead of registration, so the first new VectorOutputItf() finds the
        /// callback already installed.
        /// </summary>
        static VectorOutputItf()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(VectorOutputItf), IntPtr.Zero);
		}
    }

    [Guid("8b354b1a-8851-498e-87a7-eb3fef4e0053")]
    public class DerivedOutputItf : Melmedex.Common.Interop.ParameterManager._DerivedOutputItfClass
    {
        static DerivedOutputItf()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        /// <summary>
        /// The signature matches ObjectCreationDelegate exactly; changing its parameter or return
        /// type would make the delegate construction in the static constructor fail to compile.
        /// </summary>
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DerivedOutputItf), IntPtr.Zero);
		}
    }

    [Guid("56eb7447-c48e-4f64-8c62-53940bae30d7")]
    public class DistributionAttributeItf : Melmedex.Common.Interop.ParameterManager._DistributionAttributeItfClass
    {
        static DistributionAttributeItf()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // The type literal is the only thing in this method body that distinguishes it from
            // the DistributionAttributesItf callback below.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DistributionAttributeItf), IntPtr.Zero);
		}
    }

    [Guid("8c8175f3-8352-43c0-9f78-3f2b19ecfcb6")]
    public class DistributionAttributesItf : Melmedex.Common.Interop.ParameterManager._DistributionAttributesItfClass
    {
        static DistributionAttributesItf()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // On a second DistributionAttributesItf construction the static constructor is
            // skipped, but this call runs and reaches AnsCoCreateInstance again.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DistributionAttributesItf), IntPtr.Zero);
		}
    }

    [Guid("1d875e20-39c1-4546-8cc5-7b50f830dc76")]
    public class ConfigurationManagerItf : Melmedex.Common.Interop.ParameterManager._ConfigurationManagerItfClass
    {
        static ConfigurationManagerItf()
        {
            // The fully qualified System.Runtime.InteropServices names bind to the same types as
            // the imported namespace would; either form works.
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(ConfigurationManagerItf), IntPtr.Zero);
		}
    }

    [Guid("5d011c88-05b0-4cfe-92b1-1ba9715b9bfb")]
    public class DistributionManagerItf : Melmedex.Common.Interop.ParameterManager._DistributionManagerItfClass
    {
        static DistributionManagerItf()
        {
            System.Runtime.InteropServices.ExtensibleClassFactory.RegisterObjectCreationCallback(new System.Runtime.InteropServices.ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
        }
        
        private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
        {
            // This is the last of the eighteen callbacks here; its result goes directly to the
            // runtime as the IUnknown behind the DistributionManagerItf instance.
            return Ans.ComponentSystem.Interop.MiniCom.AnsCoCreateInstance(typeof(DistributionManagerItf), IntPtr.Zero);
		}
    }
}
