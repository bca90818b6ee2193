using System.Collections.Generic;
using Tizen.NUI;
using Tizen.NUI.BaseComponents;

namespace ISEDefaultNUI
{
    /**
     * @brief A custom popup window widget that displays image and text composition.
     * @details This class maintains a popup window view that can contain one or more images and text messages.
     *          The popup stays visible until Hide() is called, which removes and disposes its views.
     *          The popup window keeps a window Type, which defaults to a popup type.
     */
    public class PopupWindow
    {
        private static PopupWindow instance;
        private List<ImageView> imageList;
        private List<TextLabel> labelList;
        /// <summary>
        /// This flag records Show and Hide calls only. It is not derived from the lists.
        /// </summary>
        private bool isShowing;
        private WindowAttribute.WindowType type;

        /**
         * @brief Private constructor for the PopupWindow class.
         * @details Initializes the popup window and creates empty lists to store image views and text labels
         *          that compose the popup content. Sets the popup to not showing initially.
         * @note This constructor is private to enforce the singleton pattern - use Instance property instead.
         */
        private PopupWindow()
        {
            imageList = new List<ImageView>();
            labelList = new List<TextLabel>();
            isShowing = false;
            // Popup stays the type until the Type setter assigns another value.
            type = WindowAttribute.WindowType.Popup;
        }

        /**
         * @brief Gets the singleton instance of PopupWindow.
         * @details Creates a new instance if one doesn't exist, otherwise returns the existing instance.
         * @return The singleton PopupWindow instance
         */
        public static PopupWindow Instance
        {
            get
            {
                if (instance == null)
                    instance = new PopupWindow();
                return instance;
            }
        }

        public WindowAttribute.WindowType Type
        {
            get => type;
            set
            {
                // The value is only stored. Changing it does not affect views already added to a
                // parent.
                type = value;
            }
        }

        /**
         * @brief Shows the popup window with its content elements.
         * @details Sets the showing flag to true and adds all registered images and text labels to the parent view.
         * @param[in] parent The view to which the popup elements will be added
         */
        public void Show(View parent)
        {
            // The flag is set even when nothing is registered, so IsShowing can be true for an
            // empty popup.
            isShowing = true;
            imageList.ForEach(image => parent.Add(image));
            labelList.ForEach(label => parent.Add(label));
        }

        /**
         * @brief Hides the popup window and disposes of its resources.
         * @details Sets the showing flag to false, unparents all image views and text labels from their parent view,
         *          disposes of their native resources, and clears the lists. After calling this method,
         *          the popup window will need to be repopulated with new images and labels.
         */
        public void Hide()
        {
            // The flag is cleared even if Show was never called. On empty lists, Hide only resets
            // it.
            isShowing = false;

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

            // The disposed views are dropped from the lists. Callers must register new views
            // before the next Show.
            labelList.Clear();
            imageList.Clear();
        }

        /**
         * @brief Adds an ImageView to the popup window.
         * @details Registers an image view to be displayed in the popup window when Show() is called.
         * @param[in] imageView The image view to add to the popup window
         */
        public void AddImage(ImageView imageView)
        {
            imageList.Add(imageView);
        }

        /**
         * @brief Adds a TextLabel to the popup window.
         * @details Registers a text label to be displayed in the popup window when Show() is called.
         * @param[in] textLabel The text label to add to the popup window
         */
        public void AddLabel(TextLabel textLabel)
        {
            labelList.Add(textLabel);
        }

        /**
         * @brief Checks if the popup window contains any images or labels.
         * @details Returns true if at least one image view or text label has been added to the window.
         * @return true if the window contains at least one image or label, false otherwise
         */
        public bool IsExists()
        {
            // This can be true before Show, because items are registered before they are added to
            // a parent.
            if (imageList.Count != 0 || labelList.Count != 0)
                return true;
            else
                return false;
        }

        /**
         * @brief Checks if the popup window is currently being shown.
         * @details Returns true if Show() has been called and Hide() has not been called yet.
         * @return true if the popup window is currently shown, false otherwise
         */
        public bool IsShowing()
        {
            return isShowing;
        }
    }
}
