/*
 * Drives the program through the headless host's commands and checks both the printed screen and
 * the JSON file that IseConfig writes. IseConfig, LanguageManager, the timer clock and the preview
 * windows are shared single instances that outlive each test, so every test resets what it depends
 * on: the constructor clears the data folder and Start resets the settings before starting again.
 * Stored reloads the file into the live IseConfig instance, so a check reads what was written and
 * not only what is in memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ISEDefaultNUI;
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Xunit;

namespace ISEDefaultNUI.Tests
{
    /// <summary>
    /// One test for each thing the program does, driving it through the host's commands. The
    /// classes are shared single instances, so the tests stay in this one class and run one after
    /// another.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// The warnings are compared with whole trimmed screen lines, so this text must match the
        /// shown line exactly.
        /// </summary>
        private const string MaximumWarning = "Maximum number of supported languages 4 reached.";
        private const string LastLanguageWarning = "You must select at least one language in keyboard settings.";

        private Program program;

        /// <summary>
        /// Each test begins from an empty data folder.
        /// </summary>
        public ProgramTests()
        {
            // This is the same folder that DirectoryInfo.Data builds; with it gone, ReadIseConfig
            // finds no file and leaves the defaults. xUnit makes a new instance for each test, so
            // this runs before every test.
            string data = AppContext.BaseDirectory + "data";
            if (Directory.Exists(data))
                Directory.Delete(data, true);
        }

        /// <summary>
        /// Starts the program as the host does, with the defaults that a new process holds.
        /// </summary>
        private string Start()
        {
            // The IseConfig instance outlives each test and ReadIseConfig keeps the in-memory
            // values when no file exists, so without this reset the values of an earlier test
            // would show. program.Start also replaces Window.Instance, so the navigator starts
            // empty.
            IseConfig.Instance.ResetIseConfig();
            program = new Program();
            return program.Start();
        }

        /// <summary>
        /// Sends the commands and returns the last screen.
        /// </summary>
        private string Run(params string[] commands)
        {
            // Each earlier screen is dropped and only the last is returned; with no commands the
            // result is "".
            return commands.Aggregate("", (screen, command) => program.Execute(command));
        }

        private static List<string> Lines(string screen)
        {
            // Trim removes the two spaces per depth that Print indents with, and any '\r', so
            // lines compare by their text alone.
            return screen.Split('\n').Select(line => line.Trim()).ToList();
        }

        /// <summary>
        /// The state of the first switch shown after the row's title.
        /// </summary>
        private static string SwitchOf(string screen, string title)
        {
            List<string> lines = Lines(screen);
            // If the title is missing, IndexOf gives -1 and Skip(-1) skips nothing, so the search
            // starts from the top; First throws when no switch line follows.
            return lines.Skip(lines.IndexOf(title)).First(line => line == "(on)" || line == "(off)");
        }

        private static IseConfig Stored()
        {
            // Resetting first makes a missing file read as the defaults; this overwrites the live
            // instance's values with the file's.
            IseConfig.Instance.ResetIseConfig();
            IseConfig.Instance.ReadIseConfig();
            return IseConfig.Instance;
        }

        [Fact]
        public void StartShowsStoredLanguagesAndSwitches()
        {
            // This first start sets Application.Current, which FilePath needs before the file can
            // be written.
            Start();
            IseConfig.Instance.SoundOn = true;
            IseConfig.Instance.AutoCapitalise = false;
            IseConfig.Instance.EnabledLanguages = new List<string> { "English", "German" };
            IseConfig.Instance.WriteIseConfig();

            string screen = Start();

            Assert.Equal("Keyboard settings", Lines(screen)[1]);
            // The names follow the order of EnabledLanguages, so English comes before German.
            Assert.Equal(new[] { "Input languages", "English (US)", "Deutsch", "Select input languages" }, Lines(screen).Skip(2).Take(4));
            Assert.Equal("(on)", SwitchOf(screen, "Sound"));
            Assert.Equal("(off)", SwitchOf(screen, "Auto capitalise"));
        }

        [Fact]
        public void EachSwitchIsStoredAtOnce()
        {
            Start();
            // Each switch flips once from its default: capitalise true to false, punctuate true to
            // false, sound false to true, prediction false to true, preview true to false, which
            // the stored values below must match.
            string screen = Run("switch Auto capitalise", "switch Auto punctuate", "switch Sound", "switch Predictive text", "switch Character preview");

            Assert.Equal("(off)", SwitchOf(screen, "Auto capitalise"));
            IseConfig stored = Stored();
            Assert.False(stored.AutoCapitalise);
            Assert.False(stored.AutoPunctuate);
            Assert.True(stored.SoundOn);
            Assert.True(stored.PredictionOn);
            Assert.False(stored.PreviewOn);
        }

        [Fact]
        public void ResetSettingsCancelKeepsAndOkStoresDefaults()
        {
            Start();
            // Turning English off makes French the current language until the reset.
            string screen = Run("tap Select input languages", "switch Français", "switch English (US)", "back", "switch Sound", "tap Reset settings");
            Assert.Contains("Keypad settings will be reset. Continue?", Lines(screen));

            // Cancel keeps both the unsaved Sound value and the enabled French.
            screen = Run("tap Cancel");
            Assert.Equal("(on)", SwitchOf(screen, "Sound"));
            Assert.Contains("Français", Lines(screen));

            screen = Run("tap Reset settings", "tap OK");
            Assert.Equal("(off)", SwitchOf(screen, "Sound"));
            Assert.DoesNotContain("Français", Lines(screen));
            // After OK, only the settings page is left on the navigator.
            Assert.Equal(1, Window.Instance.GetDefaultNavigator().PageCount);
            IseConfig stored = Stored();
            Assert.False(stored.SoundOn);
            Assert.Equal(new[] { "English" }, stored.EnabledLanguages);
            // The keyboard text is the input mode, the sublayout and the space bar's label, which
            // "_LANGUAGE_" becomes after substitution, so English is current again after the
            // reset; Trim removes the newline that AppendLine adds.
            Assert.Equal("en_US DEFAULT English (US)", Run("tap back.png").Trim());
        }

        [Fact]
        public void LeavingSettingsShowsKeyboardAndBackKeyFirstClosesDialog()
        {
            Start();
            Assert.Equal("en_US DEFAULT English (US)", Run("tap back.png").Trim());

            Start();
            // The host sends back to the top page that is not a DialogPage; this one back closes
            // the dialog and leaves the settings shown.
            string screen = Run("tap Reset settings", "back");
            Assert.Contains("Reset settings", Lines(screen));
            Assert.DoesNotContain("Attention", Lines(screen));
            Assert.Equal("en_US DEFAULT English (US)", Run("back").Trim());
        }

        [Fact]
        public void InputLanguagesStoresAndRefusesAFifth()
        {
            Start();
            // Tapping this text opens the input languages page, whose rows are named by
            // DisplayName.
            string screen = Run("tap Select input languages", "switch Français");
            Assert.Equal("(on)", SwitchOf(screen, "Français"));
            Assert.Equal(new[] { "English", "French" }, Stored().EnabledLanguages);

            screen = Run("switch Deutsch", "switch Español", "switch Italiano");
            Assert.Contains(MaximumWarning, Lines(screen));
            Assert.Contains(MaximumWarning, Lines(Run("back")));
            // The back key does not move the clock; 2999 ms plus the 1 ms below reach the 3000 ms
            // after which the warning goes.
            Assert.Contains(MaximumWarning, Lines(Run("wait 2999")));

            screen = Run("wait 1");
            Assert.DoesNotContain(MaximumWarning, Lines(screen));
            Assert.Equal("(off)", SwitchOf(screen, "Italiano"));
            // The fifth language was refused, so the list stays at four and Italiano's switch
            // reads off.
            Assert.Equal(new[] { "English", "French", "German", "Spanish" }, Stored().EnabledLanguages);
        }

        [Fact]
        public void TurningOffMovesCurrentLanguageAndKeepsTheLast()
        {
            Start();
            // The file is written and the program restarted so that OnCreate loads these languages
            // and the current one.
            IseConfig.Instance.EnabledLanguages = new List<string> { "English", "French", "German" };
            IseConfig.Instance.SelectedLanguage = "French";
            IseConfig.Instance.WriteIseConfig();
            Start();

            // German comes after French but is not current, so French stays current.
            Run("tap Select input languages", "switch Deutsch");
            Assert.Equal("French", LanguageManager.Instance.GetCurrentLanguage());
            Assert.Equal("French", Stored().SelectedLanguage);

            // French is the last enabled, so the current language wraps round to English.
            Run("switch Français");
            Assert.Equal("English", LanguageManager.Instance.GetCurrentLanguage());
            Assert.Equal("English", Stored().SelectedLanguage);
            Assert.Equal(new[] { "English" }, IseConfig.Instance.EnabledLanguages);

            // Turning off the only enabled language is refused with a warning, and after the 3000
            // ms wait its switch reads on again.
            Assert.Contains(LastLanguageWarning, Lines(Run("switch English (US)")));
            Assert.Equal("(on)", SwitchOf(Run("wait 3000"), "English (US)"));
            Assert.Equal(new[] { "English" }, Stored().EnabledLanguages);
        }

        [Fact]
        public void LeavingInputLanguagesShowsSettingsWithNewList()
        {
            Start();
            // ImageView shows its file name, so the back image is tapped by that name.
            List<string> lines = Lines(Run("tap Select input languages", "switch Italiano", "tap back.png"));

            Assert.Equal("Keyboard settings", lines[1]);
            Assert.Equal(new[] { "Input languages", "English (US)", "Italiano", "Select input languages" }, lines.Skip(2).Take(4));
        }

        [Fact]
        public void MagnifierHidesAndDisposesAtTheTick()
        {
            Start();
            // The parent is not on the window, so only its children are checked, not the screen.
            View parent = new View();
            DisposeProbe label = new DisposeProbe();
            ImageView image = new ImageView();
            MagnifierWindow.Instance.AddLabel(label);
            MagnifierWindow.Instance.AddImage(image);

            MagnifierWindow.Instance.Show(parent);
            // With 299 ms passed the image and the label are still shown, in the order they were
            // added; one more ms reaches 300.
            Run("wait 299");
            Assert.Equal(new View[] { image, label }, parent.Children);

            Run("wait 1");
            Assert.Empty(parent.Children);
            Assert.True(label.Disposed);
            Assert.False(MagnifierWindow.Instance.IsExists());
            Assert.False(MagnifierWindow.Instance.IsRunning());
        }

        [Fact]
        public void PopupShowsAndHides()
        {
            // The popup needs no Start and is checked through its shared instance alone.
            View parent = new View();
            DisposeProbe label = new DisposeProbe();
            PopupWindow.Instance.AddLabel(label);

            PopupWindow.Instance.Show(parent);
            Assert.True(PopupWindow.Instance.IsShowing());
            Assert.Equal(new View[] { label }, parent.Children);

            PopupWindow.Instance.Hide();
            Assert.False(PopupWindow.Instance.IsShowing());
            Assert.Empty(parent.Children);
            Assert.True(label.Disposed);
        }

        /// <summary>
        /// A label that records its disposal.
        /// </summary>
        private class DisposeProbe : TextLabel
        {
            public bool Disposed { get; private set; }

            /// <summary>
            /// View.Dispose() calls this virtual overload, so the probe sees each explicit
            /// disposal.
            /// </summary>
            protected override void Dispose(DisposeTypes type)
            {
                Disposed = true;
                base.Dispose(type);
            }
        }
    }
}
