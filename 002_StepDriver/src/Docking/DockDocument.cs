using WeifenLuo.WinFormsUI.Docking;

namespace StepDriver.Docking
{
    /// <summary>
    /// Base of every page shown in the main window's DockPanel.
    /// </summary>
    public class DockDocument : DockContent
    {
    }
}
