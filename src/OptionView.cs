using System;
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Components;

namespace ISEDefaultNUI
{
    /// <summary>
    /// One row of the settings screens: a title, a subtitle under it where given, and a switch
    /// where one is created.
    /// </summary>
    internal class OptionView : View
    {
        private Switch optionSwitch;

        public OptionView(Size size, string title) : this(size, title, null)
        {
        }

        public OptionView(Size size, string title, string subtitle)
        {
            Size = size;
            Add(new TextLabel { Text = title, PointSize = 10f });
            if (subtitle != null)
                Add(new TextLabel { Text = subtitle, PointSize = 7f, MultiLine = true });
        }

        /// <summary>
        /// The row's key, handed to the switch handler as SwitchEventArgs.Name.
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// Adds a switch to the row, set to isSelected.
        /// </summary>
        public void CreateSwitch(bool isSelected)
        {
            optionSwitch = new Switch { IsSelected = isSelected };
            Add(optionSwitch);
        }

        /// <summary>
        /// Calls handler with the switch as sender each time the row's switch changes.
        /// </summary>
        public void SetSwitchEventHandler(EventHandler<SwitchEventArgs> handler)
        {
            optionSwitch.SelectedChanged += (sender, e) => handler(sender, new SwitchEventArgs { Name = ID, Value = optionSwitch.IsSelected });
        }

        public void ChangeBackgroundColor(Vector4 color)
        {
            BackgroundColor = color;
        }
    }
}
