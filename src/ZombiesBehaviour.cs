/*
 * Moves a zombie along a grid of way triggers and lets the player steer it at junctions. The
 * zombie walks in currentDirection each frame, at half speed while THINKING after entering a
 * doubleWay trigger. Leaving a doubleWay in its direction of travel centres it, copies the way's
 * four flags and switches to CHANGING, where it stops and shows buttons for open directions; a
 * btDirection_script click calls changeDirection, which returns it to WALKING. Leaving a uniqueWay
 * instead turns it by itself from the same flags. Power-up triggers restore life or raise speed,
 * and BarraLife calls mataZombie when life runs out.
 */
using UnityEngine;

public class ZombiesBehaviour : MonoBehaviour {
    public int kind;
    /// <summary>
    /// Holds a Direction code; the zombie starts moving RIGHT.
    /// </summary>
    private int currentDirection;
    public float speed;
    /// <summary>
    /// Holds a State code; the zombie starts WALKING.
    /// </summary>
    private int state;
    public float timeWaitChangeDirection;
    private Animator animator;
    /// <summary>
    /// Copied from the last Way left; a true flag keeps that side's button hidden and, on a
    /// uniqueWay, marks a side the zombie turns away from.
    /// </summary>
    public bool naMiraL, naMiraR, naMiraD, naMiraU;
    public Transform alvoL, alvoR, alvoD, alvoU;
    /// <summary>
    /// Direction buttons whose btDirection_script calls back into this component through its
    /// parent.
    /// </summary>
    public GameObject btL, btR, btD, btU;
	// Use this for initialization
	void Start () {
        naMiraL = false;
        naMiraR = false;
        naMiraD = false;
        naMiraU = false;
        state = State.WALKING;
        animator = gameObject.GetComponent<Animator>();
        currentDirection = Direction.RIGHT;
        // The public value is overwritten with 5 s here and again on each entry to CHANGING.
        timeWaitChangeDirection = 5;
	}
	// Update is called once per frame
	void Update () {
        // While CHANGING the zombie does not move; the timer counts down in seconds of game time.
        if (state == State.CHANGING)
        {

            if (timeWaitChangeDirection > 0)
            {
                timeWaitChangeDirection -= 1*Time.deltaTime;
            }
            else
            {

                // Once the 5 s are spent nothing more happens here: buttons already shown stay
                // active and the zombie stays put until a button calls changeDirection.
                return;

            }

            //desenho os botoes
            if (!naMiraL && currentDirection != Direction.RIGHT)
            {
                // A button appears only for a side the Way marks open and never for straight back:
                // moving RIGHT, btL stays hidden even when left is open.
                btL.SetActive(true);
            }
            if (!naMiraR && currentDirection != Direction.LEFT)
            {
                btR.SetActive(true);
            }
            if (!naMiraD && currentDirection != Direction.UP)
            {
                btD.SetActive(true);
            }
            if (!naMiraU && currentDirection != Direction.DOWN)
            {
                btU.SetActive(true);
            }
        }
        else
        {

            float s;
            if (state == State.THINKING)
            {
                // THINKING halves the speed: speed 2 gives 1 unit per second.
                s = speed / 2;
            }
            else
            {
                s = speed;
            }
            // Movement changes position along one axis, scaled by deltaTime, so it stops while
            // timeScale is 0.
            if (currentDirection == Direction.RIGHT){
                this.transform.position = new Vector3(transform.position.x+ s*Time.deltaTime, this.transform.position.y, transform.position.z);
            }
            else if (currentDirection == Direction.LEFT){
                this.transform.position = new Vector3(transform.position.x - s*Time.deltaTime, this.transform.position.y, transform.position.z);
            }
            else if (currentDirection == Direction.UP){
                this.transform.position = new Vector3(transform.position.x, this.transform.position.y + s*Time.deltaTime, transform.position.z);
            }
            else if (currentDirection == Direction.DOWN)
            { 
                this.transform.position = new Vector3(transform.position.x, transform.position.y - s*Time.deltaTime, transform.position.z);
            }

        }
	}
    public void changeDirection(int direction) {
        // Only the four Direction codes replace currentDirection.
        if ((direction == Direction.UP) || (direction == Direction.DOWN) || (direction == Direction.LEFT) || (direction == Direction.RIGHT))
        {
            currentDirection = direction;
        }
        // Facing LEFT mirrors the sprite by turning it 180 degrees about y; UP, DOWN and RIGHT
        // reset the rotation.
        if (direction == Direction.UP || direction == Direction.DOWN || direction == Direction.RIGHT)
        {
            this.transform.eulerAngles = new Vector3(0, 0, 0);
        }
        else
        {
            this.transform.eulerAngles = new Vector3(0, 180, 0);
        }
        // Only CHANGING is left here; a THINKING zombie keeps its half speed after a turn.
        if (state == State.CHANGING)
        {
            setState(State.WALKING); 
        }
    
    }
    void OnTriggerEnter2D(Collider2D collider) {
        if(collider.tag == "doubleWay"){
            // Entering a junction slows the zombie before it reaches the exit check.
            setState(State.THINKING);
        }
        else if (collider.tag == "powerup")
        {
            PowerUP powerup = collider.GetComponent<PowerUP>();
            // Kind 0 refills the health bar to 1; kind 1 multiplies speed by 4, so two such
            // power-ups give 16 times the speed.
            if(powerup.kind == 0){
                GetComponentInChildren<BarraLife>().resetLife();
            }else if(powerup.kind == 1){
                speed*= 4;              
            }
            // The power-up object is destroyed whatever its kind.
            Destroy(collider.gameObject);
        }
    }
	void OnTriggerExit2D (Collider2D collider) {
        // Só trocar de estado se a velocidade já tiver sido diminuida e não ficar diminuindo 
        if ((collider.tag == "doubleWay") && (collider.GetComponent<Way>().direct == currentDirection))
        {
            // Moving horizontally, x snaps to the way's center and y is kept; moving vertically, y
            // snaps and x is kept. Assigning a Vector2 sets z to 0.
            if (currentDirection == Direction.RIGHT || currentDirection == Direction.LEFT)
            {
                this.transform.position = new Vector2(collider.GetComponent<Way>().center.position.x, this.transform.position.y);
            }
            else if (currentDirection == Direction.UP || currentDirection == Direction.DOWN)
            {
                this.transform.position = new Vector2(transform.position.x, collider.GetComponent<Way>().center.position.y);          
            }
            // The four flags come from the Way being left and decide which buttons Update shows.
            naMiraD = collider.GetComponent<Way>().down;
            naMiraU = collider.GetComponent<Way>().up;
            naMiraR = collider.GetComponent<Way>().right;
            naMiraL = collider.GetComponent<Way>().left;
            // CHANGING stops the zombie and starts the 5 s button window.
            setState(State.CHANGING);
            
        }
        else if ((collider.tag == "uniqueWay") && (collider.GetComponent<Way>().direct == currentDirection))
        {
            if (currentDirection == Direction.RIGHT || currentDirection == Direction.LEFT)
            {
                this.transform.position = new Vector2(collider.GetComponent<Way>().center.position.x, this.transform.position.y);
            }
            else if (currentDirection == Direction.UP || currentDirection == Direction.DOWN)
            {
                this.transform.position = new Vector2(transform.position.x, collider.GetComponent<Way>().center.position.y);
            }
            naMiraD = collider.GetComponent<Way>().down;
            naMiraU = collider.GetComponent<Way>().up;
            naMiraR = collider.GetComponent<Way>().right;
            naMiraL = collider.GetComponent<Way>().left;

            print("exit");
            // A turn happens only when the way ahead is blocked: moving UP with U blocked, blocked
            // L and R plus open D reverse it, open L with blocked R turns LEFT, and the mirror
            // case turns RIGHT; with both sides open it keeps going.
            if (currentDirection == Direction.UP)
            {
                if (naMiraU)
                {
                    if (!naMiraD && naMiraL && naMiraR)
                    {
                        revertDirection();
                    }
                    else if (!naMiraL && naMiraR)
                    {
                        changeDirection(Direction.LEFT);
                    }
                    else if (naMiraL && !naMiraR)
                    {
                        changeDirection(Direction.RIGHT);
                    }
                }       
            }
            else if(currentDirection == Direction.DOWN){
               if(naMiraD){
                   if (!naMiraU && naMiraL && naMiraR)
                   {
                       revertDirection();
                   }
                   else if (!naMiraL && naMiraR)
                   {
                       changeDirection(Direction.LEFT);
                   }
                   else if (naMiraL && !naMiraR)
                   {
                       changeDirection(Direction.RIGHT);
                   }
               }
            }
            else if(currentDirection == Direction.LEFT){
                if (naMiraL)
                {
                    if (!naMiraR && naMiraD && naMiraU)
                    {
                        revertDirection();
                    }
                    else if (!naMiraD && naMiraU)
                    {
                        changeDirection(Direction.DOWN);
                    }
                    else if (naMiraD && !naMiraU)
                    {
                        changeDirection(Direction.UP);
                    }
                }
            }
            // Example: moving RIGHT with right and up blocked and down open, the zombie turns
            // DOWN.
            if (currentDirection == Direction.RIGHT)
            {
                if (naMiraR)
                {
                    if (!naMiraL && naMiraU && naMiraD)
                    {
                        revertDirection();
                    }
                    else if (!naMiraD && naMiraU)
                    {
                        changeDirection(Direction.DOWN);
                    }
                    else if (naMiraD && !naMiraU)
                    {
                        changeDirection(Direction.UP);
                    }
                }
            }
            
           
        }
    }

    /// <summary>
    /// The parameter shadows the field, so this.state is the one stored.
    /// </summary>
    private void setState(int state) { 
        this.state = state;
        if (state == State.CHANGING)
        {
            // Animator state names are "default" plus kind, e.g. "default2" for kind 2; Missil
            // plays the same name with "r" appended.
            animator.Play("default" + kind);
            timeWaitChangeDirection = 5;
        }
        else if (state == State.WALKING)
        {
            animator.Play("default" + kind);
            // Hiding all four buttons ends a junction choice.
            btL.SetActive(false);
            btD.SetActive(false);
            btR.SetActive(false);
            btU.SetActive(false);
        }
        else if (state == State.THINKING)
        {
            print("pensando");
        }
    }
    public void revertDirection()
    {
        // Only the direction code flips; facing rotation and state are left as they are.
        if (currentDirection == Direction.DOWN)
        {
            currentDirection = Direction.UP;
        }
        else if (currentDirection == Direction.UP)
        {
            currentDirection = Direction.DOWN;
        }
        else if (currentDirection == Direction.LEFT)
        {
            currentDirection = Direction.RIGHT;
        }
        else if (currentDirection == Direction.RIGHT)
        {
            currentDirection = Direction.LEFT;
        }

    }
    public void mataZombie()
    {
        // Called by BarraLife each frame its life is at or below zero; destroying the GameObject
        // also removes its child bar and buttons.
        Destroy(this.gameObject);
    }
}
