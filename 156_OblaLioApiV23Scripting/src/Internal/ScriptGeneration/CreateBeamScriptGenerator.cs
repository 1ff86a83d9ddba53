/*
 * Records a beam creation as a script that first assigns the selected path to selection and then
 * calls Beam.Create. How the profile is referenced depends on the session's script selection mode.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  public class CreateBeamScriptGenerator : ScriptGenerator<CreateBeamCommandInitializer>
  {
  
    public override string GenerateScript(CreateBeamCommandInitializer initializer)
    {
      var scriptBuilder = new StringBuilder();

      scriptBuilder.AppendLine("selection = " + initializer.SelectionObject.GenerateSelection(false));

      // In Full selection mode, the profile is referenced directly by the Name of its script
      // object. In any other mode, a separate profile variable is assigned from a one-item
      // selection and passed instead.
      if (Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode == OblaLio.ScriptSelectionMode.Full)
      {
        scriptBuilder.AppendLine(string.Format("result = Beam.Create(selection, {0})", ((IScriptObject) initializer.Profile.ToObject()).Name));
      }
      else
      {
        scriptBuilder.AppendLine(string.Format("profile = {0}", ScriptingHelper.GenerateSelection(ListHelper.List(initializer.Profile))));  
        scriptBuilder.AppendLine("result = Beam.Create(selection, profile)");        
      }
      
      return scriptBuilder.ToString();
    }
  }
}
