namespace DraveVia
{
	using System;
	using System.Runtime.Serialization;


	/// <summary>
	/// Superclass to RALTARIO exceptions.
	/// </summary>
	[Serializable]
	public class RALTARIOException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RALTARIOException"/> class.
		/// </summary>
		public RALTARIOException()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RALTARIOException"/> class
		/// with a description.
		/// </summary>
		/// <param name="message">The description.</param>
		public RALTARIOException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RALTARIOException"/> class
		/// with a description and an explanation of the (possibly outer) cause.
		/// </summary>
		/// <param name="message">The description.</param>
		/// <param name="inner">The explanation of the cause of this exception (if any).</param>
		public RALTARIOException(string message, Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RALTARIOException"/> class
		/// with a serialized data.
		/// </summary>
		/// <param name="info">The serialized object data about the exception being thrown.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		/// <exception cref="ArgumentNullException">The info parameter is null.</exception>
		/// <exception cref="SerializationException">The class name is null or HResult is zero (0).</exception>
		protected RALTARIOException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}

	/// <summary>
	/// Indicates a license problem.
	/// </summary>
	[Serializable]
	public class RALTARIOLicenseException : RALTARIOException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RALTARIOLicenseException"/> class.
		/// </summary>
		public RALTARIOLicenseException()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the RALTARIOLicenseException class
		/// with a description.
		/// </summary>
		/// <param name="message">The description.</param>
		public RALTARIOLicenseException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the RALTARIOLicenseException class
		/// with a description and an explanation of the (possibly outer) cause.
		/// </summary>
		/// <param name="message">The description.</param>
		/// <param name="inner">The explanation of the cause of this exception (if any).</param>
		public RALTARIOLicenseException(string message, Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RALTARIOLicenseException"/> class
		/// with a serialized data.
		/// </summary>
		/// <param name="info">The serialized object data about the exception being thrown.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		/// <exception cref="ArgumentNullException">The info parameter is null.</exception>
		/// <exception cref="SerializationException">The class name is null or HResult is zero (0).</exception>
		protected RALTARIOLicenseException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}

	/// <summary>
	/// Indicates an internal flaw in the interaction between the managed code of RALTARIO and
	/// the unmanaged code.
	/// </summary>
	[Serializable]
	public class InternalRALTARIOException : RALTARIOException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="InternalRALTARIOException"/> class.
		/// </summary>
		public InternalRALTARIOException()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the InternalRALTARIOException class
		/// with a description.
		/// </summary>
		/// <param name="message">The description.</param>
		public InternalRALTARIOException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the InternalRALTARIOException class
		/// with a description and an explanation of the (possibly outer) cause.
		/// </summary>
		/// <param name="message">The description.</param>
		/// <param name="inner">The explanation of the cause of this exception (if any).</param>
		public InternalRALTARIOException(string message, Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InternalRALTARIOException"/> class
		/// with a serialized data.
		/// </summary>
		/// <param name="info">The serialized object data about the exception being thrown.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		/// <exception cref="ArgumentNullException">The info parameter is null.</exception>
		/// <exception cref="SerializationException">The class name is null or HResult is zero (0).</exception>
		protected InternalRALTARIOException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}

	/// <summary>
	/// Indicates an attempt to add another entry with the same node to
	/// the dictionary.
	/// </summary>
	[Serializable]
	public class DuplicateNodeRALTARIOException : RALTARIOException
	{
		/// <summary>
		/// Fixed message; the duplicated object is kept for handlers in DuplicateNode.
		/// </summary>
		public DuplicateNodeRALTARIOException(object obj)
			: this("The object has already been added.")
		{
			this.DuplicateNode = obj;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DuplicateNodeRALTARIOException"/> class.
		/// </summary>
		public DuplicateNodeRALTARIOException()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the DuplicateNodeRALTARIOException class.
		/// </summary>
		/// <param name="message">The description.</param>
		public DuplicateNodeRALTARIOException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the DuplicateNodeRALTARIOException class
		/// with a description and an explanation of the (possibly outer) cause.
		/// </summary>
		/// <param name="message">The description.</param>
		/// <param name="inner">The explanation of the cause of this exception (if any).</param>
		public DuplicateNodeRALTARIOException(string message, Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DuplicateNodeRALTARIOException"/> class
		/// with a serialized data.
		/// </summary>
		/// <param name="info">The serialized object data about the exception being thrown.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		/// <exception cref="ArgumentNullException">The info parameter is null.</exception>
		/// <exception cref="SerializationException">The class name is null or HResult is zero (0).</exception>
		protected DuplicateNodeRALTARIOException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The flag written by GetObjectData decides whether the node was stored. If the flag
			// entry is absent, GetBoolean throws SerializationException.
			if ((info != null) && info.GetBoolean("DuplicateNodeSerializable"))
			{
				this.DuplicateNode = (object)info.GetValue("DuplicateNode", typeof(object));
			}
		}

		/// <summary>
		/// The permission demand matches the base Exception.GetObjectData, so only callers allowed
		/// to use serialization formatters can reach this override.
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// The base writes message, inner exception and stack data first. The extra entries
			// follow under their own names.
			base.GetObjectData(info, context);

			if (info != null)
			{
				// Only nodes whose type carries SerializableAttribute are written. Any other
				// object would make the formatter throw, so the flag records false instead.
				if ((this.DuplicateNode != null) && Attribute.IsDefined(this.DuplicateNode.GetType(), typeof(SerializableAttribute)))
				{
					info.AddValue("DuplicateNode", this.DuplicateNode);
					info.AddValue("DuplicateNodeSerializable", true);
				}
				else
				{
					info.AddValue("DuplicateNodeSerializable", false);
				}
			}
		}

		/// <summary>
		/// Null after deserialization whenever the node was null or its type was not marked
		/// serializable.
		/// </summary>
		public object DuplicateNode
		{
			get;
			private set;
		}
	}

	/// <summary>
	/// Indicates that an argument is invalid or not permitted in this context.
	/// </summary>
	[Serializable]
	public class InvalidArgumentRALTARIOException : RALTARIOException
	{
		/// <summary>
		/// Fixed message; the offending argument is kept for handlers in Argument.
		/// </summary>
		public InvalidArgumentRALTARIOException(object argument)
			: this("Argument is invalid and not permitted in this context.")
		{
			this.Argument = argument;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InvalidArgumentRALTARIOException"/> class.
		/// </summary>
		public InvalidArgumentRALTARIOException()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the InvalidArgumentRALTARIOException class.
		/// </summary>
		/// <param name="message">The description.</param>
		public InvalidArgumentRALTARIOException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the InvalidArgumentRALTARIOException class
		/// with a description and an explanation of the (possibly outer) cause.
		/// </summary>
		/// <param name="message">The description.</param>
		/// <param name="inner">The explanation of the cause of this exception (if any).</param>
		public InvalidArgumentRALTARIOException(string message, Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InvalidArgumentRALTARIOException"/> class
		/// with a serialized data.
		/// </summary>
		/// <param name="info">The serialized object data about the exception being thrown.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		/// <exception cref="ArgumentNullException">The info parameter is null.</exception>
		/// <exception cref="SerializationException">The class name is null or HResult is zero (0).</exception>
		protected InvalidArgumentRALTARIOException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Argument is restored only when the writer flagged it as stored. A missing flag entry
			// makes GetBoolean throw SerializationException.
			if ((info != null) && info.GetBoolean("ArgumentSerializable"))
			{
				this.Argument = (object)info.GetValue("Argument", typeof(object));
			}
		}

		/// <summary>
		/// Same permission demand as the base Exception.GetObjectData.
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);

			if (info != null)
			{
				// Only an argument whose type carries SerializableAttribute is written. Otherwise
				// the flag records false and Argument comes back null.
				if ((this.Argument != null) && Attribute.IsDefined(this.Argument.GetType(), typeof(SerializableAttribute)))
				{
					info.AddValue("Argument", this.Argument);
					info.AddValue("ArgumentSerializable", true);
				}
				else
				{
					info.AddValue("ArgumentSerializable", false);
				}
			}
		}

		/// <summary>
		/// Null after deserialization whenever the argument was null or not marked serializable.
		/// </summary>
		public object Argument
		{
			get;
			private set;
		}
	}

	/// <summary>
	/// Indicates an invalid combination of objects.
	/// </summary>
	[Serializable]
	public class InvalidNodeCombinationRALTARIOException : RALTARIOException
	{
		/// <summary>
		/// Fixed message; both objects of the rejected pair are kept for handlers.
		/// </summary>
		public InvalidNodeCombinationRALTARIOException(object first, object second)
			: this("Object combination is invalid and not permitted in this context.")
		{
			this.FirstNode = first;
			this.SecondNode = second;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InvalidNodeCombinationRALTARIOException"/> class.
		/// </summary>
		public InvalidNodeCombinationRALTARIOException()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the InvalidNodeCombinationRALTARIOException class.
		/// </summary>
		/// <param name="message">The description.</param>
		public InvalidNodeCombinationRALTARIOException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the InvalidNodeCombinationRALTARIOException class
		/// with a description and an explanation of the (possibly outer) cause.
		/// </summary>
		/// <param name="message">The description.</param>
		/// <param name="inner">The explanation of the cause of this exception (if any).</param>
		public InvalidNodeCombinationRALTARIOException(string message, Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InvalidNodeCombinationRALTARIOException"/> class
		/// with a serialized data.
		/// </summary>
		/// <param name="info">The serialized object data about the exception being thrown.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		/// <exception cref="ArgumentNullException">The info parameter is null.</exception>
		/// <exception cref="SerializationException">The class name is null or HResult is zero (0).</exception>
		protected InvalidNodeCombinationRALTARIOException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Each node has its own flag, so one can be restored while the other stays null.
			if (info != null)
			{
				// A missing flag entry makes GetBoolean throw SerializationException.
				if (info.GetBoolean("FirstNodeSerializable"))
				{
					this.FirstNode = (object)info.GetValue("FirstNode", typeof(object));
				}

				if (info.GetBoolean("SecondNodeSerializable"))
				{
					this.SecondNode = (object)info.GetValue("SecondNode", typeof(object));
				}
			}
		}

		/// <summary>
		/// Same permission demand as the base Exception.GetObjectData.
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);

			if (info != null)
			{
				// Each node is checked on its own; a node that is null or not marked serializable
				// writes only its false flag.
				if ((this.FirstNode != null) && Attribute.IsDefined(this.FirstNode.GetType(), typeof(SerializableAttribute)))
				{
					info.AddValue("FirstNode", this.FirstNode);
					info.AddValue("FirstNodeSerializable", true);
				}
				else
				{
					info.AddValue("FirstNodeSerializable", false);
				}

				// The second node follows the same rule as the first, independently of it.
				if ((this.SecondNode != null) && Attribute.IsDefined(this.SecondNode.GetType(), typeof(SerializableAttribute)))
				{
					info.AddValue("SecondNode", this.SecondNode);
					info.AddValue("SecondNodeSerializable", true);
				}
				else
				{
					info.AddValue("SecondNodeSerializable", false);
				}
			}
		}

		/// <summary>
		/// Null after deserialization when the node was not stored.
		/// </summary>
		public object FirstNode
		{
			get;
			private set;
		}

		public object SecondNode
		{
			get;
			private set;
		}
	}

	/// <summary>
	/// Indicates that an array (managed or unmanaged) does not have the correct size.
	/// </summary>
	[Serializable]
	public class InvalidArraySizeRALTARIOException : RALTARIOException
	{
		/// <summary>
		/// Fixed message; keeps the rejected array and the size that was expected.
		/// </summary>
		public InvalidArraySizeRALTARIOException(Array array, int expected_size)
			: this("Array size is invalid.")
		{
			this.Array = array;
			this.ExpectedSize = expected_size;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InvalidArraySizeRALTARIOException"/> class.
		/// </summary>
		public InvalidArraySizeRALTARIOException()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the InvalidArraySizeRALTARIOException class.
		/// </summary>
		/// <param name="message">The description.</param>
		public InvalidArraySizeRALTARIOException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the InvalidArraySizeRALTARIOException class
		/// with a description and an explanation of the (possibly outer) cause.
		/// </summary>
		/// <param name="message">The description.</param>
		/// <param name="inner">The explanation of the cause of this exception (if any).</param>
		public InvalidArraySizeRALTARIOException(string message, Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InvalidArraySizeRALTARIOException"/> class
		/// with a serialized data.
		/// </summary>
		/// <param name="info">The serialized object data about the exception being thrown.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		/// <exception cref="ArgumentNullException">The info parameter is null.</exception>
		/// <exception cref="SerializationException">The class name is null or HResult is zero (0).</exception>
		protected InvalidArraySizeRALTARIOException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Only ExpectedSize is read back. The array itself is never written, so Array is null
			// after deserialization.
			if (info != null)
			{
				// An int always serializes, so no flag is needed here, unlike the object-valued
				// exceptions.
				this.ExpectedSize = info.GetInt32("ExpectedSize");
			}
		}

		/// <summary>
		/// Same permission demand as the base Exception.GetObjectData.
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);

			if (info != null)
			{
				info.AddValue("ExpectedSize", this.ExpectedSize);
			}
		}

		/// <summary>
		/// Not serialized; null after a round trip.
		/// </summary>
		public Array Array
		{
			get;
			private set;
		}

		public int ExpectedSize
		{
			get;
			private set;
		}
	}

	/// <summary>
	/// Indicates a JournalerRALTARIO exception.
	/// </summary>
	[Serializable]
	public class JournalerRALTARIOException : RALTARIOException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="JournalerRALTARIOException"/> class.
		/// </summary>
		public JournalerRALTARIOException()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the JournalerRALTARIOException class
		/// with a description.
		/// </summary>
		/// <param name="message">The description.</param>
		public JournalerRALTARIOException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the JournalerRALTARIOException class
		/// with a description and an explanation of the (possibly outer) cause.
		/// </summary>
		/// <param name="message">The description.</param>
		/// <param name="inner">The explanation of the cause of this exception (if any).</param>
		public JournalerRALTARIOException(string message, Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="JournalerRALTARIOException"/> class
		/// with a serialized data.
		/// </summary>
		/// <param name="info">The serialized object data about the exception being thrown.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		/// <exception cref="ArgumentNullException">The info parameter is null.</exception>
		/// <exception cref="SerializationException">The class name is null or HResult is zero (0).</exception>
		protected JournalerRALTARIOException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
