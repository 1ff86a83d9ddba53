/*
 * Registers every SoundEvent with the Windows sound scheme under HKEY_CURRENT_USER\AppEvents and
 * plays whatever file the user has assigned to it. Initialize must run before the events appear
 * for the user to configure. PlaySoundEvent reads the event's .Current value afresh on each call,
 * so changes made in the sound settings apply on the next play.
 */
using System;
using System.IO;
using System.Media;
using Microsoft.Win32;

namespace OblaLio
{
    public static class SoundHelper
    {
        public static void Initialize()
        {
            foreach (object value in Enum.GetValues(typeof(SoundEvent)))
                RegisterSoundEvent((SoundEvent)value);
        }

        private static void RegisterSoundEvent(SoundEvent soundEvent)
        {
            string regName = GetEventName(soundEvent);
            string checkPath = string.Format(@"HKEY_CURRENT_USER\AppEvents\Schemes\Apps\OblaLio\{0}\.Current", regName);
            // Registry.GetValue returns null when the key or value is missing, so an event that
            // already has a .Current entry keeps its existing assignment and label.
            if (Registry.GetValue(checkPath, string.Empty, default) != null)
                return;
            // The default written is an empty string, so a newly registered event plays nothing
            // until the user assigns a file.
            Registry.SetValue(string.Format(@"HKEY_CURRENT_USER\AppEvents\Schemes\Apps\OblaLio\{0}\.Current", regName), string.Empty, GetDefaultSound(soundEvent), RegistryValueKind.ExpandString);
            Registry.SetValue(string.Format(@"HKEY_CURRENT_USER\AppEvents\EventLabels\{0}", regName), string.Empty, GetEventLabel(soundEvent), RegistryValueKind.ExpandString);
        }

        public static void PlaySoundEvent(SoundEvent soundEvent)
        {
            if (!IncubatorOptions.UseSoundEvents)
                return;
            string eventName = GetEventName(soundEvent);
            string path = (string)Registry.GetValue(string.Format(@"HKEY_CURRENT_USER\AppEvents\Schemes\Apps\OblaLio\{0}\.Current", eventName), string.Empty, null);
            if (string.IsNullOrEmpty(path))
                return;
            // A value with no directory part is treated as a file in the Windows Media folder; for
            // example, "chimes.wav" becomes %SystemRoot%\Media\chimes.wav with the variable
            // expanded.
            if (string.IsNullOrEmpty(Path.GetDirectoryName(path)))
                path = Path.Combine(Environment.ExpandEnvironmentVariables("%SystemRoot%\\Media"), path);
            try
            {
                using (SoundPlayer soundPlayer = new SoundPlayer(path))
                    soundPlayer.Play();
            }
            catch (FileNotFoundException)
            {
                // Just do nothing - needed for Win10 where Game.wav no longer exists
            }
        }

        private static string GetEventName(SoundEvent soundEvent)
        {
            // For example, DragStart becomes "OblaLio_DragStart".
            return "OblaLio_" + Enum.GetName(soundEvent.GetType(), soundEvent);
        }

        private static string GetEventLabel(SoundEvent soundEvent)
        {
            switch (soundEvent)
            {
                case SoundEvent.PreselectionChanged:
                    return "Pre-selection Changed";
                case SoundEvent.SelectionChanged:
                    return "Selection Changed";
                case SoundEvent.BackgroundLoadingCompleted:
                    return "Background Load Completed";
                case SoundEvent.DocumentCompleted:
                    return "Document Completed";
                case SoundEvent.ViewChangeStart:
                    return "View Change Start";
                case SoundEvent.ViewChangeEnd:
                    return "View Change End";
                case SoundEvent.DragStart:
                    return "Drag Start";
                case SoundEvent.DragEnd:
                    return "Drag End";
                // Enum members not listed here get an empty label.
                default:
                    return string.Empty;
            }
        }

        private static string GetDefaultSound(SoundEvent soundEvent)
        {
            return string.Empty;
        }

    }
}
