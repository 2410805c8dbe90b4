 /*
  * Can set the main camera to the deferred lighting rendering path.
  */
 using UnityEngine;

[System.Serializable]
public class NightVision : MonoBehaviour 
{
	public Shader replacementShader;
	
	void RenderingPath_Deffered()
	{
		Camera.main.renderingPath = RenderingPath.DeferredLighting;
	}
}
