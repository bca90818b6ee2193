using Tizen.NUI;
using Tizen.NUI.Components;

namespace ISEDefaultNUI
{
    /// <summary>
    /// The start: opens the settings window that the platform opens for this keyboard.
    /// </summary>
    internal class Program : NUIApplication
    {
        /// <summary>
        /// Loads the stored settings into LanguageManager and shows the KeyboardSettingPage.
        /// </summary>
        protected override void OnCreate()
        {
            base.OnCreate();
            IseConfig.Instance.ReadIseConfig();
            LanguageManager.Instance.SetEnabledLanguages(IseConfig.Instance.EnabledLanguages);
            LanguageManager.Instance.SelectLanguage(LanguageManager.Instance.GetLanguageInfo(IseConfig.Instance.SelectedLanguage));
            Navigator navigator = Window.Instance.GetDefaultNavigator();
            navigator.Push(new KeyboardSettingPage(navigator));
        }

        static void Main(string[] args)
        {
            new Program().Run(args);
        }
    }
}
