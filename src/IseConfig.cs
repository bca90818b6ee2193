using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ISEDefaultNUI
{
    /// <summary>
    /// The keyboard's stored settings, kept as one JSON file in the app's data folder.
    /// </summary>
    internal class IseConfig
    {
        private static IseConfig instance;

        /// <summary>
        /// A new instance starts with the defaults.
        /// </summary>
        [JsonConstructor]
        private IseConfig()
        {
            ResetIseConfig();
        }

        public static IseConfig Instance
        {
            get
            {
                if (instance == null)
                    instance = new IseConfig();
                return instance;
            }
        }

        public bool AutoCapitalise { get; set; }

        public bool AutoPunctuate { get; set; }

        public bool SoundOn { get; set; }

        public bool PredictionOn { get; set; }

        public bool PreviewOn { get; set; }

        /// <summary>
        /// Language names, in the order they were enabled.
        /// </summary>
        public List<string> EnabledLanguages { get; set; }

        public string SelectedLanguage { get; set; }

        private static string FilePath => Tizen.Applications.Application.Current.DirectoryInfo.Data + "IseConfig.json";

        /// <summary>
        /// Loads the stored values; with no file yet the values stay as they are.
        /// </summary>
        public void ReadIseConfig()
        {
            if (!File.Exists(FilePath))
                return;
            IseConfig stored = JsonSerializer.Deserialize<IseConfig>(File.ReadAllText(FilePath));
            AutoCapitalise = stored.AutoCapitalise;
            AutoPunctuate = stored.AutoPunctuate;
            SoundOn = stored.SoundOn;
            PredictionOn = stored.PredictionOn;
            PreviewOn = stored.PreviewOn;
            EnabledLanguages = stored.EnabledLanguages;
            SelectedLanguage = stored.SelectedLanguage;
        }

        /// <summary>
        /// Stores all the values.
        /// </summary>
        public void WriteIseConfig()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(this));
        }

        /// <summary>
        /// Sets the defaults in memory only.
        /// </summary>
        public void ResetIseConfig()
        {
            AutoCapitalise = true;
            AutoPunctuate = true;
            SoundOn = false;
            PredictionOn = false;
            PreviewOn = true;
            EnabledLanguages = new List<string> { "English" };
            SelectedLanguage = "English";
        }
    }
}
