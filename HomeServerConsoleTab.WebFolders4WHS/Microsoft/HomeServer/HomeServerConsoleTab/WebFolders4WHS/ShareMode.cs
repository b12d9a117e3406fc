/*
 * Declares a three-value share-mode enumeration whose int values run 0, 1, 2 in order.
 */
namespace Microsoft.HomeServer.HomeServerConsoleTab.WebFolders4WHS
{
    public enum ShareMode
    {
        WebEnabled, LocalOnly, NonWhsLink
    }
}
