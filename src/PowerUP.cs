using UnityEngine;

public class PowerUP : MonoBehaviour {
    /// <summary>
    /// ZombiesBehaviour reads this: 0 restores life, 1 quadruples speed.
    /// </summary>
    public int kind;
    public float coolDown;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
