// Namespace Feet: the author's helper library, imported by several files, none of which use a
// member of it. An empty declaration is enough for `using Feet;` to compile.
namespace Feet
{
}
