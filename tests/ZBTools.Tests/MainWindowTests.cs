using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ZBTools.Tests
{
    public class MainWindowTests
    {
        // Job 1: the main window opens with its ribbon, skin gallery, paint styles and the nav bar
        // groups filled from zfcg_zb.xml, and registers the file types once.
        [Fact]
        public void StartShowsRibbonNavBarAndRegistersFileTypes()
        {
            string strFlag = Path.Combine(TestUtil.AppDir, "yzf.txt");
            if (File.Exists(strFlag)) File.Delete(strFlag);
            using (ZBFrm frm = new ZBFrm())
            {
                frm.Show();
                Application.DoEvents();
                var gallery = TestUtil.Get<DevExpress.XtraBars.RibbonGalleryBarItem>(frm, "rgbSkins").Gallery;
                Assert.Equal(2, gallery.Groups.Count);
                Assert.True(gallery.Groups[0].Items.Count > 0 && gallery.Groups[1].Items.Count > 0);
                Assert.Equal(DevExpress.Skins.SkinManager.Default.Skins.Count, TestUtil.Get<DevExpress.XtraBars.BarSubItem>(frm, "iPaintStyle").ItemLinks.Count);
                Assert.NotEmpty(TestUtil.Get<DevExpress.XtraNavBar.NavBarGroup>(frm, "navBarGroup_Basic").ItemLinks);
                Assert.NotEmpty(TestUtil.Get<DevExpress.XtraNavBar.NavBarGroup>(frm, "navBarGroup_Page").ItemLinks);
                Assert.False(TestUtil.Get<DevExpress.XtraNavBar.NavBarControl>(frm, "navBarCtrl_Left").Enabled);
                Assert.True(File.Exists(strFlag));
                frm.Hide();
            }
        }
    }
}
