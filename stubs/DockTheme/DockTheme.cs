// Stand-in for a DockPanelSuite theme package (none is served here). DockPanelSuite 3.1.1 refuses
// to show content while a panel keeps its built-in default theme, so this theme takes over the
// default theme's factories, skin and painting services. Mono does not clip a control to its
// Region, so the auto-hide strip, which spans the whole panel, is kept behind the docked windows.
using WeifenLuo.WinFormsUI.Docking;

namespace DockTheme
{
    public class PlainTheme : ThemeBase
    {
        public PlainTheme()
        {
            ThemeBase d = new DockPanel().Theme;
            Extender.AutoHideStripFactory = new BackAutoHideStripFactory(d.Extender.AutoHideStripFactory);
            Extender.AutoHideWindowFactory = d.Extender.AutoHideWindowFactory;
            Extender.DockIndicatorFactory = d.Extender.DockIndicatorFactory;
            Extender.DockOutlineFactory = d.Extender.DockOutlineFactory;
            Extender.DockPaneCaptionFactory = d.Extender.DockPaneCaptionFactory;
            Extender.DockPaneSplitterControlFactory = d.Extender.DockPaneSplitterControlFactory;
            Extender.DockPaneStripFactory = d.Extender.DockPaneStripFactory;
            Extender.DockWindowFactory = d.Extender.DockWindowFactory;
            Extender.PaneIndicatorFactory = d.Extender.PaneIndicatorFactory;
            Extender.PanelIndicatorFactory = d.Extender.PanelIndicatorFactory;
            Extender.WindowSplitterControlFactory = d.Extender.WindowSplitterControlFactory;
            Skin = d.Skin;
            ColorPalette = d.ColorPalette;
            ImageService = d.ImageService;
            PaintingService = d.PaintingService;
        }

        private class BackAutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
        {
            private readonly DockPanelExtender.IAutoHideStripFactory factory;

            public BackAutoHideStripFactory(DockPanelExtender.IAutoHideStripFactory factory)
            {
                this.factory = factory;
            }

            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
            {
                AutoHideStripBase strip = factory.CreateAutoHideStrip(panel);
                panel.Layout += (s, e) => strip.SendToBack();
                return strip;
            }
        }
    }
}
