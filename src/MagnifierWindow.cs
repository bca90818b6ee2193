using System.Collections.Generic;
using Tizen.NUI;
using Tizen.NUI.BaseComponents;

namespace ISEDefaultNUI
{
    /**
     * @brief The MagnifierWindow class provides a custom widget for magnifying and previewing UI elements.
     * @details This class displays a preview window that appears when a user touches a button or key,
     *          allowing them to see the content before actual input occurs. The preview window automatically
     *          hides after 300ms, providing a temporary visual feedback mechanism. This is commonly used
     *          in keyboard input applications to help users verify key presses before committing to input.
     */
    public class MagnifierWindow
    {
        private static MagnifierWindow instance;
        private Timer timer;
        private List<ImageView> imageList;
        private List<TextLabel> labelList;
        private WindowAttribute.Position position;

        /**
         * @brief Private constructor for the MagnifierWindow class.
         * @details Initializes the magnifier window with a 300ms timer that controls auto-hide behavior.
         *          The timer is configured to trigger the TimerTick event handler when it expires.
         *          Creates empty lists to store image views and text labels that compose the preview.
         * @note This constructor is private to enforce the singleton pattern - use Instance property instead.
         */
        private MagnifierWindow()
        {
            // The interval is in milliseconds. TimerTick returns true, so the timer keeps
            // repeating every 300 ms until Stop is called; it does not fire only once.
            timer = new Timer(300);
            timer.Tick += TimerTick;
            imageList = new List<ImageView>();
            labelList = new List<TextLabel>();
        }

        /**
         * @brief Timer tick event handler that automatically hides the window.
         * @details Called when the 300ms timer expires. Checks if the window contains any
         *          elements and calls Hide() if so. Returns true to continue the timer.
         * @param[in] source The object that raised the tick event
         * @param[in] e The event arguments for the timer tick
         * @return true to continue the timer, false to stop it
         */
        private bool TimerTick(object source, Timer.TickEventArgs e)
        {
            // With nothing registered, a tick does nothing and the timer keeps repeating. With
            // items registered, Hide stops the timer.
            if (IsExists())
                Hide();
            return true;
        }

        /**
         * @brief Gets the singleton instance of MagnifierWindow.
         * @details Creates a new instance if one doesn't exist, otherwise returns the existing instance.
         * @return The singleton MagnifierWindow instance
         */
        public static MagnifierWindow Instance
        {
            get
            {
                // The instance is created on first access. Every caller shares it and its image
                // and label lists.
                if (instance == null)
                    instance = new MagnifierWindow();
                return instance;
            }
        }

        /**
         * @brief Shows the magnifier window with its content elements.
         * @details Adds all registered images and text labels to the parent view and starts
         *          the 300ms timer. The timer will automatically hide the window after 300ms.
         *          If called again before the timer expires, the timer restarts from zero.
         * @param[in] parent The view to which the preview elements will be added
         */
        public void Show(View parent)
        {
            // The lists are not cleared here, so the items stay registered until Hide.
            imageList.ForEach(image => parent.Add(image));
            labelList.ForEach(label => parent.Add(label));
            timer.Start();
        }

        /**
         * @brief Hides the magnifier window and disposes of its resources.
         * @details Stops the auto-hide timer, unparents all image views and text labels from their
         *          parent view, disposes of their native resources, and clears the lists. After calling
         *          this method, the window will need to be repopulated with new images and labels.
         */
        public void Hide()
        {
            // Hide takes ownership of every registered view and disposes it. Callers must add new
            // views before the next Show.
            timer.Stop();

            /// Dispose Labels
            labelList.ForEach(label =>
            {
                // Each view is detached from its parent before its native object is released.
                label.Unparent();
                label.Dispose();
            });

            /// Dispose Images
            imageList.ForEach(image =>
            {
                image.Unparent();
                image.Dispose();
            });

            // The lists are cleared only after disposal. IsExists then returns false, so later
            // ticks leave the parent alone.
            labelList.Clear();
            imageList.Clear();
        }

        public void SetPosition(WindowAttribute.Position newPosition)
        {
            // This value is only stored. Nothing in this class reads it to place the views.
            position = newPosition;
        }

        public WindowAttribute.Position GetPosition()
        {
            return position;
        }

        /**
         * @brief Adds an ImageView to the magnifier window.
         * @details Registers an image view to be displayed in the preview window when Show() is called.
         *          Images are displayed in the order they were added to the list.
         * @param[in] imageView The image view to add to the preview window
         */
        public void AddImage(ImageView imageView)
        {
            imageList.Add(imageView);
        }

        /**
         * @brief Adds a TextLabel to the magnifier window.
         * @details Registers a text label to be displayed in the preview window when Show() is called.
         *          Labels are displayed in the order they were added to the list.
         * @param[in] textLabel The text label to add to the preview window
         */
        public void AddLabel(TextLabel textLabel)
        {
            labelList.Add(textLabel);
        }

        /**
         * @brief Checks if the magnifier window contains any images or labels.
         * @details Returns true if at least one image view or text label has been added to the window.
         * @return true if the window contains at least one image or label, false otherwise
         */
        public bool IsExists()
        {
            // This counts registered items, not whether they are attached to a parent.
            if (imageList.Count != 0 || labelList.Count != 0)
                return true;
            else
                return false;
        }

        /**
         * @brief Checks if the auto-hide timer is currently running.
         * @details Returns true if the 300ms timer is currently active, false otherwise.
         * @return true if the timer is running, false if it's stopped
         */
        public bool IsRunning()
        {
            // This is also true while the timer keeps ticking with empty lists after Show, since
            // only Hide stops it.
            return timer.IsRunning();
        }
    }
}
