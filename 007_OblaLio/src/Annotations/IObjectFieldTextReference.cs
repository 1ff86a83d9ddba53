
namespace OblaLio.Annotations
{
	/// <summary>
	/// A type of text reference that relates to the model the annotation is attached.
	/// This is something that doesn't change outside of the file itself, like the 
	/// name of the file or the color of the part.
	/// </summary>
	public interface IObjectFieldTextReference : IFieldTextReference
	{
		/// <summary>
		/// Gets or sets the name of the field this text reference is a reference to.
		/// </summary>
		ObjectFieldName FieldName { get; set; }

		/// <summary>
		/// Gets or sets the <see cref="IEvaluation"/> instances that make up this note's object field.
		/// </summary>
		System.Collections.Generic.ICollection<IEvaluation> FieldEvaluations { get; set; }
    }
}
