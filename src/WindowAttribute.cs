namespace ISEDefaultNUI
{
    /// <summary>
    /// The kinds of preview window and where one is placed.
    /// </summary>
    public class WindowAttribute
    {
        public enum WindowType
        {
            Popup
        }

        /// <summary>
        /// Where a preview window is placed.
        /// </summary>
        public struct Position
        {
            public int X { get; set; }

            public int Y { get; set; }
        }
    }
}
