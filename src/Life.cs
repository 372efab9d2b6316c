using UnityEngine;

public class Life : MonoBehaviour {
    /// <summary>
    /// Plain value set in the inspector; this class has no behaviour.
    /// </summary>
    public float life;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
