using NavigationView;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NavigationView.Example
{
    /// <summary>
    /// Example: two buttons, two user controls; a click highlights its button and displays its control.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            var form = new Form { Text = "NavigationView example", Width = 400, Height = 300 };
            var first = new Button { Text = "First", Left = 10, Top = 10 };
            var second = new Button { Text = "Second", Left = 100, Top = 10 };
            var panel = new Panel { Left = 10, Top = 50, Width = 360, Height = 200 };
            form.Controls.AddRange(new Control[] { first, second, panel });

            var pages = new List<UserControl>();
            foreach (string name in new[] { "First page", "Second page" })
            {
                var page = new UserControl();
                page.Controls.Add(new Label { Text = name, AutoSize = true });
                pages.Add(page);
            }

            // Buttons and pages match by position, so the index given to Display must be the
            // clicked button's place in the list.
            var buttons = new NavigationButtons(new List<Button> { first, second }, Color.LightGray, Color.SteelBlue);
            var navigation = new NavigationControl(pages, panel);
            first.Click += (s, e) => { buttons.Highlight(first); navigation.Display(0); };
            second.Click += (s, e) => { buttons.Highlight(second); navigation.Display(1); };
            // Set before Application.Run so that the form opens with the first button highlighted
            // and the first page shown.
            buttons.Highlight(first);
            navigation.Display(0);

            Application.Run(form);
        }
    }
}
