namespace XFormsNextGeneration.Models
{
    /// <summary>
    /// The user's answer to an untrusted server certificate; stored as its number per thumbprint.
    /// </summary>
    public enum CertificateTrustResponses
    {
        NotAsked,
        DoNotTrust,
        TrustOnce,
        TrustAlways
    }
}
