namespace XFormsNextGeneration.ViewModels
{
    /// <summary>
    /// What a support list item does when tapped, and which template shows it.
    /// </summary>
    public enum SupportItemType
    {
        OpenBrowser,
        OpenView,
        Toggle,
        VersionNumber
    }
}
