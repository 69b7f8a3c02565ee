// Stand-in for DevExpress skins and look-and-feel (not served by any registry here): a few named
// colour schemes, the painters ZBTools draws skin previews with, and the default look that every
// XtraForm follows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;

namespace DevExpress.Skins
{
    public class SkinContainer
    {
        public SkinContainer(string name, Color back, Color button, Color border)
        {
            SkinName = name; BackColor = back; ButtonColor = button; BorderColor = border;
        }
        public string SkinName { get; private set; }
        public Color BackColor { get; private set; }
        public Color ButtonColor { get; private set; }
        public Color BorderColor { get; private set; }
    }

    public class SkinManager
    {
        public static readonly SkinManager Default = new SkinManager();
        private readonly List<SkinContainer> skins = new List<SkinContainer>
        {
            new SkinContainer("Office 2007 Blue", Color.FromArgb(191, 219, 255), Color.FromArgb(221, 236, 254), Color.FromArgb(101, 147, 207)),
            new SkinContainer("Office 2010 Silver", Color.FromArgb(233, 237, 241), Color.FromArgb(250, 250, 250), Color.FromArgb(165, 172, 181)),
            new SkinContainer("Caramel", Color.FromArgb(239, 226, 200), Color.FromArgb(250, 240, 220), Color.FromArgb(170, 140, 100)),
            new SkinContainer("Money Twins", Color.FromArgb(210, 226, 244), Color.FromArgb(235, 243, 252), Color.FromArgb(120, 150, 190)),
            new SkinContainer("Black", Color.FromArgb(70, 70, 70), Color.FromArgb(110, 110, 110), Color.FromArgb(30, 30, 30)),
        };
        public IList<SkinContainer> Skins { get { return skins; } }

        public SkinContainer GetSkin(string name)
        {
            foreach (SkinContainer skin in skins) if (skin.SkinName == name) return skin;
            return skins[0];
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache
    {
        public GraphicsCache(Graphics g) { Graphics = g; }
        public Graphics Graphics { get; private set; }
    }

    public class StyleObjectInfoArgs
    {
        public StyleObjectInfoArgs(GraphicsCache cache) { Cache = cache; }
        public GraphicsCache Cache { get; private set; }
        public Rectangle Bounds { get; set; }
    }

    public enum PaintPart { GroupPanel, Border, Button }

    public class ObjectPainter
    {
        private readonly Func<SkinContainer> skin;
        private readonly PaintPart part;
        public ObjectPainter(Func<SkinContainer> skin, PaintPart part) { this.skin = skin; this.part = part; }

        public void DrawObject(StyleObjectInfoArgs info)
        {
            Graphics g = info.Cache.Graphics;
            Rectangle r = info.Bounds;
            SkinContainer s = skin();
            // This painter fills and outlines plain rectangles in the skin's three colours,
            // whereas DevExpress skin painters draw the skin's images for each element.
            if (part == PaintPart.GroupPanel)
                using (Brush b = new SolidBrush(s.BackColor)) g.FillRectangle(b, r);
            else if (part == PaintPart.Border)
                using (Pen p = new Pen(s.BorderColor)) g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
            else
            {
                using (Brush b = new SolidBrush(s.ButtonColor)) g.FillRectangle(b, r);
                using (Pen p = new Pen(s.BorderColor)) g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
            }
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public class SkinPainters
    {
        public SkinPainters(Func<SkinContainer> skin)
        {
            GroupPanel = new ObjectPainter(skin, PaintPart.GroupPanel);
            Border = new ObjectPainter(skin, PaintPart.Border);
            Button = new ObjectPainter(skin, PaintPart.Button);
        }
        public ObjectPainter GroupPanel { get; private set; }
        public ObjectPainter Border { get; private set; }
        public ObjectPainter Button { get; private set; }
    }

    public class UserLookAndFeel
    {
        public static readonly UserLookAndFeel Default = new UserLookAndFeel();
        public static event EventHandler DefaultStyleChanged;

        private string skinName = SkinManager.Default.Skins[0].SkinName;

        public UserLookAndFeel() { Painter = new SkinPainters(() => Skin); }

        public string SkinName { get { return skinName; } }
        public SkinContainer Skin { get { return SkinManager.Default.GetSkin(skinName); } }
        public SkinPainters Painter { get; private set; }

        public void SetSkinStyle(string name)
        {
            skinName = SkinManager.Default.GetSkin(name).SkinName;
            if (this == Default && DefaultStyleChanged != null) DefaultStyleChanged(this, EventArgs.Empty);
        }

        /// <summary>Paints a control tree in the default skin's colours.</summary>
        public static void Apply(Control root)
        {
            SkinContainer s = Default.Skin;
            root.BackColor = s.BackColor;
            root.ForeColor = s.BackColor.GetBrightness() < 0.4 ? Color.White : Color.Black;
            foreach (Control c in root.Controls)
                if (!(c is WebBrowser)) Apply(c);
        }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container) { container.Add(this); }
        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }
}

namespace DevExpress.Utils
{
    /// <summary>
    /// This ImageCollection has an empty body and holds no images, unlike the DevExpress
    /// ImageCollection.
    /// </summary>
    public class ImageCollection : Component { }
}
