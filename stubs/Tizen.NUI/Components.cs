// Stands in for Tizen.NUI.Components: pages, the navigator, dialogs, buttons and switches.
using System;
using System.Collections.Generic;
using System.Linq;
using Tizen.NUI.BaseComponents;

namespace Tizen.NUI.Components
{
    /// <summary>
    /// A page of the navigator.
    /// </summary>
    public class Page : View
    {
        public event EventHandler BackKeyPressed;

        internal void PressBackKey()
        {
            BackKeyPressed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A page that shows its content over the pages under it.
    /// </summary>
    public class DialogPage : Page
    {
        public bool EnableDismissOnScrim { get; set; }

        public View Content
        {
            set => Add(value);
        }
    }

    /// <summary>
    /// A dialog that shows its title, message and actions.
    /// </summary>
    public class AlertDialog : View
    {
        private readonly TextLabel title = new TextLabel();
        private readonly TextLabel message = new TextLabel();

        public AlertDialog()
        {
            Add(title);
            Add(message);
        }

        public string Title
        {
            set => title.Text = value;
        }

        public string Message
        {
            set => message.Text = value;
        }

        public IEnumerable<View> Actions
        {
            set => value.ToList().ForEach(Add);
        }

        public View TitleContent => title;

        public View Content => message;
    }

    /// <summary>
    /// The stack of pages; the top one is on the screen.
    /// </summary>
    public class Navigator
    {
        internal List<Page> Pages { get; } = new List<Page>();

        public int PageCount => Pages.Count;

        public void Push(Page page)
        {
            Pages.Add(page);
        }

        /// <summary>
        /// Takes the top page off and returns it; throws when there is none.
        /// </summary>
        public Page Pop()
        {
            if (Pages.Count == 0)
            {
                throw new InvalidOperationException("There is no page in the navigator.");
            }
            Page top = Pages.Last();
            Pages.Remove(top);
            return top;
        }

        public void RemoveAll()
        {
            Pages.Clear();
        }
    }

    /// <summary>
    /// A view whose content scrolls.
    /// </summary>
    public class ScrollableBase : View
    {
        public enum Direction
        {
            Vertical
        }

        public Direction ScrollingDirection { get; set; }
    }

    /// <summary>
    /// A button; a tap raises Clicked.
    /// </summary>
    public class Button : View
    {
        public string Text { get; set; }

        public event EventHandler Clicked;

        internal override string Shown => Text;

        internal override void Tap()
        {
            base.Tap();
            Clicked?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A switch; every change of IsSelected raises SelectedChanged at once.
    /// </summary>
    public class Switch : Button
    {
        private bool isSelected;

        public event EventHandler SelectedChanged;

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                SelectedChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
