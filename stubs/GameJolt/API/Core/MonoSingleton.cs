// Stand-in for GameJolt.API.Core.MonoSingleton<T> (Game Jolt API package): the one component of its type, made on a kept GameObject on first use.
using UnityEngine;

namespace GameJolt.API.Core
{
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<T>();
                }
                return instance;
            }
        }
    }
}
