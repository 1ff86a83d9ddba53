using OblaLio.Modeler;

namespace OblaLio.Api.V9.Modeler
{
	/// <summary>
	/// A body of the modeler: the topology that owns shells, faces, edges and vertices.
	/// </summary>
	public class Body : Topology
	{
		#region  Creator class

		[Extension(typeof(ISolidBody))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			public override Base CreateWrapper(object subject)
			{
				return new Body((ISolidBody)subject);
			}
		}

		#endregion

		internal Body(ISolidBody subject)
			: base(subject)
		{
		}

		/// <summary>Gets the wrapped <see cref="ISolidBody"/> object</summary>
		internal new ISolidBody RawSubject
		{
			get { return (ISolidBody)base.RawSubject; }
		}

		/// <summary>Wrapping goes through the shared Topology registry and the registered Creator.</summary>
		internal static Body Wrap(ISolidBody subject)
		{
			return (Body)Topology.Wrap(subject);
		}

		internal static new ISolidBody Unwrap(string argName, Body wrapper)
		{
			return (ISolidBody)Topology.Unwrap(argName, wrapper);
		}
	}
}
