/*
 * Exposes linear, angular and fit tolerances read-only through IPrecision, and derives a maximum
 * model size from two of them.
 */
using OblaLio;
using OblaLio.Modeler;

public class AcisPrecision : IPrecision
{
  private double m_linear;
  private double m_angular;
  private double m_fit;

  public virtual double Linear
  {
    get
    {
      return this.m_linear;
    }
  }

  public virtual double Angular
  {
    get
    {
      return this.m_angular;
    }
  }

  public virtual double Fit
  {
    get
    {
      return this.m_fit;
    }
  }

  public virtual double MaxSize
  {
    get
    {
      // For example, linear 1e-6 over angular 1e-10 gives 1e4.
      return this.m_linear / this.m_angular;
    }
  }
}
