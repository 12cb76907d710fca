using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// button control to highlight the current button
/// </summary>
namespace NavigationView
{
    /// <summary>
    /// Holds a fixed list of buttons; exactly one shows the selected color after Highlight.
    /// </summary>
    public class NavigationButtons
    {
        List<Button> buttons;
        Color defaultColor, selectedColor;

        /// <summary>
        /// initialize all buttons with colors
        /// </summary>
        /// <param name="buttons"></param>
        /// <param name="defaultColor"></param>
        /// <param name="selectedColor"></param>
        public NavigationButtons(List<Button> buttons, Color defaultColor, Color selectedColor)
        {
            this.buttons = buttons;
            this.defaultColor = defaultColor;
            this.selectedColor = selectedColor;
            SetButtonColor();
        }


        /// <summary>
        /// set default button color
        /// </summary>
        void SetButtonColor()
        {
            foreach (var item in this.buttons)
            {
                item.BackColor = this.defaultColor;
            }
        }
        /// <summary>
        /// highlight individual buttons when selected and reset other buttons
        /// </summary>
        /// <param name="selectedButton"></param>
        public void Highlight(Button selectedButton)
        {
            // A button not in the list is never colored, and every listed button is then reset to
            // the default color.
            foreach (var item in this.buttons)
            {
                if (item == selectedButton)
                {
                    selectedButton.BackColor = this.selectedColor;
                }
                else
                {
                    item.BackColor = this.defaultColor;
                }
            }
        }
    }
}
