/*
 * Replays a journal of recorded calls stored as XML Call elements, each naming a member as
 * "Type.Member" with an nargs count. For each Call, the recorded parameter types and values are
 * read through Parameters, Method finds the member, and reflection invokes it on the object held
 * in dcm. The first call that returns while dcm is null, normally a constructor, supplies that
 * object. Once the arguments and return value have been read, the reader must sit on the closing
 * Call tag.
 */
namespace DraveVia
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Xml;

	internal class JournalXmlReader : IDisposable
	{
		#region Properties

		/// <summary>
		/// Target of every replayed instance call; stays null until the first call returns an
		/// object.
		/// </summary>
		private object dcm;

		public XmlReader Reader
		{
			get;
			set;
		}

		public XmlNodeType NodeType
		{
			get
			{
				return this.Reader.NodeType;
			}
		}

		public string Name
		{

			get
			{
				return this.Reader.Name;
			}
		}

		public string Value
		{
			get
			{
				return this.Reader.Value;
			}
		}

		public bool IsEmptyElement
		{
			get
			{
				return this.Reader.IsEmptyElement;
			}
		}

		public string GetAttribute(string attrib)
		{
			return this.Reader.GetAttribute(attrib);
		}

		public object DCM
		{
			get
			{
				return this.dcm;
			}
		}

		public TwoWayDict UIDHash
		{
			get
			{
				return this.uidHash;
			}
		}

		public Journaler Journaler
		{
			get
			{
				return this.journaler;
			}
		}

		internal Dictionary<int, IMultipleTasks> MultipleTasks
		{
			get;
			set;
		}

		internal Dictionary<string, StringWriter> StringWriters
		{
			get;
			set;
		}

		#endregion

		/// <summary>
		/// Field initializers run before this body, so the Journaler already exists when Dispose is
		/// called on failure.
		/// </summary>
		public JournalXmlReader(string filename)
		{
			try
			{
				var settings = new XmlReaderSettings();
				settings.IgnoreWhitespace = true;
				this.Reader = XmlReader.Create(filename, settings);
				this.MultipleTasks = new Dictionary<int, IMultipleTasks>();
				this.StringWriters = new Dictionary<string, StringWriter>();
			}
			catch
			{
				this.Dispose();
				throw;
			}
		}

		public void Read()
		{
			this.Reader.Read();

			bool invoke_another = true;

			// InvokeCall leaves the reader on the node after the closing Call tag, so the loop
			// keeps replaying back-to-back Call elements and stops at the first other node.
			while (invoke_another)
			{
				invoke_another = false;

				// Invoke a call
				if ((this.Reader.NodeType == XmlNodeType.Element) &&
					(this.Reader.Name == "Call"))
				{
					this.InvokeCall();
					invoke_another = true;
				}
			}
		}

		/// <summary>
		/// Reads the next Call without invoking it. Its recorded arguments are copied into args,
		/// which must have at least nargs slots, and its single recorded return value, if there is
		/// one, is returned.
		/// </summary>
		public dynamic ReadFrustum(object[] args)
		{
			this.Reader.Read();

			// Invoke a call
			if ((this.Reader.NodeType != XmlNodeType.Element) ||
				(this.Reader.Name != "Call"))
			{
				throw new InvalidDataException();
			}

			string func = this.Reader.GetAttribute("func");
			uint nargs = Convert.ToUInt32(this.Reader.GetAttribute("nargs"));

			// Get the types
			var types = new Parameters(this, nargs, args);
			var method = new Method(func, types.Types);

			var callargs = new Parameters(this, nargs, null);

			for (int i = 0; i < nargs; i++)
			{
				args[i] = callargs.Args[i];
			}

			// Get the args			
			var retargs = new Parameters(this, method.ReturnType, null);

			if ((this.Reader.NodeType != XmlNodeType.EndElement) ||
				(this.Reader.Name != "Call"))
			{
				throw new InvalidDataException();
			}

			// Return value of the concerned call
			if (retargs.Args.Length == 1)
			{
				return retargs.Args[0];
			}

			return null;
		}

		private void InvokeCall()
		{
			// Get the method
			string func = this.Reader.GetAttribute("func");
			uint nargs = Convert.ToUInt32(this.Reader.GetAttribute("nargs"));

			// Get the types
			var args = new Parameters(this, nargs, null);
			var method = new Method(func, args.Types);

			// Invoke the object
			var retobj = method.Invoke(this.dcm, args.Args);

			if (this.dcm == null)
			{
				this.dcm = retobj;
			}

			// These reads consume the recorded arguments and return value with the live values
			// supplied, bringing the reader up to the closing tag checked below.
			var myargs = new Parameters(this, nargs, args.Args);
			var retargs = new Parameters(this, method.ReturnType, retobj);

			if ((this.Reader.NodeType != XmlNodeType.EndElement) ||
				(this.Reader.Name != "Call"))
			{
				throw new InvalidDataException();
			}

			this.Reader.Read();
		}

		/// <summary>
		/// Says whether we are at the end of the journal file or not
		/// </summary>
		/// <returns>Whether the XML reader is at the end of the file or not.</returns>
		public bool EOF
		{
			get
			{
				return this.Reader.EOF;
			}
		}

		#region IDisposable

		/// <summary>
		/// Closes the XML file and free the resources.
		/// </summary>
		public void Dispose()
		{
			if (this.Reader != null)
			{
				this.Reader.Close();
				((IDisposable)this.Reader).Dispose();
			}
			this.journaler.Dispose();
		} 

		#endregion IDisposable

		private TwoWayDict uidHash = new TwoWayDict();
		private Journaler journaler = new Journaler(null, "dcm_joureplay");
	}
}
