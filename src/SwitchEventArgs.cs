using System;

namespace ISEDefaultNUI
{
    /// <summary>
    /// A row's switch change: the row's ID and the switch's new state.
    /// </summary>
    internal class SwitchEventArgs : EventArgs
    {
        public string Name { get; set; }

        public bool Value { get; set; }
    }
}
