// Stand-in for the studio SDK's MySingleton<T> (Percent.Event): Instance finds the live T it created, or
// creates a kept (DontDestroyOnLoad) GameObject holding a new T.
using UnityEngine;

namespace Percent.Event
{
    public class MySingleton<T> : MonoBehaviour where T : MonoBehaviour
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
