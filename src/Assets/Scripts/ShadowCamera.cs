using UnityEngine;

public class ShadowCamera : MonoBehaviour
{

	// Use this for initialization
	
			   public Camera ShadowCam;
			   public Shader replace;
	
			   void Start ()
			   {
		
					   // An empty tag makes every visible object render with the replacement
					   // shader.
					   ShadowCam.SetReplacementShader(replace,string.Empty);
			   }
	
	
			   // Update is called once per frame
			   void Update ()
			   {
	
			   }
}
