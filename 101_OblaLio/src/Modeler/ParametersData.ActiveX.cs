/*
 * Pairs a name with a double value, both set once by the constructor but left as public fields.
 */
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  public class ParametersData
  {   
        
    public string Name;     
    public double Value;

    public ParametersData(string name, double value)
    {
      Name = name;      
      Value = value;      
    }                
  }
}
