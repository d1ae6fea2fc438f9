/*
 * Start and Update are empty. The only working code logs, for each Renderer Unity has loaded, the
 * names of its shared materials and their shaders.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Api;

public class PerformanceMonitor : MonoBehaviour {
    
    float deltaTime = 0.0f;
    GUIStyle style;
    Rect rect;
    Rect rect2;
    float height;
    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void printAllMaterialsUsedInScene()
    {
        // FindObjectsOfTypeAll also returns inactive objects and renderers held in loaded assets,
        // so the output can include renderers that are not in the scene.
        Renderer[] allObjectsInScene = (Renderer[])(Resources.FindObjectsOfTypeAll(typeof(Renderer)));

        foreach (Renderer renderer in allObjectsInScene)
        {
            if (renderer.sharedMaterials != null)
            {
                Debug.Log("---------------------------------");
                foreach (Material material in renderer.GetComponent<Renderer>().sharedMaterials)
                {
                    // Empty material slots and materials without a shader are skipped, so only
                    // complete name pairs are printed, with each renderer's list preceded by a
                    // dashed line.
                    if(material != null && material.shader != null)
                    Debug.Log(material.name + "____" + material.shader.name);
                }
            }
        }
    }
}
