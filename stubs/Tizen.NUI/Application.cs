// Stands in for Tizen.NUI and Tizen.Applications: the application, its folders and the headless
// host that prints the screen as text and takes host commands.
using System;
using System.IO;
using System.Linq;
using System.Text;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Components;

namespace Tizen.Applications
{
    /// <summary>
    /// The running application.
    /// </summary>
    public class Application
    {
        /// <summary>
        /// The application that runs now.
        /// </summary>
        public static Application Current { get; protected set; }

        /// <summary>
        /// The application's folders.
        /// </summary>
        public DirectoryInfo DirectoryInfo { get; } = new DirectoryInfo();
    }

    /// <summary>
    /// The application's folders, beside the program.
    /// </summary>
    public class DirectoryInfo
    {
        /// <summary>
        /// The program's folder + res/.
        /// </summary>
        public string Resource => AppContext.BaseDirectory + "res/";

        /// <summary>
        /// The program's folder + data/, made when missing.
        /// </summary>
        public string Data => Directory.CreateDirectory(AppContext.BaseDirectory + "data").FullName + "/";
    }
}

namespace Tizen.NUI
{
    /// <summary>
    /// The headless host: prints the navigator's top page and takes tap, switch, back and wait.
    /// </summary>
    public class NUIApplication : Tizen.Applications.Application
    {
        /// <summary>
        /// Starts the program, then runs the commands of standard input until it ends.
        /// </summary>
        public void Run(string[] args)
        {
            Console.WriteLine(Start());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine(Execute(line));
            }
        }

        /// <summary>
        /// Sets this application current on a new window, calls OnCreate and returns the screen.
        /// </summary>
        public string Start()
        {
            Current = this;
            Window.Instance = new Window();
            OnCreate();
            return Screen();
        }

        /// <summary>
        /// Called once at the start.
        /// </summary>
        protected virtual void OnCreate()
        {
        }

        /// <summary>
        /// Runs one host command and returns the screen, or one line saying why nothing changed.
        /// </summary>
        public string Execute(string command)
        {
            string[] words = command.Trim().Split(' ', 2);
            string text = words.Length > 1 ? words[1] : "";
            Page top = Window.Instance.GetDefaultNavigator().Pages.LastOrDefault();
            switch (words[0])
            {
                case "tap":
                    View view = Find(top, text);
                    if (view == null)
                    {
                        return "nothing on the screen shows " + text;
                    }
                    view.Tap();
                    break;
                case "switch":
                    Switch row = Find(top, text)?.Parent?.Children.OfType<Switch>().FirstOrDefault();
                    if (row == null)
                    {
                        return "no row with a switch shows " + text;
                    }
                    row.IsSelected = !row.IsSelected;
                    break;
                case "back":
                    Window.Instance.GetDefaultNavigator().Pages.LastOrDefault(page => !(page is DialogPage))?.PressBackKey();
                    break;
                case "wait" when uint.TryParse(text, out uint milliseconds):
                    Timer.Advance(milliseconds);
                    break;
                default:
                    return "unknown command: " + command;
            }
            return Screen();
        }

        private static View Find(View view, string text)
        {
            if (view == null || view.Shown == text)
            {
                return view;
            }
            return view.Children.Select(child => Find(child, text)).FirstOrDefault(found => found != null);
        }

        private static string Screen()
        {
            StringBuilder screen = new StringBuilder();
            Print(Window.Instance.GetDefaultNavigator().Pages.LastOrDefault(), "", screen);
            return screen.ToString();
        }

        private static void Print(View view, string indent, StringBuilder screen)
        {
            if (view == null)
            {
                return;
            }
            string line = view is Switch toggle ? (toggle.IsSelected ? "(on)" : "(off)") : view is Button ? "[" + view.Shown + "]" : view.Shown;
            if (line != null)
            {
                screen.AppendLine(indent + line);
            }
            view.Children.ForEach(child => Print(child, indent + "  ", screen));
        }
    }
}
