/*
 * Draggable power-up icons that drop a bain prefab onto a "way" trigger. All icons share one
 * static cooldown and drop flag: after any drop, every icon shows spriteDisable and cannot be
 * dragged until the cooldown runs out. While dragging, every object tagged "way" is recoloured,
 * and release sets them back whether or not the drop succeeded.
 */
using UnityEngine;

public class DragPowerUp : MonoBehaviour
{

    /// <summary>
    /// Position of the last "way" trigger entered; the prefab spawns here, not at the mouse.
    /// </summary>
    private Vector3 destino;
    private bool colidiu;
    public float distanciaMinima;
    public Transform bain;
    private Vector2 origem;
    public float defaultCoolDownZumbi = 2;
    private static float coolDownZumbi;
    private static bool DragDroped;
    /// <summary>
    /// The frame in which the shared cooldown last fell, so it falls once a frame however many icons
    /// are left.
    /// </summary>
    private static int lastFrame;

    private Sprite spriteEnabled;
    public Sprite spriteDisable;
    // Use this for initialization
    void Start()
    {
        // origem is a Vector2, so returning the icon sets z to 0.
        origem = new Vector3(transform.position.x, transform.position.y);
        // Each icon's Start overwrites the shared cooldown with its own default.
        coolDownZumbi = defaultCoolDownZumbi;
        spriteEnabled = gameObject.GetComponent<SpriteRenderer>().sprite;
    }

    // Update is called once per frame
    void Update()
    {
        if (DragDroped)
        {
            if (coolDownZumbi > 0)
            {
                if (lastFrame != Time.frameCount)
                {
                    lastFrame = Time.frameCount;
                    // At 0.1 per second of game time, a default of 2 lasts 20 s; pausing with
                    // timeScale 0 holds it.
                    coolDownZumbi -= 0.1f * Time.deltaTime;
                }
                print("coolDownDrag " + coolDownZumbi);
                if (gameObject.GetComponent<SpriteRenderer>().sprite != spriteDisable)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = spriteDisable;
                }
            }
            else
            {
                // Resetting and clearing the flag here lets the next frame restore spriteEnabled.
                coolDownZumbi = defaultCoolDownZumbi;
                DragDroped = false;
            }
        }
        else
        {
            if (gameObject.GetComponent<SpriteRenderer>().sprite != spriteEnabled)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = spriteEnabled;
            }
        }
    }

    void OnMouseDrag()
    {
        if (!DragDroped)
        {
            // The icon follows the mouse in the plane z = 0.
            Vector3 mpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            float x = mpos.x;
            float y = mpos.y;
            this.transform.position = new Vector3(x, y, 0);
            GameObject[] ways = GameObject.FindGameObjectsWithTag("way");
            foreach (GameObject way in ways)
            {
                // Every way is recoloured on each drag frame and set back to white components on
                // release.
                way.GetComponent<SpriteRenderer>().color = new Color(255, 255, 0);
            }
            
        }
    }
    void OnMouseUp()
    {
        // destino is the last "way" entered and colidiu stays true once set, so only the distance
        // to that way decides the drop.
        if (colidiu && Vector3.Distance(this.transform.position, destino) < distanciaMinima)
        {
            DragDroped = true;
            Instantiate(bain, destino, Quaternion.identity);
            Destroy(this.gameObject);
        }
        else
        {
            print("largou no lugar errado");
            this.transform.position = origem;
        }
        GameObject[] ways = GameObject.FindGameObjectsWithTag("way");
        foreach (GameObject way in ways)
        {
            way.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255);
        }
    }
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "way")
        {
            colidiu = true;
            destino = collider.transform.position;
            print("colidiu");
        }
    }
}
