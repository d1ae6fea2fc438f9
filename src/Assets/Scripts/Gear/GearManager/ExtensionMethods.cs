using UnityEngine;

// Shortcuts on components and transforms. In the global namespace, so that the files calling them without
// `using Com.Quavovel.Bowling.Extension;` find them too; that namespace is declared below for the files that import it.
public static class ExtensionMethods
{
    // Shows or hides the object that carries the component.
    public static void SetActive(this Component component, bool value)
    {
        component.gameObject.SetActive(value);
    }

    public static Transform GetLastChild(this Transform transform)
    {
        return transform.GetChild(transform.childCount - 1);
    }

    // Destroys every child object of the transform.
    public static void DestroyChilds(this Transform transform)
    {
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            Object.Destroy(transform.GetChild(i).gameObject);
        }
    }
}

namespace Com.Quavovel.Bowling.Extension
{
}
