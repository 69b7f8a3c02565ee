// Stand-in for the CryptoKit COM library: UsbKeyBLL only imports its namespace, which an assembly
// holds only through a type.
namespace CryptoKitLib
{
    internal class NamespaceHolder { }
}
