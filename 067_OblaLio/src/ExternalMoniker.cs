/*
 * A typed moniker that points into another document: it keeps a target document beside the Id and
 * resolves against that document's context, not the one the caller passes. When serialized, the
 * targetDoc attribute holds a relationship id from the current document package, or "Self" when
 * the target is the document defining the relationship. On load, the setter maps that string back
 * to a document through DocManager. Equality and hashing include the target document.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OblaLio
{
	[Serializable]
	public sealed class ExternalMoniker<TEvaluation> : BasicMoniker<TEvaluation>, IMoniker<TEvaluation>
		where TEvaluation : class, IEvaluation
	{
		[XmlIgnore]
		private IDocument targetDoc;

		private const string SelfRelationshipString = "Self";

		private ExternalMoniker()
		{
		}

		public ExternalMoniker(IDocument targetDoc, PersistentId id)
			: base(id)
		{
			this.targetDoc = targetDoc;
		}

		[XmlAttribute("targetDoc")]
		private string TargetDocument
		{
			get
			{
				// The relationship type comes from the definition being serialized; without one it
				// stays empty.
				var currentRelDef = OblaLio.Document.GetCurrentSerializationObject<IInterDocRelationshipDefiningDef>();
				var interDocRelationShip = "";
				if (currentRelDef != null)
				{
					interDocRelationShip = currentRelDef.RelationshipType;
					if (targetDoc == currentRelDef.Document)
						return SelfRelationshipString;
				}
				var targetPath = DocManager.Instance.GetDocumentPath(targetDoc);
				var serializingPackage = OblaLio.Document.CurrentDocPackage;
				// When writing an autosave, a modified or never-saved target is referenced by its
				// autosave path.
				if (Autosave.Instance.IsAutosave(serializingPackage.TargetPath, null, AutosaveDirection.Saving))
				{
					if (targetDoc.IsModified || string.IsNullOrEmpty(targetPath))
						targetPath = Autosave.Instance.GetAutosavePath(targetDoc);
				}
				var relationship = serializingPackage.DemandRelationship(targetPath, interDocRelationShip, targetDoc.Id, targetDoc.Version);
				return relationship.Id;
			}
			set
			{
				// In standalone runtime the attribute is ignored on load and targetDoc stays null,
				// so TryResolveDefinition then reports NotLoadedError.
				if (RuntimeHelper.IsStandalone)
					return;
				IDocument currentDoc = null;
				// A package without a path yields a current document only when it is a
				// FakeDocPackage; otherwise currentDoc stays null.
				if (string.IsNullOrEmpty(OblaLio.Document.CurrentDocPackage.Path))
				{
					var fakeDocPackage = OblaLio.Document.CurrentDocPackage as FakeDocPackage;
					if(fakeDocPackage != null)
						currentDoc = fakeDocPackage.Document;
				}
				else
					currentDoc = DocManager.Instance.GetDocument(OblaLio.Document.CurrentDocPackage.Path);

				if (value == SelfRelationshipString)
				{
					targetDoc = currentDoc;
					return;
				}
				targetDoc = DocManager.Instance.GetTargetDocument(currentDoc, value);
			}
		}

		public new TEvaluation Resolve(IEvalContext context)
		{
			// The context argument is ignored; resolution always uses the target document's
			// context.
			return base.Resolve(DocManager.Instance.GetContext(targetDoc));
		}

		public new ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
		{
			return base.ResolveSurvivors(DocManager.Instance.GetContext(targetDoc));
		}

		public bool ResolvesTo(TEvaluation eval)
		{
			// A match also requires the evaluation to belong to the target document.
			return eval.Context.Document == targetDoc && base.ResolvesTo(eval);
		}

		public bool IsResolvable(IDocument doc, IDefinition def)
		{
			// A StubDocument target counts as resolvable without a check; in every other case the
			// target replaces the doc argument.
			return targetDoc is StubDocument || base.IsResolvable(targetDoc, def);
		}

		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
		{
			return new ExternalMoniker<TOtherEvaluation>(targetDoc, Id);
		}

		protected override bool HasInterDocRelationshipCore
		{
			get { return true; }
		}

		public override InterDocRelationship InterDocRelationship
		{
			get
			{
				return new InterDocRelationship(targetDoc, Id);
			}
		}

		public override string ToString()
		{
			if(!BriefStringOutput)
				return string.Format(GetType().Name+": id {0} {1}", Id, targetDoc);
			return string.Format("Id {0} {1}", Id, targetDoc);
		}

		public override bool Equals(object obj)
		{
			var other = obj as ExternalMoniker<TEvaluation>;
			if (other == null)
				return false;
			return this.targetDoc == other.targetDoc && base.Equals(other);
		}

		public override int GetHashCode()
		{
			// A missing targetDoc contributes zero.
			return (targetDoc == null ? 0 : targetDoc.GetHashCode()) ^ base.GetHashCode();
		}


		public override ExplicitMonikerResolveStatus TryResolveDefinition(IDocument doc, out IDefinition def)
		{
			// A null target is reported as not loaded, without trying the doc argument.
			if (targetDoc == null)
			{
				def = null;
				return ExplicitMonikerResolveStatus.NotLoadedError;
			}
			return base.TryResolveDefinition(targetDoc, out def);
		}

		public IDocument Document { get { return targetDoc; } }
	}
}
