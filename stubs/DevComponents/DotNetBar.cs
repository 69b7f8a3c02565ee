// Stand-in for DevComponents DotNetBar: ZBTools only declares ButtonItem fields and imports the namespaces.
namespace DevComponents.DotNetBar
{
    public class ButtonItem : System.ComponentModel.Component { }
}
namespace DevComponents.DotNetBar.Controls { internal class NamespaceHolder { } }
namespace DevComponents.AdvTree { internal class NamespaceHolder { } }
