namespace eInvoice.Models
{
    /// <summary>
    /// The "AppConfig" section of appsettings.json; the web host keeps one shared instance.
    /// </summary>
    public class AppConfig
    {
        public string CuiDefault { get; set; }
        public bool SavedCui { get; set; }
    }
}
