/*
 * Binds a keyword definition to an evaluation context and exposes its name, captions and parent
 * presentation by forwarding to that definition. Create makes the definition under the parent
 * presentation's definition and returns its evaluation in the parent's context.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace OblaLio
{
	public class Keyword : Evaluation, IKeyword
	{
		protected IKeyword IKeyword { get { return this; } }

		public static IKeyword Create( IPresentation parent, string name )
			{ return ( ( IKeywordDef )new KeywordDef( parent.Definition, name ) ).GetEvaluation( parent.Context ); }

		protected internal Keyword( IEvalContext context, KeywordDef def )
			: base( context, def ) { }

		/// <summary>
		/// Keywords produce no occurrence for any instance, and the method is sealed so subclasses
		/// keep this.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence( IInstance instance )
			{ return null; }

		public IMoniker<IKeyword> GetTargetMoniker( IEvalContext sourceContext )
			{ return this.GetMoniker<IKeyword>( sourceContext ); }
        public IMoniker<IKeyword> Moniker
        {
            get
            {
                return this.GetMoniker<IKeyword>(this.Context);
            }
        }

		IKeywordDef IKeyword.Definition { get { return ( IKeywordDef )this.Definition; } }
		IPresentation IKeyword.Parent { get { return ( IPresentation )this.Parent; } }

		ICollection<ICaption> IKeyword.Captions
		{
			get
			{
				// A new collection is built on each read, and its delegate re-reads the
				// definition's captions within this context.
				return new EvaluationCollection<ICaption>( this.Context,
					delegate { return (( IKeyword )this ).Definition.Captions; } );
			}
		}

		string IHasName.Name { get { return (( IHasName )this.IKeyword.Definition).Name; } set { ( ( IHasName )this.IKeyword.Definition ).Name = value; } }
	}
}
