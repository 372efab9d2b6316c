using UnityEngine;

/// <summary>
/// Side flags become the zombie's naMira flags; true blocks that side.
/// </summary>
public class Way : MonoBehaviour {
    public bool left;
    public bool right;
    public bool up;
    public bool down;
    public int direct;
    public Transform center;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
