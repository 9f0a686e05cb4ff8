namespace GarviZa
{
    public enum ReleaseChannel
    {
        None,
        Debug,
        PreRelease,
        Live 
    }
}
