using System;
using System.Windows.Controls;

namespace WpfUserControls
{
    /// <summary>
    /// Compares the motion level of the current frame with the motion trigger: a bar shows the
    /// level and a slider below it sets the trigger, both on a scale of 0 to 100.
    /// </summary>
    internal sealed class MotionComparisionControl : UserControl
    {
        private readonly ProgressBar motionLevelBar = new ProgressBar { Minimum = 0, Maximum = 100, Height = 14 };
        private readonly Slider triggerSlider = new Slider { Minimum = 0, Maximum = 100, TickFrequency = 10, TickPlacement = System.Windows.Controls.Primitives.TickPlacement.BottomRight };

        public MotionComparisionControl()
        {
            var panel = new StackPanel();
            panel.Children.Add(motionLevelBar);
            panel.Children.Add(triggerSlider);
            Content = panel;
            triggerSlider.ValueChanged += (sender, e) => ValueChanged?.Invoke(this, new TrackerValueChangedEventArgs(e.NewValue));
        }

        public event EventHandler<TrackerValueChangedEventArgs> ValueChanged;

        /// <summary>The motion trigger set on the slider.</summary>
        public double Value
        {
            get { return triggerSlider.Value; }
            set { triggerSlider.Value = value; }
        }

        public double MotionLevel
        {
            get { return motionLevelBar.Value; }
            set { motionLevelBar.Value = value; }
        }
    }

    internal sealed class TrackerValueChangedEventArgs : EventArgs
    {
        public TrackerValueChangedEventArgs(double newValue)
        {
            NewValue = newValue;
        }

        public double NewValue { get; }
    }
}
