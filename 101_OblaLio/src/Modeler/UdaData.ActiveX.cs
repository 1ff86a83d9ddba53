/*
 * Holds one name, value and value-type triple, all kept as strings and stored as given.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  public class UdaData
  {
    public string Name;     
    public string Value;
    public string ValueType;

    public UdaData(string name, string value, string valueType)
    {
      Name = name;      
      Value = value;
      ValueType = valueType;
    }                
   
  }
}
