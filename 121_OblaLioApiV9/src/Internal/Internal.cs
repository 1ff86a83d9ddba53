/*
 * Plumbing for the V9 API layer. Matrix and Point are value wrappers over OblaLio.Geometry
 * objects, with static Wrap/Unwrap converters and operators that unwrap, compute, and re-wrap.
 * Several remote static helpers back them. WinForms controls cross AppDomains as a ControlCaddy
 * proxy plus a serializable WPF native-handle contract. LeaseCapsule keeps reference counts of
 * remoting lease sponsorship. SessionManager finds each session's TCP port by attaching inside a
 * throwaway AppDomain, and Remoting registers types under "V9."-prefixed URIs.
 */
using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Security.Policy;
using System.Security.Principal;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using OblaLio.Collections;
using OblaLio.Api.V9;
using OblaLio.Api.V9.Extensibility;
using OblaLio.Api.V9.Geometry;
using OblaLio.Api.V9.Internal;

namespace OblaLio.Api.V9.Internal
{
	/// <summary>
	/// Public entry points that let code outside this assembly reach the internal Register and
	/// protected internal OnInitialized members of AddIn.
	/// </summary>
	public static class AddInHelper
	{
		public static void Register(AddIn addIn, string assemblyPath, string typeName)
		{
			addIn.Register(assemblyPath, typeName);
		}
		
		public static void OnInitialized(AddIn addIn)
		{
			addIn.OnInitialized();
		}
	}
}
namespace OblaLio.Api.V9.Geometry
{
	/// <summary>
	/// A default-constructed Matrix wraps null, and Unwrap reads that as the identity matrix.
	/// </summary>
	[Serializable]
	public struct Matrix : IEquatable<Matrix>
	{
		private readonly OblaLio.Geometry.Matrix subject;
		
		private Matrix(OblaLio.Geometry.Matrix subject)
		{
			this.subject = subject;
		}
		
		private OblaLio.Geometry.Matrix Subject
		{
			get
			{
				return Unwrap("this", this);
			}
		}
		
		internal static Matrix Wrap(OblaLio.Geometry.Matrix subject)
		{
			return new Matrix(subject);
		}
		
		internal static ICollection<Matrix> Wrap(ICollection<OblaLio.Geometry.Matrix> subjects)
		{
			return CollectionHelper.ToArray(subjects, subject => Wrap(subject));
		}
		
		internal static IList<Matrix> Wrap(IList<OblaLio.Geometry.Matrix> subjects)
		{
			return CollectionHelper.ToArray((ICollection<OblaLio.Geometry.Matrix>) subjects, subject => Wrap(subject));
		}
		
		internal static OblaLio.Geometry.Matrix Unwrap(string argName, Matrix wrapper)
		{
			// This null-to-identity mapping is what makes the Identity field, declared as
			// default(Matrix), behave as a real identity.
			return wrapper.subject ?? OblaLio.Geometry.Matrix.Identity;
		}
		
		internal static ICollection<OblaLio.Geometry.Matrix> Unwrap(string argName, ICollection<Matrix> wrappers)
		{
			return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
		}
		
		internal static IList<OblaLio.Geometry.Matrix> Unwrap(string argName, IList<Matrix> wrappers)
		{
			return CollectionHelper.ToArray((ICollection<Matrix>) wrappers, wrapper => Unwrap(argName, wrapper));
		}
		
		/// <summary>
		/// Equality compares the unwrapped subjects, so a default Matrix compares against
		/// OblaLio.Geometry.Matrix.Identity.
		/// </summary>
		public static bool operator ==(Matrix a, Matrix b)
		{
			return a.Subject == b.Subject;
		}
		
		public static bool operator !=(Matrix a, Matrix b)
		{
			return !(a == b);
		}
		
		public bool Equals(Matrix other)
		{
			return this == other;
		}
		
		public override bool Equals(object obj)
		{
			return obj is Matrix && this == (Matrix) obj;
		}
		
		public override int GetHashCode()
		{
			OblaLio.Geometry.Matrix a = Subject;
			return a != null
				? a.GetHashCode()
				: 0;
		}
		
		public static readonly Matrix Identity = default(Matrix);
		
		private static MatrixStatic factory;
		
		private static MatrixStatic Static
		{
			get
			{
				return factory ?? (factory = SingleCall.Create<MatrixStatic>());
			}
		}
		
		public static Matrix CreateTranslation(Vector translation)
		{
			return Wrap(OblaLio.Geometry.Matrix.CreateTranslation(Vector.Unwrap("translation", translation)));
		}
		
		public static Matrix CreateScale(double scale, Point point)
		{
			Argument.LengthIsPositive("scale", scale);
			return Wrap(OblaLio.Geometry.Matrix.CreateScaleAboutPoint(scale, Point.Unwrap("point", point)));
		}
		
		public static Matrix CreateScale(double scale)
		{
			Argument.LengthIsPositive("scale", scale);
			return Wrap(OblaLio.Geometry.Matrix.CreateScale(scale));
		}
		
		public static Matrix CreateRotation(Line axis, double angle)
		{
			return Static.CreateRotation(axis, angle);
		}
		
		public static Matrix CreateMapping(Frame frame)
		{
			return Wrap(OblaLio.Geometry.Matrix.CreateTransformToFrame(Frame.Unwrap("frame", frame)));
		}
		
		public bool IsIdentity
		{
			get
			{
				return Subject.IsIdentity;
			}
		}
		
		public bool HasTranslation
		{
			get
			{
				// True unless the translation vector's IsLength check for zero length passes.
				return !Subject.Translation.IsLength(0.0);
			}
		}
		
		public bool HasScale
		{
			get
			{
				// Compared with Accuracy.EqualDoubles, so scales within that tolerance of 1.0
				// count as no scale.
				return !OblaLio.Geometry.Accuracy.EqualDoubles(Subject.Scale, 1.0);
			}
		}
		
		public bool HasRotation
		{
			get
			{
				return !Subject.RotationElement.IsIdentity;
			}
		}
		
		public Vector Translation
		{
			get
			{
				return Vector.Wrap(Subject.Translation);
			}
		}
		
		public double Scale
		{
			get
			{
				return Subject.Scale;
			}
		}
		
		public Matrix Rotation
		{
			get
			{
				return Wrap(Subject.RotationElement);
			}
		}
		
		/// <summary>
		/// Returns the three parts exactly as the wrapped matrix stores them. The other overloads
		/// reorder the outputs and adjust the translation to suit.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1021")]
		public void Decompose(out Vector translation, out double scale, out Matrix rotation)
		{
			translation = Translation;
			scale = Scale;
			rotation = Rotation;
		}
		
		[SuppressMessage("Microsoft.Design", "CA1021")]
		public void Decompose(out double scale, out Vector translation, out Matrix rotation)
		{
			Decompose(out translation, out scale, out rotation);
			translation = translation / scale;
		}
		
		[SuppressMessage("Microsoft.Design", "CA1021")]
		public void Decompose(out Matrix rotation, out Vector translation, out double scale)
		{
			Decompose(out translation, out scale, out rotation);
			translation = rotation.Inverse * translation;
		}
		
		[SuppressMessage("Microsoft.Design", "CA1021")]
		public void Decompose(out double scale, out Matrix rotation, out Vector translation)
		{
			Decompose(out translation, out scale, out rotation);
			translation = translation / scale;
			translation = rotation.Inverse * translation;
		}
		
		[SuppressMessage("Microsoft.Design", "CA1021")]
		public void Decompose(out Vector translation, out Matrix rotation, out double scale)
		{
			Decompose(out translation, out scale, out rotation);
		}
		
		[SuppressMessage("Microsoft.Design", "CA1021")]
		public void Decompose(out Matrix rotation, out double scale, out Vector translation)
		{
			Decompose(out scale, out rotation, out translation);
		}
		
		/// <summary>
		/// Row and column ranges are checked, if at all, by the wrapped matrix's indexer.
		/// </summary>
		public double this[int row, int column]
		{
			get
			{
				return Subject[row, column];
			}
		}
		
		public Matrix Inverse
		{
			get
			{
				return Wrap(Subject.Inverse);
			}
		}
		
		public bool TryGetRotation(out Line axis, out double angle)
		{
			return Static.TryGetRotation(this, out axis, out angle);
		}
		
		public static Matrix operator *(Matrix matrixA, Matrix matrixB)
		{
			return Wrap(Unwrap("matrixA", matrixA) * Unwrap("matrixB", matrixB));
		}
		
		/// <summary>
		/// Builds a new geometry Frame from the unwrapped frame and matrix.
		/// </summary>
		public static Frame operator *(Matrix matrix, Frame frame)
		{
			return Frame.Wrap(new OblaLio.Geometry.Frame(Frame.Unwrap("frame", frame), Unwrap("matrix", matrix)));
		}
		
		public static Box operator *(Matrix matrix, Box box)
		{
			return Box.Wrap(Unwrap("matrix", matrix) * Box.Unwrap("box", box));
		}
		
		public static Point operator *(Matrix matrix, Point point)
		{
			return Point.Wrap(Unwrap("matrix", matrix) * Point.Unwrap("point", point));
		}
		
		public static Vector operator *(Matrix matrix, Vector vec)
		{
			return Vector.Wrap(Unwrap("matrix", matrix) * Vector.Unwrap("vec", vec));
		}
		
		public static Direction operator *(Matrix matrix, Direction dir)
		{
			return Direction.Wrap(Unwrap("matrix", matrix) * Direction.Unwrap("dir", dir));
		}
		
		public static double operator *(Matrix matrix, double length)
		{
			return Unwrap("matrix", matrix) * length;
		}
	}
}
namespace OblaLio.Api.V9.Geometry
{
	/// <summary>
	/// Remote static helper that Matrix reaches through its lazily created Static instance.
	/// </summary>
	internal class MatrixStatic : RemoteStatic
	{
		public Matrix CreateRotation(Line axis, double angle)
		{
			return Matrix.Wrap(OblaLio.Geometry.Matrix.CreateRotationAboutAxis(Line.Unwrap("axis", axis), angle));
		}
		
		public bool TryGetRotation(Matrix matrix, out Line axis, out double angle)
		{
			OblaLio.Geometry.ILine ln_axis;
			// On failure, TryGetHelper.Failed sets both out values and supplies the return value.
			if (!Matrix.Unwrap("this", matrix).TryGetRotation(out ln_axis, out angle))
				return TryGetHelper.Failed(out axis, out angle);
			axis = Line.Wrap(ln_axis);
			return true;
		}
	}
}
namespace OblaLio.Api.V9.Geometry
{
	internal class PlaneStatic : RemoteStatic
	{
		public Plane Create(Frame frame)
		{
			// Runs through RemoteObject.Result as an immutable value on any thread. The plane
			// takes the frame's origin and its X and Y directions.
			return RemoteObject.Result<Plane>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () =>
			{
				OblaLio.Geometry.IFrame fr_frame = Frame.Unwrap("frame", frame);
				return Plane.Wrap(new OblaLio.Geometry.Plane(fr_frame.Origin, fr_frame.DirX, fr_frame.DirY));
			});
		}
	}
}
namespace OblaLio.Api.V9.Geometry
{
	[Serializable]
	public struct Point : IEquatable<Point>
	{
		private readonly OblaLio.Geometry.Point3D subject;
		
		public static readonly Point Origin;
		
		private Point(OblaLio.Geometry.Point3D subject)
		{
			this.subject = subject;
		}
		
		private OblaLio.Geometry.Point3D Subject
		{
			get
			{
				return Unwrap("this", this);
			}
		}
		
		internal static Point Wrap(OblaLio.Geometry.Point3D subject)
		{
			return new Point(subject);
		}
		
		internal static ICollection<Point> Wrap(ICollection<OblaLio.Geometry.Point3D> subjects)
		{
			return CollectionHelper.ToArray(subjects, subject => Wrap(subject));
		}
		
		internal static IList<Point> Wrap(IList<OblaLio.Geometry.Point3D> subjects)
		{
			return CollectionHelper.ToArray((ICollection<OblaLio.Geometry.Point3D>) subjects, subject => Wrap(subject));
		}
		
		internal static OblaLio.Geometry.Point3D Unwrap(string argName, Point wrapper)
		{
			// No substitution is made here, unlike Matrix.Unwrap; the stored subject is returned
			// as is.
			return wrapper.subject;
		}
		
		internal static ICollection<OblaLio.Geometry.Point3D> Unwrap(string argName, ICollection<Point> wrappers)
		{
			return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
		}
		
		internal static IList<OblaLio.Geometry.Point3D> Unwrap(string argName, IList<Point> wrappers)
		{
			return CollectionHelper.ToArray((ICollection<Point>) wrappers, wrapper => Unwrap(argName, wrapper));
		}
		
		public static bool operator ==(Point a, Point b)
		{
			return a.Subject == b.Subject;
		}
		
		public static bool operator !=(Point a, Point b)
		{
			return !(a == b);
		}
		
		public bool Equals(Point other)
		{
			return this == other;
		}
		
		public override bool Equals(object obj)
		{
			return obj is Point && this == (Point) obj;
		}
		
		public override int GetHashCode()
		{
			return Subject.GetHashCode();
		}
		
		public static Point Create(double x, double y, double z)
		{
			return Wrap(new OblaLio.Geometry.Point3D(x, y, z));
		}
		
		public double X
		{
			get
			{
				return Subject.X;
			}
		}
		
		public double Y
		{
			get
			{
				return Subject.Y;
			}
		}
		
		public double Z
		{
			get
			{
				return Subject.Z;
			}
		}
		
		public double this[int index]
		{
			get
			{
				return Subject[index];
			}
		}
		
		public Vector Vector
		{
			get
			{
				// The position vector, found by subtracting Point3D.Origin from the subject.
				return Vector.Wrap(Subject - OblaLio.Geometry.Point3D.Origin);
			}
		}
		
		public static Vector operator -(Point pointA, Point pointB)
		{
			return Vector.Wrap(Unwrap("pointA", pointA) - Unwrap("pointB", pointB));
		}
		
		public static Point operator +(Point point, Vector vec)
		{
			return Wrap(Unwrap("point", point) + Vector.Unwrap("vec", vec));
		}
		
		public static Point operator -(Point point, Vector vec)
		{
			return Wrap(Unwrap("point", point) - Vector.Unwrap("vec", vec));
		}
		
		public static Point operator *(Point point, double scale)
		{
			return Wrap(Unwrap("point", point) * scale);
		}
		
		public static Point operator *(double scale, Point point)
		{
			return Wrap(scale * Unwrap("point", point));
		}
	}
}
namespace OblaLio.Api.V9.Internal
{
	/// <summary>
	/// Marshaled by reference, so a caller in another domain holds a proxy; the wrapped control
	/// stays in the creating domain.
	/// </summary>
	public class ControlCaddy : MarshalByRefObject
	{
		private readonly Control control;
		
		private ControlCaddy(Control control)
		{
			this.control = control;
		}
		
		/// <summary>
		/// A null control yields a null caddy.
		/// </summary>
		public static ControlCaddy FromControl(Control control)
		{
			return control != null
				? new ControlCaddy(control)
				: null;
		}
		
		public Control OriginalControl
		{
			get
			{
				return control;
			}
		}
		
		public NativeHandle NativeHandle
		{
			get
			{
				return NativeHandle.FromControl(control);
			}
		}
	}
}
namespace OblaLio.Api.V9.Internal
{
	public static class ControlCaddyHelper
	{
		/// <summary>
		/// A null caddy yields null. A local caddy returns its control directly. Through a proxy, a
		/// client-side control is rebuilt from the native handle contract.
		/// </summary>
		public static Control ToControl(this ControlCaddy caddy)
		{
			if (caddy == null)
				return null;
			if (RemotingServices.IsTransparentProxy(caddy))
			{
				Control clientControl = caddy.NativeHandle.ToControl();
				Control serverControl = caddy.OriginalControl;
				// The lease sponsor keeps the server-side control alive while the client control
				// exists.
				LeaseHelper.AddSponsor(serverControl, Sponsor.Instance);
				// Disposing the client control disposes the server control and releases its
				// sponsorship.
				clientControl.Disposed += (a, b) =>
				{
					serverControl.Dispose();
					LeaseHelper.RemoveSponsor(serverControl, Sponsor.Instance);
					serverControl = null;
				};
				// Visibility changes flow only from the client control to the server control.
				clientControl.VisibleChanged += (a, b) => serverControl.Visible = clientControl.Visible;
			return clientControl;
			}
			return caddy.OriginalControl;
		}
	}
}
namespace OblaLio.Api.V9.Internal
{
	[Serializable]
	public class NativeHandle
	{
		/// <summary>
		/// Records the control's display size and hosts the control in a WindowsFormsHost. The host
		/// is turned into an INativeHandleContract, which is what crosses the domain boundary.
		/// </summary>
		private NativeHandle(Control control)
		{
			this.size = control.DisplayRectangle.Size;
			WindowsFormsHost host = new WindowsFormsHost
			{
				Child = control
			};
			this.contract = FrameworkElementAdapters.ViewToContractAdapter(host);
		}
		
		public static NativeHandle FromControl(Control control)
		{
			return control != null
				? new NativeHandle(control)
				: null;
		}
		
		public Control ToControl()
		{
			// Turns the contract back into a FrameworkElement and places it in an ElementHost
			// sized to the recorded display rectangle.
			System.Windows.FrameworkElement element = FrameworkElementAdapters.ContractToViewAdapter(this.contract);
			return new ElementHost
			{
				Child = element,
				Size = this.size
			};
		}
		
		private readonly INativeHandleContract contract;
		
		private readonly Size size;
		
		public INativeHandleContract Contract
		{
			get
			{
				return contract;
			}
		}
	}
}
namespace OblaLio.Api.V9.Internal
{
	/// <summary>
	/// An ObjRef subclass that, when unmarshaled in another domain, can attach a lease sponsor to
	/// the resulting proxy.
	/// </summary>
	[Serializable]
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public class KeepAliveObjectRef : ObjRef
	{
		private LeaseCapsule leaseCapsule;
		
		public KeepAliveObjectRef(MarshalByRefObject obj, Type type)
			: base(obj, type)
		{
			// nothing else
		}
		
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// SetType makes deserialization rebuild this subclass rather than a plain ObjRef, so
			// the GetRealObject override below runs.
			info.SetType(GetType());
		}
		
		public KeepAliveObjectRef(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// nothing else
		}
		
		public override object GetRealObject(StreamingContext context)
		{
			// Inside the same AppDomain the base resolution is used and no sponsor is added.
			if (IsFromThisAppDomain())
				return base.GetRealObject(context);
			KeepAliveObject proxy = (KeepAliveObject) RemotingServices.Unmarshal(this);
			// Sponsoring happens only when AutoKeepAlive is exactly true. It goes through the
			// proxy's own ObjRef, so the capsule lives on the reference the caller holds.
			if (Api.AutoKeepAlive == true)
			{
				KeepAliveObjectRef proxyRef = (KeepAliveObjectRef) RemotingServices.GetObjRefForProxy(proxy);
				proxyRef.Sponsor(proxy, true);
			}
			return proxy;
		}
		
		public bool IsSponsored
		{
			get
			{
				return leaseCapsule != null;
			}
		}
		
		/// <summary>
		/// Idempotent in both directions: repeated sponsoring keeps one capsule, and unsponsoring
		/// without a capsule does nothing.
		/// </summary>
		public void Sponsor(KeepAliveObject subject, bool sponsor)
		{
			if (sponsor)
			{
				if (leaseCapsule == null)
				{
					leaseCapsule = new LeaseCapsule(subject);
				}
			} else if (leaseCapsule != null)
			{
				leaseCapsule.Dispose();
				leaseCapsule = null;
			}
		}
	}
}
namespace OblaLio.Api.V9.Internal
{
	/// <summary>
	/// Reference-counts sponsorship per lease across all capsules in the domain. The first capsule
	/// for a lease registers Sponsor.Instance and the last one to go unregisters it. With two
	/// capsules on one lease the count goes 1, 2; disposing one leaves 1 and the lease stays
	/// sponsored.
	/// </summary>
	internal class LeaseCapsule : IDisposable
	{
		private ILease lease;
		
		public LeaseCapsule(MarshalByRefObject subject)
		{
			lease = LeaseHelper.GetLease(subject);
			lock (access)
			{
				int count;
				if (!leaseToCount.TryGetValue(lease, out count))
				{
					count = 0;
					try
					{
						// InvalidOperationException from Register is swallowed, and the count is
						// still recorded.
						lease.Register(Sponsor.Instance);
					} catch (InvalidOperationException)
					{
					}
				}
				leaseToCount[lease] = ++count;
			}
		}
		
		~LeaseCapsule()
		{
			Dispose(false);
		}
		
		/// <summary>
		/// Also runs from the finalizer, so it only touches the shared static dictionary under the
		/// lock, not other objects.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			lock (access)
			{
				int count = leaseToCount[lease] - 1;
				if (count == 0)
				{
					leaseToCount.Remove(lease);
					try
					{
						lease.Unregister(Sponsor.Instance);
					} catch (InvalidOperationException)
					{
					}
				} else
					leaseToCount[lease] = count;
			}
			// Clearing the lease marks the capsule as disposed; Dispose checks this so a second
			// call cannot decrement the count again.
			lease = null;
		}
		
		public void Dispose()
		{
			if (lease == null)
				return;
			try
			{
				Dispose(true);
			} finally
			{
				GC.SuppressFinalize(this);
			}
		}
		
		private static readonly System.Object access = new System.Object();
		
		private static readonly Dictionary<ILease, int> leaseToCount = new Dictionary<ILease, int>();
	}
}
namespace OblaLio.Api.V9.Internal
{
	/// <summary>
	/// Debug-only bookkeeping of leases per subject type. Every method is Conditional("DEBUG"), so
	/// calls compiled without DEBUG are dropped.
	/// </summary>
	internal static class LeaseStatistics
	{
		static LeaseStatistics()
		{
			// In a build of this assembly without DEBUG, this call is dropped too and the fields
			// stay null.
			Initialize();
		}
		
		[Conditional("DEBUG")]
		private static void Initialize()
		{
			access = new object();
			leaseToType = new Dictionary<ILease, Type>();
			typeToCount = new Dictionary<Type, int>();
			clientName = string.Format("[{0}, {1}]", Process.GetCurrentProcess().ProcessName, AppDomain.CurrentDomain.FriendlyName);
		}
		
		[Conditional("DEBUG")]
		public static void Dump()
		{
			// Collects garbage and waits for finalizers first, so pending finalizers run before
			// the counts are written.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			lock (access)
			{
				foreach (KeyValuePair<Type, int> pair in typeToCount)
				{
					Debug.WriteLine(string.Format("{0}.{1}: {2}", clientName, pair.Key.Name, pair.Value));
				}
			}
		}
		
		[Conditional("DEBUG")]
		public static void AddLease(ILease lease, MarshalByRefObject subject)
		{
			lock (access)
			{
				Type type = subject.GetType();
				leaseToType[lease] = type;
				leaseCount++;
				int count;
				// TryGetValue leaves count at 0 for a new type, so the first lease of a type
				// stores 1.
				typeToCount.TryGetValue(type, out count);
				typeToCount[type] = ++count;
			}
		}
		
		[Conditional("DEBUG")]
		public static void RemoveLease(ILease lease)
		{
			lock (access)
			{
				Type type = leaseToType[lease];
				leaseToType.Remove(lease);
				leaseCount--;
				// Types whose count reaches zero are removed, so Dump lists only types with live
				// leases.
				int count = typeToCount[type] - 1;
				if (count == 0)
					typeToCount.Remove(type);
				else
				{
					typeToCount[type] = count;
				}
			}
		}
		
		private static object access;
		
		private static Dictionary<ILease, Type> leaseToType;
		
		private static Dictionary<Type, int> typeToCount;
		
		private static string clientName;
		
		private static int leaseCount;
	}
}
namespace OblaLio.Api.V9.Internal
{
	public class SessionManager : MarshalByRefObject
	{
		/// <summary>
		/// Must be set through Initialize before AllowRemoteManagement is read or written.
		/// </summary>
		private static ISessionManagerSettings settings;
		
		public static void Initialize(ISessionManagerSettings settings)
		{
			SessionManager.settings = settings;
		}
		
		static SessionManager()
		{
			Api.Initialize();
		}
		
		/// <summary>
		/// TCP port that GetManager uses to build the session manager's URL.
		/// </summary>
		public const int Port = 50505;
		
		public static void StartSessionManager()
		{
			ProcessStartInfo info = new ProcessStartInfo
			{
				FileName = "OblaLioSessionManager.exe",
				UseShellExecute = false,
				CreateNoWindow = true
			};
			try
			{
				// The Process handle is disposed at once; the started process keeps running.
				using (Process.Start(info))
				{
				}
			} catch (System.ComponentModel.Win32Exception ex)
			{
				// A Win32Exception, such as from a missing executable, is only traced; the caller
				// is not told.
				Trace.WriteLine(ex.Message);
				return;
			}
		}
		
		public static SessionManager GetLocalManager()
		{
			return GetManager("localhost");
		}
		
		public static SessionManager GetManager(string host)
		{
			try
			{
				// ApiVersion is the first real remote call. Connection failures surface there as
				// SocketException and yield null, as does a version mismatch.
				SessionManager manager = Remoting.CreateRemoteObject<SessionManager>(TcpHelper.FormatUrlRoot(host, Port));
				return manager.ApiVersion == Api.Version
					? manager
					: null;
			} catch (SocketException)
			{
				return null;
			}
		}
		
		public string ApiVersion
		{
			get
			{
				return Api.Version;
			}
		}
		
		public ICollection<Session> Sessions
		{
			get
			{
				LazyList<Session> sessions = new LazyList<Session>();
				foreach (Session session in Session.WalkLocalSessions())
				{
					// Queried without forcing remote access; sessions that report port 0 are left
					// out.
					int tcpPort = GetTcpPort(session, false);
					if (tcpPort != 0)
					{
						session.SetTcpPort(tcpPort);
						sessions.Add(session);
					}
				}
				return sessions.List;
			}
		}
		
		/// <summary>
		/// Attaches to the session inside a new AppDomain, which is always unloaded afterwards. The
		/// port comes back through a marshal-by-reference holder written from that domain. The
		/// holder starts at -1; Work overwrites it with the session's port, or 0 when attaching
		/// throws ArgumentException.
		/// </summary>
		public int GetTcpPort(Session session, bool forceRemoteAccess)
		{
			if (forceRemoteAccess)
				CheckAllowRemoteManagement();
			// Marshal-by-reference, so the write made in the other domain is seen here.
			RemoteHolder<int> holder = new RemoteHolder<int>(-1);
			AppDomain domain = AppDomain.CreateDomain("client for getting port number");
			try
			{
				domain.DoCallBack(
					new Work(session, holder, forceRemoteAccess).Task);
			}
			finally
			{
				AppDomain.Unload(domain);
			}
			return holder.Value;
		}
		
		public bool AllowRemoteManagement
		{
			get
			{
				return settings.AllowRemoteManagement;
			}
			set
			{
				settings.AllowRemoteManagement = value;
			}
		}
		
		private void CheckAllowRemoteManagement()
		{
			if (!AllowRemoteManagement)
				throw new InvalidOperationException(string.Format("The session manager on machine '{0}' does not allow remote management.", Environment.MachineName));
		}
		
		public Session StartSession(StartupOptions options)
		{
			// Starting, like stopping, requires remote management to be allowed, so it throws
			// InvalidOperationException otherwise.
			CheckAllowRemoteManagement();
			Session session = Session.Start(options);
			if (session != null)
			{
				// Queried with remote access forced on, so the new session accepts TCP clients.
				// The port is stored only when nonzero.
				int tcpPort = GetTcpPort(session, true);
				if (tcpPort != 0)
				{
					session.SetTcpPort(tcpPort);
				}
			}
			return session;
		}
		
		public void StopSession(Session session)
		{
			CheckAllowRemoteManagement();
			session.Stop();
		}
	}
}
namespace OblaLio.Api.V9.Internal
{
	/// <summary>
	/// Serializable so DoCallBack copies it into the temporary domain. The holder inside it stays a
	/// proxy back to the calling domain.
	/// </summary>
	[Serializable()]
	internal class Work
	{
		private readonly Session session;
		
		private readonly RemoteHolder<int> port;
		
		private readonly bool forceRemoteAccess;
		
		public Work(Session session, RemoteHolder<int> port, bool forceRemoteAccess)
		{
			this.session = session;
			this.port = port;
			this.forceRemoteAccess = forceRemoteAccess;
		}
		
		public void Task()
		{
			Api.Initialize();
			try
			{
				Api.AttachToSession(session);
				if (forceRemoteAccess)
				{
					// Forces remote access on before the port is read.
					Application.AllowRemoteAccess = true;
				}
				port.Value = Application.TcpPort;
			} catch (ArgumentException)
			{
				// An ArgumentException from attaching or reading the port is reported as port 0.
				port.Value = 0;
			}
		}
	}
}
namespace OblaLio.Api.V9.Internal
{
	internal class RemoteHolder<T> : MarshalByRefObject
	{
		public T Value {get; set;}
		
		public RemoteHolder(T value)
		{
			Value = value;
		}
	}
}
namespace OblaLio.Api.V9.Internal
{
	public static class Remoting
	{
		/// <summary>
		/// Registers the IPC server channel, then exposes SingleCall as a single-call well-known
		/// service.
		/// </summary>
		public static void InitializeServer()
		{
			IpcHelper.RegisterServerChannel();
			Remoting.RegisterSingleCall<SingleCall>();
		}
		
		public static void RegisterSingleCall<T>()
		{
			Type type = typeof(T);
			RemotingConfiguration.RegisterWellKnownServiceType(type, GetUri(type), WellKnownObjectMode.SingleCall);
		}
		
		/// <summary>
		/// The urlRoot is joined directly to the URI, so it must already end with any separator it
		/// needs.
		/// </summary>
		public static void RegisterClientType<T>(string urlRoot)
		{
			Type type = typeof(T);
			RemotingConfiguration.RegisterWellKnownClientType(type, urlRoot + GetUri(type));
		}
		
		public static T CreateRemoteObject<T>(string urlRoot)
		{
			Type type = typeof(T);
			return (T) RemotingServices.Connect(type, urlRoot + GetUri(type));
		}
		
		private static string GetUri(Type type)
		{
			// Uses the short type name, so SessionManager is served at "V9.SessionManager".
			return "V9." + type.Name;
		}
	}
}
