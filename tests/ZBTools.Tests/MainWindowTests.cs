/*
 * Starts the main ZBFrm window directly and checks what its start-up fills in: the skin gallery,
 * the paint-style menu, the navigation groups, the flag file written after registering file types,
 * and a project opened from a path argument. Controls and private fields are reached by name
 * through TestUtil.Get and TestUtil.Set, so renaming any of them in the form breaks these tests.
 * Each test shows the form, checks it, and hides it before the using block disposes it.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ZBTools.Tests
{
    public class MainWindowTests
    {
        // The main window opens with its ribbon, skin gallery, paint styles and the nav bar
        // groups filled from zfcg_zb.xml, and registers the file types once.
        [Fact]
        public void StartShowsRibbonNavBarAndRegistersFileTypes()
        {
            // The flag file is deleted first, so finding it afterwards proves this start wrote it.
            // A copy left over from an earlier run would make the last assertion pass on its own.
            string strFlag = Path.Combine(TestUtil.AppDir, "yzf.txt");
            if (File.Exists(strFlag)) File.Delete(strFlag);
            using (ZBFrm frm = new ZBFrm())
            {
                frm.Show();
                // DoEvents runs the messages queued during Show before the controls are inspected.
                Application.DoEvents();
                var gallery = TestUtil.Get<DevExpress.XtraBars.RibbonGalleryBarItem>(frm, "rgbSkins").Gallery;
                // Exactly two gallery groups are expected, and each must hold at least one skin
                // item.
                Assert.Equal(2, gallery.Groups.Count);
                Assert.True(gallery.Groups[0].Items.Count > 0 && gallery.Groups[1].Items.Count > 0);
                // There must be one paint-style entry for each skin that the default SkinManager
                // knows.
                Assert.Equal(DevExpress.Skins.SkinManager.Default.Skins.Count, TestUtil.Get<DevExpress.XtraBars.BarSubItem>(frm, "iPaintStyle").ItemLinks.Count);
                Assert.NotEmpty(TestUtil.Get<DevExpress.XtraNavBar.NavBarGroup>(frm, "navBarGroup_Basic").ItemLinks);
                Assert.NotEmpty(TestUtil.Get<DevExpress.XtraNavBar.NavBarGroup>(frm, "navBarGroup_Page").ItemLinks);
                // With no project open, the nav bar stays disabled.
                Assert.False(TestUtil.Get<DevExpress.XtraNavBar.NavBarControl>(frm, "navBarCtrl_Left").Enabled);
                Assert.True(File.Exists(strFlag));
                frm.Hide();
            }
        }

        // A gallery item and a paint-style item change the default skin.
        [Fact]
        public void GalleryAndPaintStyleChangeTheSkin()
        {
            using (ZBFrm frm = new ZBFrm())
            {
                frm.Show();
                var gallery = TestUtil.Get<DevExpress.XtraBars.RibbonGalleryBarItem>(frm, "rgbSkins").Gallery;
                // This clicks the last item of the second gallery group, and the next line expects
                // that item to be the Black skin.
                gallery.RaiseItemClick(gallery.Groups[1].Items[gallery.Groups[1].Items.Count - 1]);
                Assert.Equal("Black", DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName);
                var style = TestUtil.Get<DevExpress.XtraBars.BarSubItem>(frm, "iPaintStyle").ItemLinks[0].Item;
                // The skin name must equal the clicked item's caption, so paint-style items are
                // captioned by skin name.
                style.PerformClick();
                Assert.Equal(style.Caption, DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName);
                frm.Hide();
            }
        }

        // The project named on the command line is opened once the window loads.
        [Fact]
        public void StartWithPathOpensTheProject()
        {
            // The command-line project is a plain copy of the shipped template saved under a .yzf
            // name.
            string strPrj = Path.Combine(TestUtil.NewDir(), "cmd.yzf");
            File.Copy(Path.Combine(TestUtil.AppDir, "zfcg_zb.xml"), strPrj);
            using (ZBFrm frm = new ZBFrm(strPrj))
            {
                frm.Show();
                Assert.StartsWith(strPrj, frm.Text);
                // The working folder is named from the project file name without its extension
                // plus ydtmp~, so cmd.yzf gives cmdydtmp~ beside it.
                Assert.True(Directory.Exists(Path.Combine(Path.GetDirectoryName(strPrj), "cmdydtmp~")));
                Assert.True(TestUtil.Get<DevExpress.XtraNavBar.NavBarControl>(frm, "navBarCtrl_Left").Enabled);
                // g_bProject is cleared by reflection before hiding and disposal, as in the other
                // tests that leave a project open.
                TestUtil.Set(frm, "g_bProject", false);
                frm.Hide();
            }
        }
    }
}
