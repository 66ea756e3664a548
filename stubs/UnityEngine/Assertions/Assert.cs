// Stand-in for UnityEngine.Assertions.Assert (Unity engine): src only imports the namespace (Actor.cs) and calls no assertion, so the class is empty.
namespace UnityEngine.Assertions
{
    public static class Assert
    {
    }
}
