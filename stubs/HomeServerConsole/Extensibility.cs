// Stand-in for the Home Server Console: the extensibility interfaces that it hands its add-ins.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.HomeServer.Extensibility
{
    /// <summary>A tab of the console, or a page of its settings dialog.</summary>
    public interface IConsoleTab
    {
        Control TabControl { get; }
        Bitmap TabImage { get; }
        string TabText { get; }
        Guid SettingsGuid { get; }
        bool GetHelp();
    }

    /// <summary>A page of the settings dialog; Commit is called on OK and Apply.</summary>
    public interface ISettingsTab
    {
        bool Commit();
    }

    /// <summary>What the console does for its add-ins.</summary>
    public interface IConsoleServices
    {
        void EnableSettingsApply();
    }
}
