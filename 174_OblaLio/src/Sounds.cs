/*
 * Plays system sounds behind one global switch. PlayConditionally is an extension on SystemSound
 * that does nothing while SoundEnabled is false. The static properties expose the standard
 * SystemSounds, so callers write Sounds.Beep.PlayConditionally().
 */
using System.Diagnostics;
using System.Media;

namespace OblaLio
{
    public static class Sounds
    {
        public static bool SoundEnabled { get; set; } = true;

        public static void PlayConditionally(this SystemSound sound)
        {
            if (!SoundEnabled)
                return;

                if (IncubatorOptions.DebugSounds)
                {
                    // Frame 1 is the caller of PlayConditionally, so the trace names the method
                    // that asked for the sound.
                    StackTrace currentStackTrace = new StackTrace();
                    Trace.WriteLine("*** DebugSounds: " + currentStackTrace.GetFrame(1).GetMethod().Name);
                }
            sound.Play();
        }

        public static SystemSound Asterisk => SystemSounds.Asterisk;
        public static SystemSound Beep => SystemSounds.Beep;
        public static SystemSound Exclamation => SystemSounds.Exclamation;
        public static SystemSound Hand => SystemSounds.Hand;
        public static SystemSound Question => SystemSounds.Question;
        
    }
}
