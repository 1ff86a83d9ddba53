/*
 * Resolves a journal member name by reflection to a constructor, a method or a nested delegate's
 * Invoke, and calls it; a constructor call returns the new instance, and ReturnType reports that
 * type for constructors.
 */
namespace DraveVia
{
	using System;
	using System.IO;
	using System.Reflection;

	/// <summary>
	/// Resolves a journal name "T.M" to member M of type DraveVia.T. Only the text before the first
	/// dot is taken as the type.
	/// </summary>
	internal class Method
	{
		public Method(string method, Type[] types)
		{
			this.ParseMethodName(method);

			// Delegate
			if (this.Name.EndsWith(".Invoke"))
			{
				// Drops the 7 characters of ".Invoke"; for "DCM2.ChangePtr.Invoke", the nested
				// type looked up in DraveVia.DCM2 is ChangePtr.
				Type delegType = this.Product.GetNestedType(this.Name.Remove(this.Name.Length - 7));
				this.method = delegType.GetMethod("Invoke");
			}
			else if (this.Name == ".ctor")
			{
				// The first dot splits "DCM2..ctor" into the type DCM2 and the name ".ctor".
				this.method = this.Product.GetConstructor(types);
			}
			else
			{
				this.method = this.Product.GetMethod(this.Name, types);
			}
		}

		private bool HasMethod
		{
			get
			{
				return this.method != null;
			}
		}

		private void ParseMethodName(string method)
		{
			// Get method name
			var dot_index = method.IndexOf(".");
			this.Name = method.Substring(dot_index + 1);
			string assembly = "DraveVia." + method.Remove(dot_index);

			// Get type
			this.Product = Type.GetType(assembly);
		}

		public object Invoke(object dcm, object[] args)
		{
			if (!this.HasMethod)
			{
				throw (new InvalidDataException());
			}

			if (this.method is ConstructorInfo)
			{
				// A constructor is only replayed while no instance exists, so a second one is
				// rejected.
				if (dcm != null)
				{
					throw new InvalidDataException();
				}

				dcm = ((ConstructorInfo)this.method).Invoke(args);
				return dcm;
			}
			else
			{
				return this.method.Invoke(dcm, args);
			}
		}

		public Type ReturnType
		{
			get
			{
				if (this.method is ConstructorInfo)
				{
					return this.Product;
				}

				MethodInfo minfo = this.method as MethodInfo;

				if (minfo == null)
				{
					throw new InvalidDataException();
				}

				return minfo.ReturnType;
			}
		}

		private readonly System.Reflection.MethodBase method;

		private Type Product
		{
			get;
			set;
		}

		private string Name
		{
			get;
			set;
		}
	}
}
