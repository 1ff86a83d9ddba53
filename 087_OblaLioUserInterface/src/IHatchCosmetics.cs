/*
 * Read-only hatch values: exclusion flags, plus angle, spacing and phase as doubles.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public interface IHatchCosmetics
    {
        bool Exclude { get;  }
        bool IgnoreHatchLines { get;  }
        double Angle { get;  }
        double Spacing { get;  }
        double Phase { get;  }
    }
}
