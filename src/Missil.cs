/*
 * Projectile fired by Canhao: it moves along its local right axis at velocidade units per second
 * and, on touching a "Zombie", is destroyed after passing dano to that zombie's health bar.
 */
using UnityEngine;

public class Missil : MonoBehaviour
{
    public float velocidade;
    public float dano;
    // Use this for initialization
    void Start()
    {
        print(dano);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.right * velocidade * Time.deltaTime);

    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Zombie")
        {
            Destroy(this.gameObject);
            coll.GetComponent<Animator>().Play("default"+coll.GetComponent<ZombiesBehaviour>().kind+"r");
            print("coll");
            coll.GetComponentInChildren<BarraLife>().alteraBarra(dano);

        }
    }
}
