// Stand-in for the BurnCD library: ZBTools only imports its namespace, which an assembly holds only
// through a type.
namespace BurnCD
{
    internal class NamespaceHolder { }
}
