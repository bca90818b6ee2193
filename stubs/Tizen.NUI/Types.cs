// Stands in for Tizen.NUI: the value types, the window and the timer, without a renderer.
using System;
using System.Collections.Generic;
using System.Linq;
using Tizen.NUI.Components;

namespace Tizen.NUI
{
    /// <summary>
    /// A width and height; the depth is not drawn.
    /// </summary>
    public class Size
    {
        public Size(float width, float height, float depth = 0)
        {
            Width = width;
            Height = height;
        }

        public Size(Size size) : this(size.Width, size.Height)
        {
        }

        public float Width { get; }

        public float Height { get; }
    }

    /// <summary>
    /// A place within the parent; nothing is drawn, so it is not kept.
    /// </summary>
    public class Position
    {
        public Position(float x, float y, float z = 0)
        {
        }
    }

    /// <summary>
    /// A point of a view that its position refers to.
    /// </summary>
    public class PivotPoint
    {
        public static readonly PivotPoint CenterLeft = new PivotPoint();
    }

    /// <summary>
    /// A point of the parent that a view's position starts from.
    /// </summary>
    public class ParentOrigin
    {
        public static readonly ParentOrigin CenterLeft = new ParentOrigin();
    }

    /// <summary>
    /// Four values, such as red, green, blue and alpha; nothing is drawn, so they are not kept.
    /// </summary>
    public class Vector4
    {
        public Vector4(float x, float y, float z, float w)
        {
        }
    }

    /// <summary>
    /// A colour.
    /// </summary>
    public class Color : Vector4
    {
        public static readonly Color White = new Color(1, 1, 1, 1);

        public static readonly Color Black = new Color(0, 0, 0, 1);

        public Color(float r, float g, float b, float a) : base(r, g, b, a)
        {
        }
    }

    /// <summary>
    /// Space around a view's content.
    /// </summary>
    public class Extents
    {
        public Extents(ushort start, ushort end, ushort top, ushort bottom)
        {
        }
    }

    public enum VerticalAlignment
    {
        Center
    }

    public enum HorizontalAlignment
    {
        Center
    }

    public enum ResizePolicyType
    {
        FillToParent
    }

    public enum PointStateType
    {
        Down,
        Up
    }

    public enum DisposeTypes
    {
        Explicit
    }

    /// <summary>
    /// Lays the children out in a line.
    /// </summary>
    public class LinearLayout
    {
        public enum Orientation
        {
            Vertical
        }

        public Orientation LinearOrientation { get; set; }
    }

    /// <summary>
    /// One touch on the screen.
    /// </summary>
    public class Touch
    {
        private readonly PointStateType state;

        internal Touch(PointStateType state)
        {
            this.state = state;
        }

        /// <summary>
        /// The state of the touch point at index; the host touches with one point.
        /// </summary>
        public PointStateType GetState(uint index)
        {
            return state;
        }
    }

    /// <summary>
    /// The one window, 720 x 1280, with one navigator.
    /// </summary>
    public class Window
    {
        private readonly Navigator navigator = new Navigator();

        public static Window Instance { get; internal set; } = new Window();

        public Size Size { get; } = new Size(720, 1280);

        public Navigator GetDefaultNavigator()
        {
            return navigator;
        }
    }

    /// <summary>
    /// Raises Tick each time its interval passes on the host's clock, while the handler returns true.
    /// </summary>
    public class Timer
    {
        private static readonly List<Timer> running = new List<Timer>();
        private static long now;
        private readonly uint interval;
        private long due;

        public Timer(uint milliSecond)
        {
            interval = milliSecond;
        }

        public event Func<object, TickEventArgs, bool> Tick;

        public void Start()
        {
            due = now + interval;
            if (!running.Contains(this))
            {
                running.Add(this);
            }
        }

        public void Stop()
        {
            running.Remove(this);
        }

        public bool IsRunning()
        {
            return running.Contains(this);
        }

        /// <summary>
        /// Stops the timer; there is no native timer to release.
        /// </summary>
        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// Advances the clock, firing the timers that come due in order.
        /// </summary>
        internal static void Advance(uint milliseconds)
        {
            long end = now + milliseconds;
            Timer next;
            while ((next = running.Where(timer => timer.due <= end).OrderBy(timer => timer.due).FirstOrDefault()) != null)
            {
                now = next.due;
                if (next.Tick?.Invoke(next, new TickEventArgs()) == true)
                {
                    next.due = now + next.interval;
                }
                else
                {
                    next.Stop();
                }
            }
            now = end;
        }

        public class TickEventArgs : EventArgs
        {
        }
    }
}
