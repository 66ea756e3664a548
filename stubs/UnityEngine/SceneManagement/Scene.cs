// Stand-in for UnityEngine.SceneManagement.Scene (Unity engine): a handle to a loaded scene: name, isLoaded, root objects.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal readonly int handle;

        internal Scene(int handle)
        {
            this.handle = handle;
        }

        public string name
        {
            get { return SceneManager.NameOf(handle); }
        }

        public bool isLoaded
        {
            get { return SceneManager.IsLoaded(handle); }
        }

        public GameObject[] GetRootGameObjects()
        {
            // A scene that is not loaded gives an empty array here, where Unity throws an
            // ArgumentException.
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in Engine.AllGameObjects())
            {
                if (go.transform.parent == null && go.sceneHandle == handle) roots.Add(go);
            }
            return roots.ToArray();
        }
    }
}
