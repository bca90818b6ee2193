namespace ISEDefaultNUI
{
    /// <summary>
    /// One language that the keyboard offers.
    /// </summary>
    internal class LanguageInfo
    {
        /// <summary>
        /// The key kept in IseConfig's lists and used as a row's ID.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The name shown on the screen.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// The keyboard's input mode for the language.
        /// </summary>
        public string SelectedInputMode { get; set; }

        public bool Enabled { get; set; }
    }
}
