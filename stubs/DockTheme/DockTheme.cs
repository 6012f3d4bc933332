// Stand-in for a DockPanelSuite theme package (none is served here). DockPanelSuite 3.1.1 refuses
// to show content while a panel keeps its built-in default theme, so this theme takes over the
// default theme's factories, skin and painting services. Mono does not clip a control to its
// Region, so the auto-hide strip, which spans the whole panel, is kept behind the docked windows.
// The default pane strip draws nothing, so document panes get a plain strip of tabs to switch pages.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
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
            Extender.DockPaneStripFactory = new TabStripFactory();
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
    
        private class TabStripFactory : DockPanelExtender.IDockPaneStripFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane)
            {
                return new TabStrip(pane);
            }
        }

        /// <summary>
        /// One tab per content with its TabText, the active one white; a click on a tab activates it
        /// (the base class does that through HitTest), a middle click closes it.
        /// </summary>
        private class TabStrip : DockPaneStripBase
        {
            private const int TabWidth = 140;

            public TabStrip(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            }

            protected override int MeasureHeight()
            {
                return Appearance == DockPane.AppearanceStyle.Document ? 24 : 0;
            }

            protected override void EnsureTabVisible(IDockContent content)
            {
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                return new Rectangle(Tabs.IndexOf(tab) * TabWidth, 0, TabWidth - 2, Height);
            }

            protected override int HitTest(Point point)
            {
                int index = point.X / TabWidth;
                return index < Tabs.Count ? index : -1;
            }

            /// <summary>
            /// A middle click closes its tab on the release: closed on the press (as the base class
            /// does), the strip is gone before Mono sees the release, and menu items stop answering.
            /// </summary>
            protected override void OnMouseDown(MouseEventArgs e)
            {
                if (e.Button != MouseButtons.Middle)
                {
                    base.OnMouseDown(e);
                }
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                int index = HitTest(e.Location);
                if (e.Button == MouseButtons.Middle && index != -1)
                {
                    TryCloseTab(index);
                }
            }

            public override GraphicsPath GetOutline(int index)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(new Rectangle(index * TabWidth, 0, TabWidth - 2, Height)));
                return path;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                foreach (Tab tab in Tabs)
                {
                    Rectangle bounds = GetTabBounds(tab);
                    e.Graphics.FillRectangle(tab.Content == DockPane.ActiveContent ? Brushes.White : SystemBrushes.Control, bounds);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds);
                    TextRenderer.DrawText(e.Graphics, tab.Content.DockHandler.TabText, Font, bounds, ForeColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter);
                }
            }
        }
    }
}
