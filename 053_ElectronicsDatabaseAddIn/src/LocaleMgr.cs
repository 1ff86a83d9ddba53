/*
 * Switches the locale for a span of work and later restores it. PushLocale saves the previous
 * thread-locale setting and the current LC_ALL value before setting the new locale. PopLocale
 * restores both. A non-empty PreviousLocale marks the pushed state, so each push needs one
 * matching pop.
 */
using System;
using Melmedex.Prireza.Edb.Utility;

namespace ElectronicsDatabaseAddIn
{
    public class LocaleMgr
    {
        private string PreviousLocale { get; set; }
        private int PreviousConfigThreadLocale { get; set; }

        public LocaleMgr(string locale)
        {
            // A null locale leaves the object unpushed, so a later PopLocale does nothing.
            if(locale == null)
            {
                return;
            }

            PushLocale(locale);
        }

        public bool PushLocale(string locale)
        {
            // Test for PushLocale already called
            if (!String.IsNullOrEmpty(PreviousLocale))
            {
                return false;
            }

            // Update thread configuration.
            PreviousConfigThreadLocale = Locale.ConfigThreadLocale(true);
            // A result of -1 counts as failure; PreviousLocale stays unset, so PopLocale remains a
            // no-op.
            if (PreviousConfigThreadLocale == -1)
            {
                return false;
            }

            // Update locale on each thread.
            PreviousLocale = Locale.GetLocale(Locale.LC_ALL);
            Locale.SetLocale(Locale.LC_ALL, locale);

            return true;
        }

        public void PopLocale()
        {
            // Validate PushLocale was called before PopLocale.
            if(String.IsNullOrEmpty(PreviousLocale))
            {
                return;
            }

            // Update locale on each thread.
            Locale.SetLocale(Locale.LC_ALL, PreviousLocale);
            // Clearing the marker makes a repeated PopLocale return early and lets PushLocale run
            // again.
            PreviousLocale = null;

            // Restore thread configuration.
            Locale.ConfigThreadLocale(PreviousConfigThreadLocale == 1);
        }
    }
}
