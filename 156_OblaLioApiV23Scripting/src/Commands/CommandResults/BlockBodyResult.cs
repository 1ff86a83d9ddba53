using System.Collections.Generic;
using System.Linq;

using OblaLio.Commands.Script;

using OblaLio.Api.V23.Geometry;
using OblaLio.Scripting;
					
namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Returns information about a block the was created
    ///</summary>
    public class BlockBodyResult : CommandResult
    {
		/// <summary>
		/// Returns the body created by the block command.
		/// </summary>
		[LocalizedParameter("CreatedBody", "ScriptCreatedBody")]
		public IDesignBody CreatedBody { get; private set; }
		/// <summary>
		/// Returns the bodies created by the block command.
		/// </summary>
		[LocalizedParameter("CreatedBodies", "ScriptCreatedBodies")]
		public System.Collections.Generic.ICollection<IDesignBody> CreatedBodies { get; private set; } 

        /// <summary>
        /// Both properties stay null when info is null. Any exception while gathering is swallowed,
        /// so a failure also leaves them null or partly set.
        /// </summary>
        public BlockBodyResult(bool success, ICommandInfo info) : base(success, info)
        {
            if (info == null) return;
            // If FirstOrDefault is the step that throws, CreatedBodies may already be set while
            // CreatedBody remains null.
            try
            {
                CreatedBodies = this.GetCreated<IDesignBody>();

                CreatedBody = System.Linq.Enumerable.FirstOrDefault<IDesignBody>(CreatedBodies);
            }
            catch
            {
            }
        }
    }
}
