// Placeholder: the web pages import this namespace but use none of its types; an empty
// namespace would not exist across assemblies.
namespace SapConnectionPR
{
    public static class NamespaceInfo { }
}
