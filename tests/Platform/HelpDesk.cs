namespace Tests.Platform
{
    /// <summary>stubs/Zendesk, the Zendesk stand-in, with its zendesk.json.</summary>
    sealed class HelpDesk : StandIn
    {
        /// <summary>The app's setting that points it at this stand-in, for a Phone's environment.</summary>
        public (string, string) Setting => ("XFNG_ZENDESK_URL", "http://127.0.0.1:" + Port + "/api/v2");

        public HelpDesk() : base("Zendesk") { }
    }
}
