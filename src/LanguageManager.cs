using System;
using System.Collections.Generic;

namespace ISEDefaultNUI
{
    /// <summary>
    /// Holds the languages that the keyboard offers, the enabled ones and the current one.
    /// </summary>
    internal class LanguageManager
    {
        private static LanguageManager instance;

        /// <summary>
        /// The languages, in a fixed order.
        /// </summary>
        private readonly LanguageInfo[] languages =
        {
            new LanguageInfo { Name = "English", DisplayName = "English (US)", SelectedInputMode = "en_US" },
            new LanguageInfo { Name = "French", DisplayName = "Français", SelectedInputMode = "fr_FR" },
            new LanguageInfo { Name = "German", DisplayName = "Deutsch", SelectedInputMode = "de_DE" },
            new LanguageInfo { Name = "Spanish", DisplayName = "Español", SelectedInputMode = "es_ES" },
            new LanguageInfo { Name = "Italian", DisplayName = "Italiano", SelectedInputMode = "it_IT" },
            new LanguageInfo { Name = "Portuguese", DisplayName = "Português", SelectedInputMode = "pt_PT" },
        };

        /// <summary>
        /// The enabled language names, in the order they were enabled.
        /// </summary>
        private List<string> enabledLanguages = new List<string>();

        private string currentLanguage;

        private LanguageManager()
        {
        }

        public static LanguageManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new LanguageManager();
                return instance;
            }
        }

        public int GetLanguagesNum()
        {
            return languages.Length;
        }

        public LanguageInfo GetLanguageInfo(int index)
        {
            return languages[index];
        }

        public LanguageInfo GetLanguageInfo(string name)
        {
            return Array.Find(languages, x => x.Name == name);
        }

        /// <summary>
        /// Returns a new list of the enabled names, for the caller to edit and hand back.
        /// </summary>
        public List<string> GetEnabledLanguages()
        {
            return new List<string>(enabledLanguages);
        }

        /// <summary>
        /// Keeps the names and sets each language's Enabled to match.
        /// </summary>
        public void SetEnabledLanguages(List<string> names)
        {
            enabledLanguages = names;
            foreach (LanguageInfo info in languages)
                info.Enabled = names.Contains(info.Name);
        }

        public string GetCurrentLanguage()
        {
            return currentLanguage;
        }

        public void SelectLanguage(LanguageInfo info)
        {
            currentLanguage = info.Name;
        }

        /// <summary>
        /// The enabled language after the current one; after the last comes the first.
        /// </summary>
        public LanguageInfo GetNextLanguage()
        {
            int index = enabledLanguages.IndexOf(currentLanguage);
            return GetLanguageInfo(enabledLanguages[(index + 1) % enabledLanguages.Count]);
        }
    }
}
