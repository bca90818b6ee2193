// The keys are drawn by the SCL keyboard renderer, which is not rebuilt here: this page's one
// TextLabel stands in for that drawing and reads the input mode, the sublayout and the space
// bar's label after the substitutions.
using System.Collections.Generic;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Components;

namespace ISEDefaultNUI
{
    /// <summary>
    /// The keyboard page, shown when the user leaves the settings.
    /// </summary>
    internal class SCLNUI : Page
    {
        private readonly TextLabel keyboard = new TextLabel();
        private readonly Dictionary<string, string> substitutions = new Dictionary<string, string>();
        private bool updatePending;
        private string inputMode;
        private string sublayout;

        /// <param name="navigator">the navigator that holds this page</param>
        public SCLNUI(Navigator navigator)
        {
            Add(keyboard);
        }

        /// <summary>
        /// While updates are pending the setters only record; releasing them draws.
        /// </summary>
        public void SetUpdatePending(bool pending)
        {
            updatePending = pending;
            Draw();
        }

        public void SetInputMode(string mode)
        {
            inputMode = mode;
            Draw();
        }

        public void SetCurrentSublayout(string name)
        {
            sublayout = name;
            Draw();
        }

        /// <summary>
        /// Shows 'to' wherever the layout's text holds 'from'.
        /// </summary>
        public void SetStringSubstitution(string from, string to)
        {
            substitutions[from] = to;
            Draw();
        }

        private void Draw()
        {
            if (updatePending)
                return;
            string spaceBar = "_LANGUAGE_";
            foreach (KeyValuePair<string, string> substitution in substitutions)
                spaceBar = spaceBar.Replace(substitution.Key, substitution.Value);
            keyboard.Text = inputMode + " " + sublayout + " " + spaceBar;
        }
    }
}
