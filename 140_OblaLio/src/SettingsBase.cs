/*
 * Raises property-change notifications for settings objects, and lets a disposable subscriber
 * listen only until it raises its Disposed event, when its handler is detached again.
 */
using System;
using System.ComponentModel;

namespace OblaLio
{
    public abstract class SettingsBase : INotifyPropertyChanged
    {
        public void HandlePropertyChanged(IDisposable subscriber, PropertyChangedEventHandler handler)
        {
            HandlePropertyChanged(this, subscriber, handler);
        }

        public static void HandlePropertyChanged(INotifyPropertyChanged settings, IDisposable subscriber, PropertyChangedEventHandler handler)
        {
            Argument.IsNotNull(nameof(subscriber), subscriber);
            Argument.IsNotNull(nameof(handler), handler);

            var eventInfo = subscriber.GetType().GetEvent("Disposed");
            // A subscriber without a Disposed event of type EventHandler gets no subscription at
            // all, and no error is raised.
            if (eventInfo != null && eventInfo.EventHandlerType == typeof(EventHandler))
            {
                settings.PropertyChanged += handler;
                // The lambda captures this settings object and handler, so disposal removes
                // exactly the handler added above.
                eventInfo.AddEventHandler(subscriber, new EventHandler((a, b) => { settings.PropertyChanged -= handler; }));
            }
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
