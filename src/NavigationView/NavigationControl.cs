using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
/// <summary>
/// contains list of UserControls for internal navigation 
/// </summary>
namespace NavigationView
{
    /// <summary>
    /// Places all user controls in one panel stacked with Fill docking; showing one means bringing
    /// it to the front.
    /// </summary>
    public class NavigationControl
    {
        List<UserControl> userControlList = new List<UserControl>();
        Panel panel;


        /// <summary>
        /// provide list of user controls and panel
        /// </summary>
        /// <param name="userControlList"></param>
        /// <param name="panel"></param>
        public NavigationControl(List<UserControl> userControlList, Panel panel)
        {
            this.userControlList = userControlList;
            this.panel = panel;
            this.AddUserControls();
        }

        /// <summary>
        /// automatically add all user controls to panel
        /// </summary>
        void AddUserControls()
        {
            for (int i = 0; i < this.userControlList.Count(); i++)
            {
                this.userControlList[i].Dock = DockStyle.Fill; //user control will be set to fill style
                // Controls are added in list order, so the last one starts on top until Display is
                // called.
                this.panel.Controls.Add(this.userControlList[i]);
            }
        }

        /// <summary>
        /// bring the user control at the index to the front
        /// </summary>
        /// <param name="index"></param>
        public void Display(int index)
        {
            // Indexes at or above Count are ignored, but a negative index still throws.
            if (index < this.userControlList.Count())
                this.userControlList[index].BringToFront();
        }
    }
}
