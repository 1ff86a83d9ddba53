namespace ZaltaVex.Licensing.v3
{
	using System;

	/// <summary>
	/// A field the registration page asks for beyond name, organization and serial number: its value goes into the
	/// registration information under <see cref="Name"/>.
	/// </summary>
	[Serializable]
	internal sealed class CustomRegistrationField
	{
		public CustomRegistrationField()
		{
		}

		/// <summary>The key of the field's value in the registration information.</summary>
		public string Name { get; set; }

		/// <summary>The label shown for the field (an SR id or a text).</summary>
		public string DisplayName { get; set; }

		/// <summary>The kind of control the field is entered with.</summary>
		public CustomFieldType FieldType { get; set; }

		/// <summary>For a Custom field, the type name of its control (a Control that is an ICustomFormControl).</summary>
		public string CustomTypeName { get; set; }
	}
}
