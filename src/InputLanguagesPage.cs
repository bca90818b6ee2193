using System;
using System.Collections.Generic;
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Components;

namespace ISEDefaultNUI
{
    /// <summary>
    /// This page lets the user choose the enabled input languages.
    /// Going back from it opens the KeyboardSettingPage.
    /// </summary>
    internal class InputLanguagesPage : Tizen.NUI.Components.Page
    {
        /// <summary>
        /// The window instance.
        /// </summary>
        private Window window = Window.Instance;

        /// <summary>
        /// This timer hides the dialog.
        /// </summary>
        private Timer hideTimer = new Timer(3000);

        /// <summary>
        /// The navigator holds this page.
        /// </summary>
        private Navigator navigator = null;

        /// <summary>
        /// This var after switch state change action so it prevent again switch changed action.
        /// </summary>
        private bool eventHandlerEnabled = true;

        /// <summary>
        /// Resource directory path + image/setting/.
        /// </summary>
        private static string ImageURL = Tizen.Applications.Application.Current.DirectoryInfo.Resource + "image/setting/";

        /// <summary>
        /// Constructor of InputLanguagesPage.
        /// </summary>
        public InputLanguagesPage(Navigator Navigator)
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
            { //topLayout is holder of back button.
                Size = new Size(window.Size.Width, window.Size.Height / 10),
                BackgroundColor = new Color(0.23f, 0.72f, 0.8f, 1f),
            };
            scrolling.Add(topLayout);

            //Button back create and attach event to go back action.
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
                // The dimmed background is set on every touch state and is never cleared here; the
                // page is replaced on release anyway.
                backButton.BackgroundColor = new Vector4(0, 0, 0, 0.2f);
                // Only the release of the first touch point navigates, so pressing and dragging
                // does not leave the page until the finger is lifted.
                if (e.Touch.GetState(0) == PointStateType.Up)
                {
                    GoBack();
                }
                // Returning true consumes the touch so it does not reach views underneath the back
                // button.
                return true;
            };
            topLayout.Add(backButton);

            //Input Language label create.
            TextLabel label = new TextLabel()
            {
                Size = topLayout.Size,
                Text = ISEDefaultNUI.Resource.Resources.IDS_IME_HEADER_INPUT_LANGUAGES,
                TextColor = Color.White,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                PointSize = 12f
            };
            topLayout.Add(label);

            // Each language row is one eighth of the window height, so a window 800 high gives
            // rows 100 high.
            Size optionItemSize = new Size(window.Size.Width, window.Size.Height / 8);
            // Keys run from 0 to GetLanguagesNum() - 1, matching the index passed to
            // GetLanguageInfo.
            Dictionary<int, OptionView> optionView = new Dictionary<int, OptionView>(); //first panel containts input languages.
            for (int i = 0; i < LanguageManager.Instance.GetLanguagesNum(); i++)
            {
                optionView.Add(i, new OptionView(optionItemSize, LanguageManager.Instance.GetLanguageInfo(i).DisplayName));
                // The ID is the language Name, not its DisplayName; OnSwitchChanged compares
                // e.Name against the enabled list, which holds these names.
                optionView[i].ID = LanguageManager.Instance.GetLanguageInfo(i).Name;
                // The switch starts in the language's current Enabled state, so the page reflects
                // the stored selection when opened.
                optionView[i].CreateSwitch(LanguageManager.Instance.GetLanguageInfo(i).Enabled);
                // Bind the 'OnSwitchChanged' event handler with Switch.
                optionView[i].SetSwitchEventHandler(OnSwitchChanged);
                scrolling.Add(optionView[i]);
            }

            //Handle back key.
            BackKeyPressed += (object source, EventArgs args) =>
            {
                // While the warning dialog is up, its timer is running and the back key is
                // ignored, so the dialog is popped by the timer rather than by GoBack.
                if (!hideTimer.IsRunning()) GoBack();
            };


        }

        /// <summary>
        /// This shows dialog about message and delete it.
        /// It shows message in dialog area.
        /// </summary>
        /// <param name="message">message to show in dialog area</param>
        private void ShowDialog(string message, uint duration)
        {

            // The dialog page covers the whole window with scrim dismissal off, so touches cannot
            // close it; only OnHideTimer pops it.
            DialogPage dialog = new DialogPage()
            {
                EnableDismissOnScrim = false,
                Size = new Size(window.Size.Width, window.Size.Height, 0),
                Position = new Position(0, 0, 0)
            };

            // Set Dialog UI
            View dialogLayout = new View()
            {
                BackgroundColor = Color.White,
                Size = new Size(window.Size.Width, window.Size.Height / 8),
                Position = new Position(0, window.Size.Height - ((window.Size.Height / 8)), 0),
            };

            TextLabel dialogLabel = new TextLabel
            {
                Size = dialogLayout.Size,
                Text = message,
                TextColor = Color.Black,
                PointSize = 11f,
                MultiLine = true,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            dialogLayout.Add(dialogLabel);

            dialog.Add(dialogLayout);

            // The dialog is pushed on top of this page; OnHideTimer later pops exactly this one
            // page.
            navigator.Push(dialog);

            // Restarting the timer gives a second warning its full three seconds instead of the
            // remainder of the first.
            hideTimer?.Stop();
            // Removing before adding keeps a single OnHideTimer subscription however many times a
            // dialog is shown; without it each call would add another handler and pop several
            // pages per tick.
            hideTimer.Tick -= OnHideTimer;
            hideTimer.Tick += OnHideTimer;
            // The timer was created with 3000 ms; the duration argument does not change it.
            hideTimer.Start();

        }

        /// <summary>
        /// This method hide shows dialog and stop timer.
        /// </summary>
        /// <param name="source">event sender</param>
        /// <param name="e">event</param>
        /// <returns>bool</returns>
        private bool OnHideTimer(object source, Timer.TickEventArgs e)
        {
            // The timer is stopped before popping so it fires once per dialog even though the
            // handler returns true.
            hideTimer.Stop();
            navigator.Pop();
            return true;
        }

        // Bind the 'OnSwitchChanged' event handler with Switch.
        // This method is executed when the switch is pressed.
        /// <summary>
        /// This event handler executes when switch on.
        /// It activate language user set.
        /// </summary>
        private void OnSwitchChanged(object sender, SwitchEventArgs e)
        {
            // Setting IsSelected below raises this handler again; the flag makes that one
            // re-entrant call return without acting and re-arms the handler.
            if (eventHandlerEnabled == false)
            {
                eventHandlerEnabled = true;
                return;
            }
            // The current enabled list is edited and then written back both to LanguageManager and
            // to the stored config so the two stay in step.
            List<string> enabledLanguages = LanguageManager.Instance.GetEnabledLanguages();
            // Input modes of the enabled languages.
            if (e.Value == true)
            {
                // Add if the language name does not exist in the enabled languages list
                // and the list length is satisfied the condition.
                if (enabledLanguages.Find(x => x == e.Name) == null && enabledLanguages.Count < 4)
                {
                    enabledLanguages.Add(e.Name);
                    LanguageManager.Instance.SetEnabledLanguages(enabledLanguages);
                    IseConfig.Instance.EnabledLanguages = enabledLanguages;
                    IseConfig.Instance.WriteIseConfig();
                }
                else // Show a warning message about Maximum number of languages.
                {
                    // The flag must be cleared before IsSelected is changed, because that change
                    // triggers this handler at once.
                    eventHandlerEnabled = false;
                    (sender as Switch).IsSelected = false;
                    string txt = ISEDefaultNUI.Resource.Resources.IDS_IME_POP_MAXIMUM_NUMBER_OF_SUPPORTED_LANGUAGES_HPD_REACHED;
                    // The "(%d)" placeholder in the resource text is replaced with the limit of
                    // four.
                    txt = txt.Replace("(%d)", 4.ToString());
                    ShowDialog(txt, 3000);
                }
            }
            else
            {
                // Remove if the language name is in the enabled languages list.
                // Don't allow to lose every enabled languages.
                if (enabledLanguages.Find(x => x == e.Name) != null && enabledLanguages.Count > 1)
                {
                    // When the current language is the one being disabled, the next language is
                    // selected before the list shrinks; otherwise the current language stays. The
                    // chosen language is also saved as SelectedLanguage.
                    LanguageInfo nextLang = e.Name == LanguageManager.Instance.GetCurrentLanguage()
                        ? LanguageManager.Instance.GetNextLanguage()
                        : LanguageManager.Instance.GetLanguageInfo(LanguageManager.Instance.GetCurrentLanguage());
                    LanguageManager.Instance.SelectLanguage(nextLang);
                    enabledLanguages.Remove(e.Name);
                    LanguageManager.Instance.SetEnabledLanguages(enabledLanguages);
                    IseConfig.Instance.EnabledLanguages = enabledLanguages;
                    IseConfig.Instance.SelectedLanguage = nextLang.Name;
                    IseConfig.Instance.WriteIseConfig();
                }
                else // Show a warning message when all languages seleting are removed.
                {
                    // Turning the switch back on triggers this handler again, which the cleared
                    // flag absorbs.
                    eventHandlerEnabled = false;
                    (sender as Switch).IsSelected = true;
                    ShowDialog(ISEDefaultNUI.Resource.Resources.IDS_IME_BODY_YOU_MUST_SELECT_AT_LEAST_ONE_LANGUAGE_IN_KEYBOARD_SETTINGS, 3000);
                }
            }
        }

        /// <summary>
        /// Go back to the previous page.
        /// </summary>
        private void GoBack()
        {
            // This page is popped and a new KeyboardSettingPage is built, so that page lists the
            // enabled languages as they are now.
            navigator.Pop();
            // When user go back to the keyboard page from this page, load new KeyboardSettingPage.
            KeyboardSettingPage page = new KeyboardSettingPage(navigator);
            navigator.Push(page);
        }

        /// <summary>
        /// Dispose the page.
        /// </summary>
        /// <param name="type">Dispose() or ~Dispose().</param>
        protected override void Dispose(DisposeTypes type)
        {
            if (type == DisposeTypes.Explicit)
            {
                // The warning dialog's timer is stopped and released with the page.
                hideTimer.Stop();
                hideTimer.Tick -= OnHideTimer;
                hideTimer.Dispose();
            }
            base.Dispose(type);
        }

    }
}
