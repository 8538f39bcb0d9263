namespace PDFSigner.Properties
{
    /// <summary>
    /// The project's resources namespace, imported by Helper; FrmMain's images and icon are in
    /// FrmMain.resx.
    /// </summary>
    internal static class Resources
    {
    }
}
