/*
 * Eleven managed classes each extend a COM class and take over how its unmanaged base object is
 * made. The first time the runtime touches one of them, its static constructor hands
 * ExtensibleClassFactory a callback. From then on, every new instance makes the runtime call that
 * callback instead of ordinary COM activation. The callback gets the object from
 * MiniCom.AnsCoCreateInstance, passing the managed type and IntPtr.Zero. The classes share no
 * state: each registers and uses only its own callback.
 */
using System;
using System.Runtime.InteropServices;
using Ans.ComponentSystem.Interop;

namespace Melmedex.Common.Interop.AQWAShapes
{
	/// <summary>
	/// GuidAttribute sets what Type.GUID reports for GShape; the value belongs to the managed
	/// subclass, and nothing in this file reads it, which holds for every Guid below as well.
	/// </summary>
	[Guid("DAE47860-3A6D-4093-B69C-A08A5A300A57")]
	public class GShape : _GShapeClass
	{
		/// <summary>
		/// ExtensibleClassFactory accepts the registration only from the class's own static
		/// constructor, which the runtime runs once and before the first GShape is built, so the
		/// callback is registered before it is needed.
		/// </summary>
		static GShape()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		/// <summary>
		/// Runs during construction of each GShape, in place of normal COM activation; the IUnknown
		/// pointer it returns is taken as the unmanaged base object of that new instance.
		/// </summary>
		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			// The runtime passes aggr as the managed object's own IUnknown, but it is not
			// forwarded here; the second argument is IntPtr.Zero.
			return MiniCom.AnsCoCreateInstance(typeof(GShape), IntPtr.Zero);
		}
	}

	[Guid("F8EF1F8D-6A58-41BF-9665-8075D926F1ED")]
	public class Plane3D : _Plane3DClass
	{
		static Plane3D()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(Plane3D), IntPtr.Zero);
		}
	}

	[Guid("D4CD3EC7-5816-400B-ABCE-0CE64BE1A71D")]
	public class Sphere3D : _Sphere3DClass
	{
		static Sphere3D()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(Sphere3D), IntPtr.Zero);
		}
	}

	/// <summary>
	/// Each callback must name its enclosing class in typeof; if ConeTrunc is copied to make a new
	/// class and only the class and constructor names are changed, the new callback would still ask
	/// for ConeTrunc.
	/// </summary>
	[Guid("280F04F1-7517-4960-8FD3-83EF2A9BD1DA")]
	public class ConeTrunc : _ConeTruncClass
	{
		static ConeTrunc()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(ConeTrunc), IntPtr.Zero);
		}
	}

	[Guid("6C86F0A3-A786-4173-B166-86C71D91285D")]
	public class Box : _BoxClass
	{
		static Box()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(Box), IntPtr.Zero);
		}
	}

	[Guid("3B26D402-B9D7-48C4-9FFB-27A262922C42")]
	public class Disc3D : _Disc3DClass
	{
		static Disc3D()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(Disc3D), IntPtr.Zero);
		}
	}

	[Guid("EDB1F73C-9595-42E5-BCE3-3A8F73B178B7")]
	public class Arrow3D : _Arrow3DClass
	{
		static Arrow3D()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(Arrow3D), IntPtr.Zero);
		}
	}

	[Guid("0BC5567B-E23F-490C-B5F4-B6BF1999A839")]
	public class Cylinder : _CylinderClass
	{
		static Cylinder()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(Cylinder), IntPtr.Zero);
		}
	}

	[Guid("79B50230-A042-4274-A9E8-F8537B9EC699")]
	public class CylinderRect : _CylinderRectClass
	{
		static CylinderRect()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(CylinderRect), IntPtr.Zero);
		}
	}

	[Guid("102EE849-4502-4939-A7B3-82B85FBF9B95")]
	public class Annulus : _AnnulusClass
	{
		static Annulus()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(Annulus), IntPtr.Zero);
		}
	}

	[Guid("E0251984-57AC-485E-A947-5DC320CC279F")]
	public class Panels : _PanelsClass
	{
		static Panels()
		{
			ExtensibleClassFactory.RegisterObjectCreationCallback(
				new ObjectCreationDelegate(ClassFactoryCreateObjectDelegate));
		}

		private static IntPtr ClassFactoryCreateObjectDelegate(IntPtr aggr)
		{
			return MiniCom.AnsCoCreateInstance(typeof(Panels), IntPtr.Zero);
		}
	}
}
