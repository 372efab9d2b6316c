/*
 * Clicking this object's collider loads the scene named in scene.
 */
using UnityEngine;

public class HudPlay : MonoBehaviour {

    public string scene;
    
    void OnMouseDown()
    {
        Application.LoadLevel(scene);
    }
	
}
