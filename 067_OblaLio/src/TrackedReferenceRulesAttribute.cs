/*
 * Marks a class with one TrackedReferenceSurvivorRule value. The value is fixed when the attribute
 * is constructed and read back through a property of the same name. AttributeUsage limits it to
 * classes, and because AllowMultiple is left at its default of false, a class can carry at most
 * one such attribute. Code that inspects a type reads the rule through reflection on this
 * attribute.
 */
using System;

namespace OblaLio
{
	/// <summary>
	/// <para>Indicates the rules for tracking references to this object, and how the object
	/// should behave when a tracked reference does into this object</para>
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class TrackedReferenceRulesAttribute : Attribute
	{
		// ================================================================================================
		// Data members
		// ================================================================================================
		#region data members
		#region private data members

		// ------------------------------------------------------------------------------------------------
		// The tracked reference rules.
		// ------------------------------------------------------------------------------------------------
		readonly TrackedReferenceSurvivorRule trackedReferenceSurvivorRule;

		#endregion private read-only data members
		#endregion private data members
		// ================================================================================================
		// Construction methods
		// ================================================================================================
		#region construction methods
		#region public construction methods

		/// <include file='..\OblaLio\User\Library\Doc\OblaLio.CustomAttributes.xml' path='doc/members/member[@name="M:OblaLio.TrackedReferenceRulesAttribute_Documentation.#ctor(OblaLio.TrackedReferenceSurvivorRule)"]/*' />
		public TrackedReferenceRulesAttribute(TrackedReferenceSurvivorRule trackedReferenceSurvivorRule)
		{
			// The field is readonly and assigned only here, so the rule an attribute instance
			// carries cannot change after construction.
			this.trackedReferenceSurvivorRule = trackedReferenceSurvivorRule;
		}

		#endregion public construction methods
		#endregion construction methods
		// ================================================================================================
		// Methods
		// ================================================================================================
		#region methods
		#region public methods
		#region public properties
		/// <include file='..\OblaLio\User\Library\Doc\OblaLio.CustomAttributes.xml' path='doc/members/member[@name="P:OblaLio.TrackedReferenceRulesAttribute_Documentation.TrackedReferenceSurvivorRule"]/*' />
		public TrackedReferenceSurvivorRule TrackedReferenceSurvivorRule
		{
			// Returns the rule stored at construction unchanged. The property shares its name with
			// its type, so inside this class that name refers to the property.
			get { return trackedReferenceSurvivorRule; }
		}
		#endregion public properties
		#endregion public methods
		#endregion methods
	}
}
