/*
 * Holds sheet metal defaults as a snapshot that can be captured from, and applied back to, the
 * application. Capture builds a fresh instance by reading each value through a private setting
 * class, and Apply writes each property back through that same class. Each property therefore has
 * one GetValue/SetValue pair that converts between API and internal types. Five values live in
 * static properties of the UserInterface SheetMetalManager, shared across the session. The corner
 * relief lives in the SheetMetalSettings of the UserSettings passed in. Changing a property on an
 * instance takes effect only when Apply is called.
 */
using System;
using System.ComponentModel;

namespace OblaLio.Api.V19
{
  using UserInterface;

  /// <summary>
  /// Option defaults related to SheetMetal features/operations.
  /// </summary>
  public class SheetMetalOptions : RemoteObject, IOptions
  {
    /// <summary>
    /// Gets or sets the default bend tooling.
    /// </summary>
    [DefaultValue( (string) null )]
    public BendTooling DefaultBendTooling
    {
      // Null stands for no default tooling. DefaultBendToolingSetting keeps null as null in both
      // directions.
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the default joggle height.
    /// </summary>
    [DefaultValue( 0.01 )]
    public Double DefaultJoggleHeight
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the default bend tool mode.
    /// </summary>
    [DefaultValue( SheetMetalBendToolMode.Bend )]
    public SheetMetalBendToolMode DefaultBendToolMode
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets whether laser corner reliefs are shown.
    /// </summary>
    [DefaultValue( true )]
    public Boolean ShowLaserCornerReliefs
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets whether punch corner reliefs are shown.
    /// </summary>
    [DefaultValue( true )]
    public Boolean ShowPunchCornerReliefs
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the default corner relief.
    /// </summary>
    [DefaultValue( (string) null )]
    public CornerReliefSetting DefaultCornerRelief
    {
      // Null stands for the Default relief kind. DefaultCornerReliefSetting maps Default to null
      // on read and null back to Default on write.
      get;
      set;
    }

    /// <summary>
    /// Hands the new instance to OptionsHelper.SetDefaults instead of reading user settings, so its
    /// values do not reflect the current session.
    /// </summary>
    internal SheetMetalOptions()
    {
      OptionsHelper.SetDefaults( this );
    }

    /// <summary>
    /// Reads every property from its setting class. This is the path IOptions.Capture takes.
    /// </summary>
    internal SheetMetalOptions( UserSettings settings )
    {
      this.DefaultBendTooling = DefaultBendToolingSetting.GetValue( settings );
      this.DefaultJoggleHeight = DefaultJoggleHeightSetting.GetValue( settings );
      this.DefaultBendToolMode = DefaultBendToolModeSetting.GetValue( settings );
      this.ShowLaserCornerReliefs = ShowLaserCornerReliefsSetting.GetValue( settings );
      this.ShowPunchCornerReliefs = ShowPunchCornerReliefsSetting.GetValue( settings );
      this.DefaultCornerRelief = DefaultCornerReliefSetting.GetValue( settings );
    }

    /// <summary>
    /// Writes every property back. This overwrites the shared SheetMetalManager values and the
    /// corner relief fields of settings.SheetMetalSettings, while this instance itself stays
    /// unchanged.
    /// </summary>
    internal void Apply( UserSettings settings )
    {
      DefaultBendToolingSetting.SetValue( settings, this.DefaultBendTooling );
      DefaultJoggleHeightSetting.SetValue( settings, this.DefaultJoggleHeight );
      DefaultBendToolModeSetting.SetValue( settings, this.DefaultBendToolMode );
      ShowLaserCornerReliefsSetting.SetValue( settings, this.ShowLaserCornerReliefs );
      ShowPunchCornerReliefsSetting.SetValue( settings, this.ShowPunchCornerReliefs );
      DefaultCornerReliefSetting.SetValue( settings, this.DefaultCornerRelief );
    }

    /// <summary>
    /// Returns a new snapshot instead of refreshing this one, so an earlier captured instance stays
    /// usable for restoring its values later.
    /// </summary>
    IOptions IOptions.Capture( UserSettings settings )
    {
      return new SheetMetalOptions( settings );
    }

    void IOptions.Apply( UserSettings settings )
    {
      this.Apply( settings );
    }

    private static class DefaultBendToolingSetting
    {
      public static BendTooling GetValue( UserSettings settings )
      {
        // The internal tooling names its die width VeeDieWidth, which becomes DieWidth on the API
        // type. The API BendTooling constructor checks both lengths with
        // Argument.LengthIsPositive, so a stored non-positive width or radius fails those checks
        // during capture.
        OblaLio.UserInterface.BendTooling bendTooling = OblaLio.UserInterface.SheetMetalManager.DefaultBendTooling;
        if ( bendTooling != null )
          return new BendTooling( bendTooling.VeeDieWidth, bendTooling.ToolRadius );
        else
          return null;
      }

      public static void SetValue( UserSettings settings, BendTooling value )
      {
        // Stores a new internal tooling object built from DieWidth and ToolRadius. A null value
        // clears the default tooling.
        OblaLio.UserInterface.SheetMetalManager.DefaultBendTooling = value == null ?
          null :
          new OblaLio.UserInterface.BendTooling( value.DieWidth, value.ToolRadius );
      }
    }

    private static class DefaultJoggleHeightSetting
    {
      public static Double GetValue( UserSettings settings )
      {
        return OblaLio.UserInterface.SheetMetalManager.DefaultJoggleHeight;
      }

      public static void SetValue( UserSettings settings, Double value )
      {
        OblaLio.UserInterface.SheetMetalManager.DefaultJoggleHeight = value;
      }
    }

    private static class DefaultBendToolModeSetting
    {
      public static SheetMetalBendToolMode GetValue( UserSettings settings )
      {
        // Mode values cross between the public SheetMetalBendToolMode and the internal mode
        // through SheetMetalBendModeHelper in both directions.
        return SheetMetalBendModeHelper.ToExternal( OblaLio.UserInterface.SheetMetalManager.DefaultBendToolMode );
      }

      public static void SetValue( UserSettings settings, SheetMetalBendToolMode value )
      {
        OblaLio.UserInterface.SheetMetalManager.DefaultBendToolMode = SheetMetalBendModeHelper.ToInternal( value );
      }
    }

    private static class ShowLaserCornerReliefsSetting
    {
      public static Boolean GetValue( UserSettings settings )
      {
        return OblaLio.UserInterface.SheetMetalManager.ShowLaserCornerReliefs;
      }

      public static void SetValue( UserSettings settings, Boolean value )
      {
        OblaLio.UserInterface.SheetMetalManager.ShowLaserCornerReliefs = value;
      }
    }

    private static class ShowPunchCornerReliefsSetting
    {
      public static Boolean GetValue( UserSettings settings )
      {
        return OblaLio.UserInterface.SheetMetalManager.ShowPunchCornerReliefs;
      }

      public static void SetValue( UserSettings settings, Boolean value )
      {
        OblaLio.UserInterface.SheetMetalManager.ShowPunchCornerReliefs = value;
      }
    }

    private static class DefaultCornerReliefSetting
    {
      public static CornerReliefSetting GetValue( UserSettings settings )
      {
        // Unlike the other settings, the corner relief is read from the UserSettings passed in, so
        // the result depends on which settings object Capture receives.
        SheetMetalSettings sheetMetalSettings = settings.SheetMetalSettings;
        // Each kind takes only the dimensions its relief uses. Smooth, Circular, Oblong, LaserEdge
        // and LaserSymmetric take the diameter; Square and Diagonal take the width; Triangular and
        // Rectangular take width and height; Filled and Watertight take none.
        switch ( sheetMetalSettings.DefaultCornerReliefType )
        {
          case SheetMetalSettings.CornerReliefType.Default:
            return null;
          case SheetMetalSettings.CornerReliefType.Filled:
            return new FilledReliefSetting();
          case SheetMetalSettings.CornerReliefType.Smooth:
            return new SmoothReliefSetting( sheetMetalSettings.DefaultCornerReliefDiameter );
          case SheetMetalSettings.CornerReliefType.Square:
            return new SquareReliefSetting( sheetMetalSettings.DefaultCornerReliefWidth );
          case SheetMetalSettings.CornerReliefType.Circular:
            return new CircularReliefSetting( sheetMetalSettings.DefaultCornerReliefDiameter );
          case SheetMetalSettings.CornerReliefType.Triangular:
            return new TriangularReliefSetting( sheetMetalSettings.DefaultCornerReliefWidth, sheetMetalSettings.DefaultCornerReliefHeight );
          case SheetMetalSettings.CornerReliefType.Rectangular:
            return new RectangularReliefSetting( sheetMetalSettings.DefaultCornerReliefWidth, sheetMetalSettings.DefaultCornerReliefHeight );
          case SheetMetalSettings.CornerReliefType.Oblong:
            return new OblongReliefSetting( sheetMetalSettings.DefaultCornerReliefDiameter );
          case SheetMetalSettings.CornerReliefType.Diagonal:
            return new DiagonalReliefSetting( sheetMetalSettings.DefaultCornerReliefWidth );
          case SheetMetalSettings.CornerReliefType.LaserEdge:
            return new LaserEdgeReliefSetting( sheetMetalSettings.DefaultCornerReliefDiameter );
          case SheetMetalSettings.CornerReliefType.LaserSymmetric:
            return new LaserSymmetricReliefSetting( sheetMetalSettings.DefaultCornerReliefDiameter );
          case SheetMetalSettings.CornerReliefType.Watertight:
            return new WatertightReliefSetting();
          // An unknown kind is treated like Default and also yields null.
          default:
            return null;
        }
      }

      public static void SetValue( UserSettings settings, CornerReliefSetting value )
      {
        // Null resets the kind to Default and clears all three dimensions, so a later read returns
        // null and no stale width, height or diameter remains.
        if ( value == null )
        {
          SheetMetalSettings sheetMetalSettings = settings.SheetMetalSettings;
          sheetMetalSettings.DefaultCornerReliefType = SheetMetalSettings.CornerReliefType.Default;
          sheetMetalSettings.DefaultCornerReliefDiameter = null;
          sheetMetalSettings.DefaultCornerReliefWidth = null;
          sheetMetalSettings.DefaultCornerReliefHeight = null;
        }
        else
        {
          // A non-null setting writes its own kind and dimensions into settings through its Set
          // method.
          value.Set( settings );
        }
      }
    }
  }

}
