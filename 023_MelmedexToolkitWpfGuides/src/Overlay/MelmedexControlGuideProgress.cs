/*
 * A guide item that shows progress: at construction it copies the total and current value from an
 * IMelmedexControlGuideProgress into dependency properties and keeps the source object in
 * Progress.
 */
using System.Windows;

namespace Melmedex.Toolkit.Wpf.Guides.Overlay
{
    public class MelmedexControlGuideProgress : MelmedexControlGuideItemBase
    {
        /// <summary>
        /// Assigned in the constructor, so instances start at 1 instead of the metadata default of
        /// 0.
        /// </summary>
        private static readonly uint _defaultInitialValue = 1;

        public static readonly DependencyProperty InitialValueProperty = DependencyProperty.Register(
            "InitialValue", typeof(uint), typeof(MelmedexControlGuideProgress), new FrameworkPropertyMetadata(0u));

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(uint), typeof(MelmedexControlGuideProgress), new FrameworkPropertyMetadata(0u));

        public static readonly DependencyProperty TotalProperty = DependencyProperty.Register(
            "Total", typeof(uint), typeof(MelmedexControlGuideProgress), new FrameworkPropertyMetadata(0u));

        /// <summary>
        /// progress must not be null, since its members are read in the body.
        /// </summary>
        public MelmedexControlGuideProgress(IMelmedexControlGuideResources resources, IMelmedexControlGuideTopicProperties properties, IMelmedexControlGuideProgress progress)
            : base(resources, properties)
        {
            InitialValue = _defaultInitialValue;
            // Read once here; nothing in this class refreshes them later.
            Total = progress.ProgressTotal;
            Value = progress.ProgressValue;
            Progress = progress;
        }

        public IMelmedexControlGuideProgress Progress { get; }

        public uint InitialValue
        {
            get => (uint)GetValue(InitialValueProperty);
            set => SetValue(InitialValueProperty, value);
        }

        public uint Value
        {
            get => (uint)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public uint Total
        {
            get => (uint)GetValue(TotalProperty);
            set => SetValue(TotalProperty, value);
        }

        static MelmedexControlGuideProgress()
        {
            // Makes the theme style keyed to this type apply instead of the base item style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexControlGuideProgress), new FrameworkPropertyMetadata(typeof(MelmedexControlGuideProgress)));
        }
    }
}
