/*
 * Junction button: it hides itself on start and, when clicked, steers its parent zombie in its own
 * direction, which returns the zombie to WALKING and hides every button again.
 */
using UnityEngine;

public class btDirection_script : MonoBehaviour {

    public int direction;
    public SpriteRenderer spriteRender;
    public LayerMask layerMash;

	// Use this for initialization
	void Start () {
        // Buttons start inactive; ZombiesBehaviour activates them while it is CHANGING.
        gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnMouseDown(){
        // A direction value outside the four codes makes a click do nothing.
        if (direction == Direction.UP)
        {
            transform.parent.gameObject.GetComponent<ZombiesBehaviour>().changeDirection(Direction.UP);     
        }
        if (direction == Direction.DOWN)
        {
            transform.parent.gameObject.GetComponent<ZombiesBehaviour>().changeDirection(Direction.DOWN);       
        }
        if (direction == Direction.RIGHT)
        {
            transform.parent.gameObject.GetComponent<ZombiesBehaviour>().changeDirection(Direction.RIGHT);
        }
        if (direction == Direction.LEFT)
        {
            transform.parent.gameObject.GetComponent<ZombiesBehaviour>().changeDirection(Direction.LEFT);
        }
    }
    public void setEnabled(bool param)
    {
        // Only the sprite renderer toggles; the object and its collider stay active.
        spriteRender.enabled = param;
    }
}
