/*
 * Caps how many times a licensed item may be used, while the running count lives in a UseMonitor
 * shared through License.RuntimeState. Validate, Granted and Peek each fetch that monitor and
 * compare its count with the extendable value, asking TryExtend for more uses once the cap is
 * reached. Granted can also record a use automatically, at most once per session if so configured.
 * Settings round-trip through XML attributes, and only non-default flags are written. For the
 * Cumulative type the count is persisted under "UseCount" through GetStoredUses and SetStoredUses,
 * and other types start from zero.
 */
using System;
using System.Xml;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
  [Serializable]
  internal class UseLimit : ExtendableLimit
  {
    /// <summary>
    /// Not serialized; GetUseMonitor rebuilds it on demand from the shared instance in
    /// License.RuntimeState.
    /// </summary>
    [NonSerialized]
    private UseMonitor _monitor;

    private UseLimitType _useLimitType;
    private bool _autoUseOnValidate;
    private bool _autoUseOncePerSession;
    private bool _allowUseRemove;


    public override string Description
    {
      get { return (SR.GetString("M_UseLimitDescription")); }
    }

    public override string Name
    {
      get { return ("Use"); }
    }

    public UseLimitType UseLimitType
    {
      get { return (_useLimitType); }
      set
      {
        AssertNotReadOnly();

        if (_useLimitType != value)
        {
          _useLimitType = value;
          OnChanged("UseLimitType");
        }
      }
    }

    /// <summary>
    /// The cap is stored as the extendable value, which is also what the monitor compares counts
    /// against; negative values are rejected and a change raises OnChanged.
    /// </summary>
    public int Uses
    {
      get { return (((IExtendableLimit) this).ExtendableValue); }
      set
      {
        AssertNotReadOnly();

        if (value < 0)
          throw new ArgumentOutOfRangeException("Uses", value, SR.GetString("E_PropertyAtLeast", "Uses", 0));

        if (((IExtendableLimit) this).ExtendableValue != value)
        {
          ((IExtendableLimit) this).ExtendableValue = value;
          OnChanged("Uses");
        }
      }
    }

    public bool AutoUseOnValidate
    {
      get { return (_autoUseOnValidate); }
      set
      {
        AssertNotReadOnly();

        if (_autoUseOnValidate != value)
        {
          _autoUseOnValidate = value;
          OnChanged("AutoUseOnValidate");
        }
      }
    }

    public bool AutoUseOncePerSession
    {
      get { return (_autoUseOncePerSession); }
      set
      {
        AssertNotReadOnly();

        if (_autoUseOncePerSession != value)
        {
          _autoUseOncePerSession = value;
          OnChanged("AutoUseOncePerSession");
        }
      }
    }

    public bool AllowUseRemove
    {
      get { return (_allowUseRemove); }
      set
      {
        AssertNotReadOnly();

        if (_allowUseRemove != value)
        {
          _allowUseRemove = value;
          OnChanged("AllowUseRemove");
        }
      }
    }

    public override string SummaryText
    {
      get
      {
        // For example, 5 uses of the Cumulative type gives "5, Cumulative".
        return String.Format("{0}, {1}", Uses, _useLimitType);
      }
    }

    public UseMonitor GetUseMonitor()
    {
      if (_monitor == null)
      {
        if (_monitor == null)
        {
          // The monitor is keyed by LimitId, so separate UseLimit objects for the same limit share
          // one count.
          _monitor = License.RuntimeState[LimitId + ".Monitor"] as UseMonitor;

          if (_monitor == null)
          {
            // The new monitor is stored in the field before Peek runs, so Peek's own call to
            // GetUseMonitor returns at once instead of re-entering this branch.
            _monitor = new UseMonitor(this);
            License.RuntimeState[LimitId + ".Monitor"] = _monitor;

            SecureLicenseContext context = SecureLicenseContext.Current;

            if (context != null)
              Peek(context);
          }
          else
            _monitor.Connect(this);
        }
      }

      return (_monitor);
    }

    protected override bool ReadFromXml(XmlReader reader)
    {
      if (!base.ReadFromXml(reader))
        return (false);

      // useLimitType is the only required attribute; without it the whole read fails.
      string value = reader.GetAttribute("useLimitType");
      if (value == null)
        return (false);

      _useLimitType = (UseLimitType) Toolbox.FastParseInt32(value);
      // autoUseOnValidate defaults to true unless it is explicitly "false", while the other two
      // flags default to false; WriteToXml mirrors this by writing only non-default values.
      _autoUseOnValidate = (reader.GetAttribute("autoUseOnValidate") != "false");
      _autoUseOncePerSession = (reader.GetAttribute("autoUseOncePerSession") == "true");
      _allowUseRemove = (reader.GetAttribute("allowUseRemove") == "true");

      if (reader.IsEmptyElement)
      {
        reader.Read();
        return (true);
      }

      reader.Read();

      while (!reader.EOF)
      {
        // A non-start node here is the closing tag of this element, so it is consumed and reading
        // stops.
        if (!reader.IsStartElement())
        {
          reader.Read();
          break;
        }

        switch (reader.Name)
        {
          case "Server":
            value = reader.GetAttribute("address");
            if (value == null)
              return (false);

            Servers.Add(Toolbox.XmlDecode(value));
            reader.Read();
            break;
          case "Limit":
            if (!ReadChildLimit(reader))
              return (false);
            break;
          default:
            // Unknown child elements are skipped whole rather than failing the read.
            reader.Skip();
            break;
        }
      }

      return (true);
    }

    protected override bool WriteToXml(XmlWriter writer, LicenseSaveType signing)
    {
      if (!base.WriteToXml(writer, signing))
        return (false);

      writer.WriteAttributeString("useLimitType", ((int) _useLimitType).ToString());

      if (!_autoUseOnValidate)
        writer.WriteAttributeString("autoUseOnValidate", "false");

      if (_autoUseOncePerSession)
        writer.WriteAttributeString("autoUseOncePerSession", "true");

      if (_allowUseRemove)
        writer.WriteAttributeString("allowUseRemove", "true");

      foreach (string s in Servers)
      {
        writer.WriteStartElement("Server");
        writer.WriteAttributeString("address", Toolbox.XmlEncode(s));
        writer.WriteEndElement();
      }

      return (true);
    }

    public override ValidationResult Validate(SecureLicenseContext context)
    {
      Check.NotNull(context, "context");

      GetUseMonitor();

      // Passing -1 compares the count against the current extendable value instead of an explicit
      // maximum.
      if (_monitor.CheckLimitReached(-1))
      {
        ValidationResult result = TryExtend(context);

        switch (result)
        {
          case ValidationResult.Canceled:
          case ValidationResult.Retry:
            // Results other than Canceled, Retry or Invalid fall through to the base validation.
            return (result);

          case ValidationResult.Invalid:
            return (context.ReportError("E_UseLimitReached", this));
        }
      }

      return (base.Validate(context));
    }

    public override ValidationResult Granted(SecureLicenseContext context)
    {
      Check.NotNull(context, "context");

      GetUseMonitor();

      if (_monitor.CheckLimitReached(-1))
      {
        ValidationResult result = TryExtend(context);

        switch (result)
        {
          case ValidationResult.Invalid:
            return (context.ReportError("E_UseLimitReached", this));

          case ValidationResult.Canceled:
          case ValidationResult.Retry:
            return (result);
        }
      }

      // Auto use applies when enabled and either once-per-session is off or no ".AutoUse" marker
      // for this UniqueId exists yet in the runtime state.
      if (_autoUseOnValidate && (!_autoUseOncePerSession || License.RuntimeState[UniqueId + ".AutoUse"] == null))
      {
        if (!_monitor.AddUse())
        {
          ValidationResult result = TryExtend(context);

          switch (result)
          {
            case ValidationResult.Invalid:
              return (context.ReportError("E_UseLimitReached", this));

            case ValidationResult.Canceled:
            case ValidationResult.Retry:
              return (result);
          }

          // When extension does not end in Invalid, Canceled or Retry, the session marker is
          // recorded so once-per-session auto use is not repeated.
          License.RuntimeState[UniqueId + ".AutoUse"] = this;
        }
      }

      return (base.Granted(context));
    }

    public override PeekResult Peek(SecureLicenseContext context)
    {
      GetUseMonitor();

      if (!_monitor.CheckLimitReached(-1))
        return (PeekResult.Valid);
      
      // At the cap the result is NeedsUser only when an extension form is enabled and extension is
      // possible; otherwise it is Invalid.
      return (UseExtensionForm && CanExtend ? PeekResult.NeedsUser : PeekResult.Invalid);
    }

    protected override int GetCurrentValue()
    {
      return (GetUseMonitor().UseCount);
    }

    protected override bool CheckLimitReached(int maxAmount)
    {
      return (GetUseMonitor().CheckLimitReached(maxAmount));
    }

    internal int GetStoredUses()
    {
      // Callers other than UseMonitor or this class get the maximum extendable value rather than
      // the stored count.
      if (!Check.CalledByType(typeof(UseMonitor)) && !Check.CalledByThisType())
        return (((IExtendableLimit) this).MaxExtendableValue);

      // Only the Cumulative type reads a persisted count; every other case starts from zero.
      if (_useLimitType == UseLimitType.Cumulative)
      {
        object val = GetPersistentData("UseCount");
        if (val != null)
          return ((int) val);
      }

      return (0);
    }

    internal void SetStoredUses(int uses)
    {
      // Callers other than UseMonitor have the value raised to at least the maximum extendable
      // value.
      if (!Check.CalledByType(typeof(UseMonitor)))
        uses = Math.Max(uses, ((IExtendableLimit) this).MaxExtendableValue);

      if (_useLimitType == UseLimitType.Cumulative)
        SetPersistentData("UseCount", uses);
    }

    public override string GetUseDescription(SecureLicenseContext context)
    {
      GetCurrentValue();

      int min = ((IExtendableLimit) this).MinExtendableValue;
      int max = ((IExtendableLimit) this).ExtendableValue;

      // The first value is the remaining uses, never below zero; the second is the range between
      // minimum and current cap. For example, with a minimum of 0, a cap of 10 and 3 uses so far,
      // this gives 7 and 10.
      return (SR.GetString("M_UsesRemaining", Math.Max(0, max - GetUseMonitor().UseCount), max - min));
    }

    public override void Reset(SecureLicenseContext context, int value)
    {
      // Only ResetLimit or this class may reset; other callers return without effect.
      if (!Check.CalledByType(typeof(ResetLimit)) && !Check.CalledByThisType())
        return;

      base.Reset(context, value);

      // Clearing the persisted count makes the Connect below reload a count of zero.
      SetPersistentData("UseCount", null);

      GetUseMonitor().Connect(this);
    }
  }
}
