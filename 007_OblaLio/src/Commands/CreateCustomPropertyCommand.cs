/*
 * Command that creates a custom document property with a given name, value and type in one or more
 * evaluation contexts when run through the current session. The constructors gather the target
 * contexts into a set: from one context, from a collection of contexts, or from the contexts of a
 * collection of parts. Apply passes the whole set to a helper that fills a dictionary of created
 * properties, and the created property is remembered only in the single-context case.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public class CreateCustomPropertyCommand : ICommand
    {
        /// <summary>
        /// Builds the command for one context and runs it through Session.Current, returning the
        /// session's result.
        /// </summary>
        public static bool Execute( IEvalContext context, string name, object value, CustomDocumentPropertyType type )
        {
            Session session = Session.Current;
            return session.ExecuteCommand( new CreateCustomPropertyCommand( context, name, value, type ) );
        }

        OblaLio.Collections.Set<IEvalContext> contexts;
        string name;
        object value;
        CustomDocumentPropertyType type;
        /// <summary>
        /// Set by Apply only when exactly one context was targeted and exactly one property was
        /// created; otherwise it keeps its earlier value, which is null before any Apply.
        /// </summary>
        CustomDocumentProperty lastAddedProperty;

        public CreateCustomPropertyCommand( IEvalContext context, string name, object value, CustomDocumentPropertyType type )
        {
            this.contexts = new OblaLio.Collections.Set<IEvalContext>( new IEvalContext[] { context } );
            this.name = name;
            this.value = value;
            this.type = type;
        }

        public CreateCustomPropertyCommand( ICollection<IEvalContext> contexts, string name, object value, CustomDocumentPropertyType type )
        {
            this.contexts = new OblaLio.Collections.Set<IEvalContext>( contexts );
            this.name = name;
            this.value = value;
            this.type = type;
        }

        public CreateCustomPropertyCommand( ICollection<IPart> parts, string name, object value, CustomDocumentPropertyType type )
        {
            this.contexts = new OblaLio.Collections.Set<IEvalContext>();
            // Each part contributes its own Context to the target set.
            foreach( IPart part in parts )
            {
                contexts.Add( part.Context );
            }
            this.name = name;
            this.value = value;
            this.type = type;
        }

        public string Name
        {
            get { return DocumentPropertyHelper.CreateCustomPropertyCommandName; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var createdProperties = new Dictionary<IEvalContext, CustomDocumentProperty>();
            DocumentSettingsPropertyHelper.CreateCustomProperty( contexts, name, value, type, createdProperties );
            if( contexts.Count == 1 && createdProperties.Count == 1 )
            {
                foreach( var item in createdProperties )
                {
                    lastAddedProperty = item.Value;
                }
            }
        }

        public void Complete()
        {
        }

        public void Finally( bool succeeded )
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public string PropertyNameUsed
        {
            get { return name; }
        }

        public string LastAddedPropertyName
        {
            get
            {
                // Reads the name from the created property rather than the requested name, so it
                // is null whenever no single property was recorded, for example after creating in
                // several contexts.
                return ( lastAddedProperty == null ) ? null : lastAddedProperty.Name;
            }
        }
    }
}
