/*
 * Generic over an owning evaluation type: the object value and its determinants are obtained from
 * the owner passed in, and the interface also takes on the unknown-XML-data contracts.
 */
using System;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	public interface IEvaluatedObject<TEvaluation> : IHasEvaluatedDeterminants<TEvaluation>, ICheckIsValid, ICopyRemappable<IEvaluatedObject<TEvaluation>>, IEquatable<IEvaluatedObject<TEvaluation>>, IHasXmlUnknownData, IXmlUnknownDataEventProvider
		where TEvaluation : class, IEvaluation
	{
        Object EvaluatedObject(TEvaluation owner);
	}
}
