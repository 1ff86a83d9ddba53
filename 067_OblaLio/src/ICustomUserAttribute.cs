using System;
using System.Linq;

namespace OblaLio
{
	/// <summary>
	/// This is the interface for custom user attributes in a OblaLio Document.
	/// </summary>
	/// <example>
	/// The following code snippet shows how to get a custom user attribute from a document.
	/// Users can follow similar steps to determine if a custom user attribute exist in the
	/// document.
	/// <code>
	/// <![CDATA[
	/// // Get the custom attribute definition by name.
	/// // The value returned by GetCustomUserAttributeDef is of type ICustomUserAttributeDef.
	/// // Since we don't know which kind of value it contains (e.g Boolean, Integer, Double, String...etc),
	/// // I'm using the it as if it is of type object for now.
	/// // After I get the type of the value, depending on the value type I will cast the "customAttributeDef object"
	/// // to the correct value. 
	/// object customAttributeDef = doc.MasterModel.Document.GetCustomUserAttributeDef("Mass");
	///
	/// //  Get the value
	/// object customDefValue = ((ICustomUserAttributeDef)customAttributeDef).Value;
	/// // If the return value is of type Boolean,then we need to cast the custom user attribute
	/// // definition object to a custom user bool attribute definition object.
	/// if(customDefValue is Boolean)
	/// {
	/// 	// We now cast the ICustomUserAttributeDef object into ICustomUserBoolAttributeDef
	/// 	ICustomUserBoolAttributeDef customUserBoolDef = (ICustomUserBoolAttributeDef)customAttributeDef;
	/// 	if(customUserBoolDef.Value) // If the Value is True
	/// 		// do something...
	/// }
	/// // if the value is of type string then we can just do
	/// else if(customDefValue is string)
	/// {
	/// 	string customDefStringValue = customDefValue;
	/// 	// do something with the string value...
	/// }
	/// // And so on...
	///
	/// // If we are trying to set the value
	/// bool boolValue = true;
	/// string stringValue = "Hello World"
	/// int  intValue = 10;
	/// double doubleValue = 32.9;
	///
	/// doc.MasterModel.Document.SetCustomUserAttributeDefValue("Mass", boolValue); // Sets the custom user bool attribute definition to true
	/// doc.MasterModel.Document.SetCustomUserAttributeDefValue("Mass", stringValue); // Sets the custom user bool attribute definition to "Hello World"
	/// doc.MasterModel.Document.SetCustomUserAttributeDefValue("Mass", intValue ); // Sets the custom user bool attribute definition to 10
	/// doc.MasterModel.Document.SetCustomUserAttributeDefValue("Mass", DoubleValue); // Sets the custom user bool attribute definition to 32.9
	/// ]]>
	/// </code>
	/// </example>
	/// <seealso cref="IDocument.GetCustomUserAttributeDef(string)"/>
    public interface ICustomUserAttribute : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasName, IHasMoniker<ICustomUserAttribute>, IStringValueProvider
    {
		/// <summary>
		/// Gets the moniker for this instance.
		/// </summary>
		new IMoniker<ICustomUserAttribute> Moniker { get; }

		/// <summary>
		/// Returns the moniker of this object in the source context.
		/// </summary>
		new IMoniker<ICustomUserAttribute> GetTargetMoniker(IEvalContext sourceContext);

		/// <summary>
		/// Gets the evaluated object definition for this custom attribute
		/// </summary>
		ICustomUserAttributeDef Definition { get; }
		
		/// <summary>
		/// Gets or sets the value for the custom attribute object
		/// </summary>
		object Value { get; set; }

		/// <summary>
		/// Gets the type for the current value
		/// </summary>
		Type Type { get; }
    }
}
