/*
 * Extension method that returns a GameObject's component of type T, adding one first if there is
 * none.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Help
{
    public static T GetOrCreateComponent<T>(this GameObject go) where T : MonoBehaviour
    { 
        T t = go.GetComponent<T>();

        if (t == null)
        {
            t = go.AddComponent<T>();
        }
        return t;
    }
}
