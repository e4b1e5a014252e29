/*
 * Gives a MonoBehaviour subclass T one shared instance through Instance. Instance first searches
 * the scene for an existing T, and otherwise creates a GameObject named after T that is kept
 * across scene loads. Once any OnDestroy runs, Instance returns null from then on, because the
 * flag is never cleared here.
 */
using UnityEngine;
namespace Analytics
{
    /// <summary>
    /// Example use:  public class Singleton : MonoSingleton<Singleton>
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T :MonoBehaviour
    {
        private static T s_Instance = null;
        private static bool s_IsDestroyed = false;
        public static T Instance
        {
            get
            {
                // Static fields belong to each closed generic type, so destroying one singleton
                // type leaves the others working.
                if (s_IsDestroyed)
                {
                    return null;
                }
            

                if (s_Instance == null)
                {
                        s_Instance = FindObjectOfType(typeof(T)) as T; 

                        if (s_Instance == null)
                        {
                            GameObject obj = new GameObject(
                                    typeof(T).Name);
                            DontDestroyOnLoad(obj);
                            s_Instance = obj.AddComponent(typeof(T)) as T;
                        }
                }            
                    return s_Instance;
            }
        }
        protected virtual void OnDestroy()
        {
            if (s_Instance)
            {
                Destroy(s_Instance);
            }
            s_Instance = null;
            s_IsDestroyed = true;
        }
    }

}
