// Namespace AldaTro: the author's helper library, imported by SplashScreen, which uses no member
// of it. An empty declaration is enough for `using AldaTro;` to compile.
namespace AldaTro
{
}
