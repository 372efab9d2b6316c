/*
 * Zombie health bar: life and the bar's x scale change by the same amount, and the parent zombie
 * is destroyed once life is at or below zero.
 */
using UnityEngine;

public class BarraLife : MonoBehaviour
{

    public float resistenciaTiro;
    public float life = 1;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (life <= 0)
        {
            GetComponentInParent<ZombiesBehaviour>().mataZombie();
        }
    }
    public void alteraBarra(float tamanho)
    {
        print("altera o life");
        // Damage arrives negative, so tamanho -0.25 with resistenciaTiro 2 takes life from 1 to
        // 0.5 and shrinks the bar by the same 0.5.
        life +=  tamanho * resistenciaTiro;
        transform.localScale = new Vector3(transform.localScale.x + tamanho * resistenciaTiro, transform.localScale.y, transform.localScale.z);
            }
    public void resetLife()
    {
        life = 1;
        transform.localScale = new Vector3(1, transform.localScale.y, transform.localScale.z);
    }
}
