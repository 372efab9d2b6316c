/*
 * Draggable icons that place zombies of kind 0, 1 or 2 onto a "posInicial" trigger. Drop state is
 * static per kind, so every icon of one kind shares its flag, cooldown and last-frame stamp: after
 * a drop, all icons of that kind show spriteDisable and refuse to drag until the cooldown runs
 * out. Start reads the cooldown defaults from the object named "ZombieManager", and a successful
 * drop spawns the zombie prefab, lowers that manager's count for the kind and destroys the icon.
 */
using UnityEngine;

public class ChooseZombie : MonoBehaviour {

    /// <summary>
    /// Position of the last "posInicial" trigger entered; the zombie spawns here, not at the mouse.
    /// </summary>
    private Vector3 destino;
    /// <summary>
    /// Set by the trigger and never cleared, so after any entry only the distance to destino
    /// decides a drop.
    /// </summary>
    private bool colidiu;
    public float distanciaMinima;
    public Transform zombie;
    private Vector2 origem;
    /// <summary>
    /// Only 0, 1 and 2 are handled; any other value never moves with the mouse or changes sprite.
    /// </summary>
    public int kind;
    /// <summary>
    /// Placeholders; Start replaces them with the ZombieManager values.
    /// </summary>
    private float defaultCoolDownZumbiKind0 = 2;
    private float defaultCoolDownZumbiKind1 = 2;
    private float defaultCoolDownZumbiKind2 = 2;

    /// <summary>
    /// Static, so shared by every icon of the same kind.
    /// </summary>
    private static float coolDownZumbiKind0;
    private static float coolDownZumbiKind1;
    private static float coolDownZumbiKind2;
    
    /// <summary>
    /// True from a drop until that kind's cooldown has run out; while true, dragging is blocked and
    /// the disabled sprite is shown.
    /// </summary>
    private static bool DragDropedKind0;
    private static bool DragDropedKind1;
    private static bool DragDropedKind2;

    /// <summary>
    /// The frame in which that kind's cooldown last fell, so it falls once a frame however many of
    /// its icons are left.
    /// </summary>
    private static int lastFrameKind0;
    private static int lastFrameKind1;
    private static int lastFrameKind2;

    /// <summary>
    /// The sprite set in the scene, captured in Start so it can be put back after a cooldown.
    /// </summary>
    private Sprite spriteEnabled;
    public Sprite spriteDisable;
    // Use this for initialization
    void Start()
    {
        // Stored as a Vector2, so z is lost and a rejected drop returns the icon at z 0.
        origem = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        // Start needs an object named "ZombieManager" carrying that component.
        GameObject zombieManager = GameObject.Find("ZombieManager");
        ZombieManager manager = zombieManager.GetComponent<ZombieManager>();
        defaultCoolDownZumbiKind0 = manager.defaultCoolDownZumbiKind0;
        defaultCoolDownZumbiKind1 = manager.defaultCoolDownZumbiKind1;
        defaultCoolDownZumbiKind2 = manager.defaultCoolDownZumbiKind2;
        // Each icon resets only its own kind's shared cooldown to the default.
        if(kind == 0){
        coolDownZumbiKind0 = defaultCoolDownZumbiKind0;
        }
        else if (kind == 1)
        {
            coolDownZumbiKind1 = defaultCoolDownZumbiKind1;
        }
        else if (kind == 2)
        {
            coolDownZumbiKind2 = defaultCoolDownZumbiKind2;
        }
        spriteEnabled = gameObject.GetComponent<SpriteRenderer>().sprite;
    }

    // Update is called once per frame
    void Update()
    {
        if (kind == 0)
        {
            if (DragDropedKind0)
            {
                if (coolDownZumbiKind0 > 0)
                {
                    if (lastFrameKind0 != Time.frameCount)
                    {
                        lastFrameKind0 = Time.frameCount;
                        // At 0.1 per second of game time, a default of 2 takes 20 s, and pausing
                        // with timeScale 0 holds it.
                        coolDownZumbiKind0 -= 0.1f * Time.deltaTime;
                    }
                    print("coolDownZombie " + coolDownZumbiKind0);
                    if (gameObject.GetComponent<SpriteRenderer>().sprite != spriteDisable)
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = spriteDisable;
                    }
                }
                else
                {
                    // Resetting and clearing the flag here lets the next frame switch back to
                    // spriteEnabled.
                    coolDownZumbiKind0 = defaultCoolDownZumbiKind0;
                    DragDropedKind0 = false;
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
        if (kind == 1)
        {
            if (DragDropedKind1)
            {
                if (coolDownZumbiKind1 > 0)
                {
                    print("in");
                    if (lastFrameKind1 != Time.frameCount)
                    {
                        lastFrameKind1 = Time.frameCount;
                        coolDownZumbiKind1 -= 0.1f * Time.deltaTime;
                    }
                    print("coolDownZombie " + coolDownZumbiKind1);
                    if (gameObject.GetComponent<SpriteRenderer>().sprite != spriteDisable)
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = spriteDisable;
                    }
                }
                else
                {
                    coolDownZumbiKind1 = defaultCoolDownZumbiKind1;
                    DragDropedKind1 = false;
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
        if (kind == 2)
        {
            if (DragDropedKind2)
            {
                if (coolDownZumbiKind2 > 0)
                {
                    if (lastFrameKind2 != Time.frameCount)
                    {
                        lastFrameKind2 = Time.frameCount;
                        coolDownZumbiKind2 -= 0.1f * Time.deltaTime;
                    }
                    print("coolDownZombie " + coolDownZumbiKind2);
                    if (gameObject.GetComponent<SpriteRenderer>().sprite != spriteDisable)
                    {
                        gameObject.GetComponent<SpriteRenderer>().sprite = spriteDisable;
                    }
                }
                else
                {
                    coolDownZumbiKind2 = defaultCoolDownZumbiKind2;
                    DragDropedKind2 = false;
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
    }

    void OnMouseDrag()
    {
        if (kind == 0 && !DragDropedKind0)
        {
            // The icon follows the mouse in the plane z = 0; an icon whose kind is cooling stays
            // where it is.
            Vector3 mpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            float x = mpos.x;
            float y = mpos.y;
            this.transform.position = new Vector3(x, y, 0);
        }else if(kind == 1 && !DragDropedKind1){
            Vector3 mpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            float x = mpos.x;
            float y = mpos.y;
            this.transform.position = new Vector3(x, y, 0);
        }
        else if (kind == 2 && !DragDropedKind2)
        {
            Vector3 mpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            float x = mpos.x;
            float y = mpos.y;
            this.transform.position = new Vector3(x, y, 0);
        }
    }
    void OnMouseUp()
    {
        // A drop counts only after a posInicial trigger was entered and the icon lies closer than
        // distanciaMinima to it; otherwise it snaps back to origem.
        if (colidiu && Vector3.Distance(this.transform.position, destino) < distanciaMinima)
        {
            ZombieManager manager = GameObject.Find("ZombieManager").GetComponent<ZombieManager>();
            if (kind == 0)
            {
                DragDropedKind0 = true;
                // The manager lowers its stored count for kind 0 and refreshes the display.
                manager.removeCountZombies(0);
            }
            else if (kind == 1)
            {
                DragDropedKind1 = true;
                manager.removeCountZombies(1);
            }
            else if (kind == 2)
            {
                DragDropedKind2 = true;
                manager.removeCountZombies(2);
            }
            // The zombie appears at the trigger's position with no rotation, and the icon is
            // removed.
            Instantiate(zombie, destino, Quaternion.identity);
            Destroy(this.gameObject);
        }
        else
        {
            print("largou no lugar errado");
            this.transform.position = origem;
        }
    }
   
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "posInicial")
        {
            colidiu = true;
            destino = collider.transform.position;
            print("colidiu");
        }
    }
}
