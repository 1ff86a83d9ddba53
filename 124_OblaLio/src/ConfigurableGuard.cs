/*
 * Clears the active configuration of a part's configurable root while the guard lives and restores
 * it on Dispose, so callers wrap work in a using block.
 */
namespace OblaLio
{
    using ElroNia;
    using System;

    public class ConfigurableGuard : IDisposable
    {
        private readonly string m_activeConfigName;
        private readonly IConfigurable m_configurable;
        private readonly bool m_hasActiveConfig;

        public ConfigurableGuard(IPart part)
        {
            m_configurable = part.ConfigurableRoot;
            if (m_configurable != null)
            {
                IPart x;
                if (m_configurable.TryGetPart(out x))
                {
                    // The name is recorded only when the root yields a part; otherwise Dispose
                    // restores nothing.
                    m_hasActiveConfig = m_configurable.TryGetActiveConfiguration(out m_activeConfigName);
                }

                if (m_hasActiveConfig)
                {
                    m_configurable.SetActiveConfiguration(null);
                }
            }
        }

        public void Dispose()
        {
            if (m_hasActiveConfig && (m_configurable != null))
            {
                // Dispose reactivates the recorded name.
                m_configurable.SetActiveConfiguration(m_activeConfigName);
            }
        }
    }
}
