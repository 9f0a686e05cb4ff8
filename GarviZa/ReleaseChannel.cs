namespace GarviZa
{
    /// <summary>
    /// The channel AppInfo reads from the updater's folder name: "testing" is Testing, "rc" is
    /// PreRelease, "production" is Live; a build run without the updater is Debug, any other name
    /// None.
    /// </summary>
    public enum ReleaseChannel
    {
        None,
        Debug,
        PreRelease,
        Live,
        Testing
    }
}
