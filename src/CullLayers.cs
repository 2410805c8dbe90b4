 using UnityEngine;

 [ExecuteInEditMode]
 [System.Serializable]
 public class CullLayers : MonoBehaviour {
     /// <summary>
     /// Unity expects 32 entries, one per layer; a zero entry means that layer uses the camera's
     /// far clip plane.
     /// </summary>
     public float[] Distances = new float[32]; // creates an array for each layer you could potentially have
     
     void Start () 
     {
 	Camera.main.layerCullDistances = Distances; // Camera start() sets the distances
     }
     
     // With ExecuteInEditMode, Update() is also called while editing, so changes are visible as they happen.
     void Update() 
     {
 	Camera.main.layerCullDistances = Distances; // Camera Update() keeps setting the distances
     }
 }
