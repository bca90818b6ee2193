using System;
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Components;

namespace ISEDefaultNUI
{
    /// <summary>
    /// This is main page of default kbd setting.
    /// This page consist of two major subcomponent "Language Setting" and "Keyboard Setting".
    /// Language Setting is one of the selcted item to be shown.
    /// Keyboard Setting contains setting regarding keyboard like Auto caps , Auto punctuate , sound etc.
    /// </summary>
    internal class KeyboardSettingPage : Tizen.NUI.Components.Page
    {
        private Window window = Window.Instance;

        // contains object of Navigator class that holds this page and shows
        // the alert dialog when user want to reset the settings.
        private Navigator navigator = null;

        // Resource directory path + image/setting/.
        private static string ImageURL = Tizen.Applications.Application.Current.DirectoryInfo.Resource + "image/setting/";

        //Layout Table Size.
        private static Size tableSize = new Size(Window.Instance.Size.Width, Window.Instance.Size.Height / 8);

        /// <summary>
        /// Builds the settings list; each switch row's ID is the key that OnSwitchChanged matches
        /// to a config field.
        /// </summary>
        public KeyboardSettingPage(Navigator Navigator)
        {
            navigator = Navigator;

            //scroll
            ScrollableBase scrolling = new ScrollableBase
            {
                ScrollingDirection = ScrollableBase.Direction.Vertical,
                Size = new Size(window.Size),
                Layout = new LinearLayout
                {
                    LinearOrientation = LinearLayout.Orientation.Vertical,

                }
            };

            this.Add(scrolling);

            // Top layout contains back button on left side and setting windows
            // name on center.
            View topLayout = new View()
            { //topLayout is holder of back button
                Size = new Size(window.Size.Width, window.Size.Height / 10),
                BackgroundColor = new Color(0.23f, 0.72f, 0.8f, 1f),
            };
            scrolling.Add(topLayout);

            //Button back create and attach event to go back action
            ImageView backButton = new ImageView
            {
                Size = new Size(50, 50, 0),
                Color = Color.White,
                Position = new Position(15f, 0f),
                PositionUsesPivotPoint = true,
                PivotPoint = PivotPoint.CenterLeft,
                ParentOrigin = ParentOrigin.CenterLeft,
                ResourceUrl = ImageURL + "back.png",
            };
            backButton.TouchEvent += (object sender, View.TouchEventArgs e) =>
            {
                backButton.BackgroundColor = new Vector4(0, 0, 0, 0.2f);
                if (e.Touch.GetState(0) == PointStateType.Up)
                {
                    GoBack();
                }
                return true;
            };
            topLayout.Add(backButton);

            //keyboard setting label create
            TextLabel label = new TextLabel()
            {
                Size = topLayout.Size,
                Text = ISEDefaultNUI.Resource.Resources.IDS_IME_BODY_KEYBOARD_SETTINGS,
                TextColor = Color.White,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                PointSize = 12f
            };
            topLayout.Add(label);




            // In panel.
            // Input language panel contains Input language and select input language.
            CreateSettingName(ISEDefaultNUI.Resource.Resources.IDS_IME_HEADER_INPUT_LANGUAGES, scrolling);
            // One plain row per enabled language, in stored order; these rows have no switch and
            // are not touchable.
            for (int i = 0; i < IseConfig.Instance.EnabledLanguages.Count; i++)
            {
                OptionView languageOption = new OptionView(tableSize, LanguageManager.Instance.GetLanguageInfo(IseConfig.Instance.EnabledLanguages[i]).DisplayName);
                scrolling.Add(languageOption);
            }

            // Create and add "Select input language" option.
            OptionView inputLanguages = new OptionView(tableSize, ISEDefaultNUI.Resource.Resources.IDS_IME_MBODY_SELECT_INPUT_LANGUAGES);
            inputLanguages.TouchEvent += (object sender, View.TouchEventArgs e) =>
            {
                inputLanguages.ChangeBackgroundColor(new Vector4(0, 0, 0, 0.1f));
                if (e.Touch.GetState(0) == PointStateType.Up)
                {
                    // The settings page is replaced, not covered, so InputLanguagesPage's GoBack
                    // can pop it and push a fresh settings page.
                    navigator.Pop();
                    //Update Enabled Languages and go to InputLanguagesPage.
                    InputLanguagesPage page = new InputLanguagesPage(navigator);
                    navigator.Push(page);

                }
                return true;
            };
            scrolling.Add(inputLanguages);


            // In panel.
            // Smart Input panel contains Auto Capitalise, Auto Punctuate, Predictive Text.
            CreateSettingName(ISEDefaultNUI.Resource.Resources.IDS_IME_HEADER_SMART_INPUT_FUNCTIONS_ABB, scrolling);
            OptionView autoCapitalize = new OptionView(tableSize, ISEDefaultNUI.Resource.Resources.IDS_IME_MBODY_AUTO_CAPITALISE, ISEDefaultNUI.Resource.Resources.IDS_IME_SBODY_CAPITALISE_THE_FIRST_LETTER_OF_EACH_SENTENCE_AUTOMATICALLY);
            autoCapitalize.CreateSwitch(IseConfig.Instance.AutoCapitalise);
            // These IDs must match the case labels in OnSwitchChanged exactly, or the switch
            // change saves nothing.
            autoCapitalize.ID = "AutoCapitalise";
            // Bind the 'OnSwitchChanged' event handler with Switch.
            autoCapitalize.SetSwitchEventHandler(OnSwitchChanged);
            scrolling.Add(autoCapitalize);

            OptionView autoPunctuate = new OptionView(tableSize, ISEDefaultNUI.Resource.Resources.IDS_IME_MBODY_AUTO_PUNCTUATE, ISEDefaultNUI.Resource.Resources.IDS_IME_BODY_AUTOMATICALLY_INSERT_A_FULL_STOP_BY_TAPPING_THE_SPACE_BAR_TWICE);
            autoPunctuate.CreateSwitch(IseConfig.Instance.AutoPunctuate);
            autoPunctuate.ID = "AutoPunctuate";
            // Bind the 'OnSwitchChanged' event handler with Switch.
            autoPunctuate.SetSwitchEventHandler(OnSwitchChanged);
            scrolling.Add(autoPunctuate);

            // In panel.
            // Keytap Feedback panel contains sound, predictive text, charater preview.
            CreateSettingName(ISEDefaultNUI.Resource.Resources.IDS_IME_HEADER_KEY_TAP_FEEDBACK_ABB, scrolling);
            OptionView sound = new OptionView(tableSize, ISEDefaultNUI.Resource.Resources.IDS_IME_MBODY_SOUND);
            sound.CreateSwitch(IseConfig.Instance.SoundOn);
            sound.ID = "Sound";
            // Bind the 'OnSwitchChanged' event handler with Switch.
            sound.SetSwitchEventHandler(OnSwitchChanged);
            scrolling.Add(sound);

            OptionView predictiveText = new OptionView(tableSize, ISEDefaultNUI.Resource.Resources.IDS_IME_BODY_PREDICTIVE_TEXT);
            predictiveText.CreateSwitch(IseConfig.Instance.PredictionOn);
            predictiveText.ID = "PredictionOn";
            // Bind the 'OnSwitchChanged' event handler with Switch.
            predictiveText.SetSwitchEventHandler(OnSwitchChanged);
            scrolling.Add(predictiveText);

            OptionView characterPreview = new OptionView(tableSize, ISEDefaultNUI.Resource.Resources.IDS_IME_MBODY_CHARACTER_PREVIEW, ISEDefaultNUI.Resource.Resources.IDS_IME_BODY_SHOW_A_BIG_CHARACTER_BUBBLE_WHEN_A_KEY_ON_A_QWERTY_KEYBOARD_IS_TAPPED);
            characterPreview.CreateSwitch(IseConfig.Instance.PreviewOn);
            characterPreview.ID = "PreviewOn";
            // Bind the 'OnSwitchChanged' event handler with Switch.
            characterPreview.SetSwitchEventHandler(OnSwitchChanged);
            scrolling.Add(characterPreview);


            // In panel.
            // Other Settings contains button reset settings.Clicking reset button show an alert dialog
            CreateSettingName(ISEDefaultNUI.Resource.Resources.IDS_IME_HEADER_OTHER_SETTINGS, scrolling);
            OptionView resetSettings = new OptionView(tableSize, ISEDefaultNUI.Resource.Resources.IDS_IME_MBODY_RESET_SETTINGS);
            resetSettings.TouchEvent += (object source, View.TouchEventArgs e) =>
            {
                if (e.Touch.GetState(0) == PointStateType.Up)
                {
                    Button buttonCancel = new Button
                    {
                        Text = ISEDefaultNUI.Resource.Resources.IDS_ST_SK_CANCEL,
                        Size = new Size(window.Size.Width / 3, window.Size.Height / 13, 0)
                    };
                    buttonCancel.Clicked += (sender, ev) =>
                    {
                        // Pops the alert dialog that was pushed on top of this page.
                        navigator.Pop();
                    };

                    Button buttonContinue = new Button
                    {
                        Text = ISEDefaultNUI.Resource.Resources.IDS_ST_SK_OK,
                        Size = new Size(window.Size.Width / 3, window.Size.Height / 13, 0)
                    };
                    buttonContinue.Clicked += (sender, ev) =>
                    {
                        // Reset defaults are written and read back before the enabled languages
                        // and the selected language are passed to LanguageManager, so it gets the
                        // values now stored.
                        IseConfig.Instance.ResetIseConfig();
                        IseConfig.Instance.WriteIseConfig();
                        IseConfig.Instance.ReadIseConfig();
                        LanguageManager.Instance.SetEnabledLanguages(IseConfig.Instance.EnabledLanguages);
                        LanguageManager.Instance.SelectLanguage(LanguageManager.Instance.GetLanguageInfo(IseConfig.Instance.SelectedLanguage));
                        // Every page is removed and one fresh settings page is pushed, so no stale
                        // page keeps the old switch states.
                        navigator.RemoveAll();

                        KeyboardSettingPage page = new KeyboardSettingPage(navigator);
                        navigator.Push(page);
                    };

                    ShowAlertDialog( // Ask the user to confirm resetting the settings.
                                    ISEDefaultNUI.Resource.Resources.IDS_IME_OPT_ATTENTION,
                                    ISEDefaultNUI.Resource.Resources.IDS_IME_BODY_KEYPAD_SETTINGS_WILL_BE_RESET_CONTINUE_Q,
                                    buttonCancel, buttonContinue);
                }
                return true;
            };
            scrolling.Add(resetSettings);

            BackKeyPressed += (object source, EventArgs args) =>
            {
                // With a dialog on top, the back key only closes the dialog; otherwise it leaves
                // the settings.
                if (navigator.PageCount > 1) navigator.Pop();
                else GoBack();
            };

        }

        /// <summary>
        /// This method call when switch box changes state to on/off.
        /// Via inner switch handles which option selected by user.
        /// It is EventHandler method to run in this page only.
        /// </summary>
        /// <param name="sender">sender of event</param>
        /// <param name="e">instance of SwitchEventArgs</param>
        private void OnSwitchChanged(object sender, SwitchEventArgs e)
        {
            // An ID not listed here changes nothing but the config is still written.
            switch (e.Name)
            {
                case "AutoCapitalise":
                    IseConfig.Instance.AutoCapitalise = e.Value;
                    break;

                case "AutoPunctuate":
                    IseConfig.Instance.AutoPunctuate = e.Value;
                    break;

                case "Sound":
                    IseConfig.Instance.SoundOn = e.Value;
                    break;

                case "PredictionOn":
                    IseConfig.Instance.PredictionOn = e.Value;
                    break;

                case "PreviewOn":
                    IseConfig.Instance.PreviewOn = e.Value;
                    break;

            }
            // Every change is saved at once, so there is no separate save step when leaving the
            // page.
            IseConfig.Instance.WriteIseConfig();
        }

        /// <summary>
        /// This method generate alert dialog to display.
        /// It uses AlertDialog to create alert dialog.
        /// Once dialog instance created it uses push method to show.
        /// </summary>
        /// <param name="title">title of alert dialog</param>
        /// <param name="message">message to show</param>
        /// <param name="actions">array of two views to show on alert dialog</param>
        private void ShowAlertDialog(string title, string message, params View[] actions)
        {
            AlertDialog rootView = new AlertDialog
            {
                Title = title,
                Message = message,
                Actions = actions,
                BackgroundColor = Color.White,
                Size = new Size(window.Size.Width, window.Size.Height / 3, 0)
            };
            DialogPage dialog = new DialogPage()
            {
                Content = rootView,
                EnableDismissOnScrim = false,
                Size = new Size(window.Size.Width, window.Size.Height, 0),
                Position = new Position(0, 0, 0)
            };
            // The content and title areas are stretched to the dialog's width after it is built.
            rootView.Content.WidthResizePolicy = ResizePolicyType.FillToParent;
            rootView.TitleContent.WidthResizePolicy = ResizePolicyType.FillToParent;
            navigator.Push(dialog);
        }

        /// <summary>
        /// This method create white panel with setting group name.
        /// </summary>
        /// <param name="name">name to show in panel</param>
        /// <param name="parentView">view holding panel</param>
        private void CreateSettingName(string name, View parentView)
        {
            View greenStrip = new View()
            {
                Size = new Size(window.Size.Width, 0.15f),
                BackgroundColor = new Color(0.23f, 0.72f, 0.8f, 1f),
            };
            parentView.Add(greenStrip);

            View whitePanel = new View()
            {
                Size = new Size(window.Size.Width, window.Size.Height / 20),
                BackgroundColor = Color.White,
            };
            parentView.Add(whitePanel);

            TextLabel text = new TextLabel()
            {
                Size = whitePanel.Size,
                Text = name,
                TextColor = new Color(0.23f, 0.72f, 0.8f, 1f),
                VerticalAlignment = VerticalAlignment.Center,
                Padding = new Tizen.NUI.Extents((ushort)Convert.ToInt16(window.Size.Width / 25), 0, 0, 0),
                PointSize = 8f
            };
            whitePanel.Add(text);
        }

        /// <summary>
        /// This method go back to parent page.
        /// </summary>
        private void GoBack()
        {
            //Show SCL
            navigator.Pop();
            // A new SCL page is created so that setting changes take effect on return.
            LanguageInfo info = LanguageManager.Instance.GetLanguageInfo(LanguageManager.Instance.GetCurrentLanguage());

            SCLNUI page = new SCLNUI(navigator);
            // Updates are held while input mode, sublayout and the language text are set, then
            // released together.
            page.SetUpdatePending(true);
            page.SetInputMode(info.SelectedInputMode);
            page.SetCurrentSublayout("DEFAULT");
            // "_LANGUAGE_" in the layout is replaced with the current language's display name.
            page.SetStringSubstitution("_LANGUAGE_", info.DisplayName);
            page.SetUpdatePending(false);
            navigator.Push(page);
        }

        /// <summary>
        /// Dispose the page.
        /// </summary>
        /// <param name="type">Dispose() or ~Dispose().</param>
        protected override void Dispose(DisposeTypes type)
        {
            base.Dispose(type);
        }

    }

}
