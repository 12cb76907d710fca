using System.Drawing;
using System.Windows.Forms;

namespace eInvoice
{
    /// <summary>
    /// The program's tray icon; the CUI page writes the CUI in use into its text.
    /// </summary>
    public static class ConsoleNotifyIcon
    {
        public static NotifyIcon trayIcon = new NotifyIcon { Icon = SystemIcons.Application, Text = "EInvoice" };
    }
}
