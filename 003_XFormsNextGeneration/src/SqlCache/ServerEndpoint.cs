using SQLite;

namespace SqlCache
{
    /// <summary>
    /// A broker (monitor) the app can sign in to; one of the stored endpoints is the selected one.
    /// </summary>
    public class ServerEndpoint
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public string FriendlyName { get; set; } = string.Empty;

        public string URL { get; set; } = string.Empty;

        public int Port { get; set; }

        public bool UseTLS { get; set; }

        public bool Selected { get; set; }
    }
}
