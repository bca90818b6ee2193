// Stands in for Tizen.NUI.BaseComponents: views that keep their properties and children.
using System;
using System.Collections.Generic;
using System.IO;

namespace Tizen.NUI.BaseComponents
{
    /// <summary>
    /// A view with its properties and children.
    /// </summary>
    public class View
    {
        internal View Parent { get; private set; }

        public List<View> Children { get; } = new List<View>();

        public Size Size { get; set; }

        public Vector4 BackgroundColor { get; set; }

        public Position Position { get; set; }

        public bool PositionUsesPivotPoint { get; set; }

        public PivotPoint PivotPoint { get; set; }

        public ParentOrigin ParentOrigin { get; set; }

        public LinearLayout Layout { get; set; }

        public Extents Padding { get; set; }

        public ResizePolicyType WidthResizePolicy { get; set; }

        /// <summary>
        /// Raised by a touch; a handler that returns true keeps it from the parent.
        /// </summary>
        public event Func<object, TouchEventArgs, bool> TouchEvent;

        /// <summary>
        /// What the view shows on the screen, or null.
        /// </summary>
        internal virtual string Shown => null;

        public void Add(View child)
        {
            child.Unparent();
            child.Parent = this;
            Children.Add(child);
        }

        public void Unparent()
        {
            Parent?.Children.Remove(this);
            Parent = null;
        }

        public void Dispose()
        {
            Dispose(DisposeTypes.Explicit);
        }

        protected virtual void Dispose(DisposeTypes type)
        {
        }

        /// <summary>
        /// A tap: Down, then Up, each handed on to the parent while no handler returns true.
        /// </summary>
        internal virtual void Tap()
        {
            foreach (PointStateType state in new[] { PointStateType.Down, PointStateType.Up })
            {
                View view = this;
                while (view != null && view.TouchEvent?.Invoke(view, new TouchEventArgs(state)) != true)
                {
                    view = view.Parent;
                }
            }
        }

        public class TouchEventArgs : EventArgs
        {
            internal TouchEventArgs(PointStateType state)
            {
                Touch = new Touch(state);
            }

            public Touch Touch { get; }
        }
    }

    /// <summary>
    /// A view that shows a text.
    /// </summary>
    public class TextLabel : View
    {
        public string Text { get; set; }

        public Color TextColor { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public float PointSize { get; set; }

        public bool MultiLine { get; set; }

        internal override string Shown => Text;
    }

    /// <summary>
    /// A view that shows an image, by its file name.
    /// </summary>
    public class ImageView : View
    {
        public Color Color { get; set; }

        public string ResourceUrl { get; set; }

        internal override string Shown => Path.GetFileName(ResourceUrl);
    }
}
