// Stand-in for the Windows packaged-app (WinRT) folder API: this process is never a packaged
// app, so the API is not supported and the folders are empty, as for any unpackaged program.

/// <summary>
/// Data and install folders of a packaged app, which then replace ProgramData and Program Files.
/// </summary>
public static class WrtApi
{
    public static bool Supported
    {
        get { return false; }
    }

    public static string LocalFodler
    {
        get { return ""; }
    }

    public static string AppFolder
    {
        get { return ""; }
    }
}
