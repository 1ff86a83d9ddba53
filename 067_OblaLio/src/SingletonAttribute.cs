using System;
using OblaLio;

namespace OblaLio
{
	/// <summary>
	/// <para>Indicates a Definition class supports only a single instance per document.</para>
	/// </summary>
	/// <remarks>
	/// Use this when applied to a custom Definition class to indicate that only a single instance of 
	/// such class (e.g. not inherited types) may exist in a single document. When more than one instance is attempted to be
	/// stored in a container, Document.StoreDefinition method throws InvalidOperationException exception.
	/// </remarks>
	[AttributeUsage(AttributeTargets.Class)]
	public class SingletonAttribute : Attribute
	{
		// ================================================================================================
		// Construction methods
		// ================================================================================================
		#region construction methods
		#region public construction methods

		/// <summary>
		/// Constructs a SingletonAttribute indicating a singleton.
		/// </summary>	
		public SingletonAttribute() : this(true)
		{
		}

		/// <include file='..\OblaLio\User\Library\Doc\OblaLio.CustomAttributes.xml' path='doc/members/member[@name="T:OblaLio.SingletonAttribute_Documentation"]/*' />
		public SingletonAttribute(bool isSingleton)
		{
			// Passing false lets a derived class turn singleton behavior back off.
			this.isSingleton = isSingleton;
		}

		#endregion public construction methods
		#endregion construction methods

		// ================================================================================================
		// Methods
		// ================================================================================================
		#region methods
		#region public methods
		#region public static methods

		/// <summary>
		/// Returns whether an object's definition is a singleton.
		/// </summary>
		/// <param name="obj">The object to test.</param>
		/// <returns>True if the object is a singleton.</returns>
		/// <remarks>
		/// This method will return false if the SingletonAttribute is not present, is set to false,
		/// or if obj is null.
		/// </remarks>
		public static bool ObjectIsSingleton(object obj)
		{
			// A null object is treated as not a singleton rather than raising an error.
			if (obj == null)
				return false;

			// Attribute.GetCustomAttribute also searches base classes by default, so a subclass
			// picks up the attribute unless it applies its own; more than one match throws
			// AmbiguousMatchException.
			SingletonAttribute attributes = GetCustomAttribute(obj.GetType(),
				typeof(SingletonAttribute)) as SingletonAttribute;
			// A missing attribute and an explicit false attribute give the same result.
			return attributes != null && attributes.IsSingleton;
		}

		#endregion public static methods
		#endregion public methods
		#endregion methods

		// ================================================================================================
		// Properties
		// ================================================================================================
		#region properties
		#region public properties

		/// <summary>
		/// Returns whether a definition is a singleton.
		/// </summary>
		public bool IsSingleton
		{
			get { return isSingleton; }
		}
		#endregion public properties
		#endregion properties

		// ================================================================================================
		// Data members
		// ================================================================================================
		#region data members
		#region private data members

		// ------------------------------------------------------------------------------------------------
		// A singleton attribute will indicate whether a type's instances are singletons or not.
		// ------------------------------------------------------------------------------------------------
		readonly bool isSingleton;

		#endregion private data members
		#endregion data members
	}
}
