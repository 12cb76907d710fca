/*
 * Checks the NavigationView helpers on plain WinForms controls. NavigationButtons gives only the
 * last highlighted button the highlight colour, and NavigationControl brings a page to the front
 * of the panel and fills it with that page, doing nothing for an index past its list.
 */
using NavigationView;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace EInvoice.Tests
{
    public class NavigationViewTests
    {
        [Fact]
        public void Highlight_ColoursTheSelectedButtonAndResetsTheOthers()
        {
            var first = new Button();
            var second = new Button();
            var buttons = new NavigationButtons(new List<Button> { first, second }, Color.Gray, Color.Blue);

            buttons.Highlight(first);
            // Highlighting second after first checks that first goes back to Gray, the first
            // colour the constructor takes, while second gets Blue.
            buttons.Highlight(second);

            Assert.Equal(Color.Gray, first.BackColor);
            Assert.Equal(Color.Blue, second.BackColor);
        }

        [Fact]
        public void Display_BringsTheControlToTheFrontAndIgnoresIndexesPastTheCount()
        {
            var panel = new Panel();
            var pages = new List<UserControl> { new UserControl(), new UserControl() };
            var navigation = new NavigationControl(pages, panel);

            navigation.Display(0);
            Assert.Equal(0, panel.Controls.GetChildIndex(pages[0]));
            Assert.Equal(DockStyle.Fill, pages[0].Dock);

            // Index 2 equals the page count of two, so it is past the end; page 0 must stay in
            // front, at child index 0, and no exception may escape.
            navigation.Display(2);
            Assert.Equal(0, panel.Controls.GetChildIndex(pages[0]));
        }
    }
}
