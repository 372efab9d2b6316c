/*
 * Turret that fires a missile at zombies crossing any of four sight lines. Each frame it lowers
 * its cooldown counter, grows the child cooldown bar, tests the line to each target transform
 * against the zombie layer, and fires toward the first permitted line that sees a zombie once the
 * counter is below zero.
 */
using UnityEngine;

public class Canhao : MonoBehaviour
{

    public bool naMiraL, naMiraR, naMiraS, naMiraN;
    public bool podeMiraL, podeMiraR, podeMiraS, podeMiraN;
    public Transform alvoL, alvoR, alvoS, alvoN, missil;
    public float cooldown;
    private float contador;
    public float dano;
    private Transform missilLancado;

    // Use this for initialization
    void Start()
    {
        contador = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // The counter falls 0.01 per frame, not per second, so a cooldown of 2 lasts 200 frames.
        contador -= 0.01f;

        if (contador > 0)
        {
            // The bar fills from 0 toward 1 as the counter falls: cooldown 2 and contador 1.5 give
            // (2 - 1.5) / 2 = 0.25.
            gameObject.GetComponentInChildren<BarraCoolDown>().alteraBarra((cooldown - contador) / cooldown);
        }

        // A flag is true when the line from the cannon to that target crosses a collider on the
        // zombie layer.
        naMiraL = Physics2D.Linecast(transform.position, alvoL.position, 1 << LayerMask.NameToLayer("zombie"));
        naMiraR = Physics2D.Linecast(transform.position, alvoR.position, 1 << LayerMask.NameToLayer("zombie"));
        naMiraS = Physics2D.Linecast(transform.position, alvoS.position, 1 << LayerMask.NameToLayer("zombie"));
        naMiraN = Physics2D.Linecast(transform.position, alvoN.position, 1 << LayerMask.NameToLayer("zombie"));

        // Firing resets contador to cooldown, so the later checks in the same frame fail and at
        // most one missile leaves per frame, in the order L, R, N, S.
        if (podeMiraL && naMiraL && contador < 0)
        {
            contador = cooldown;
            missilLancado = Instantiate(missil, transform.position, alvoL.transform.rotation) as Transform;
            // Stored negative because BarraLife.alteraBarra adds the value to life.
            missilLancado.GetComponent<Missil>().dano = -dano;
        }
        if (podeMiraR && naMiraR && contador < 0)
        {
            contador = cooldown;
            missilLancado = Instantiate(missil, transform.position, alvoR.transform.rotation) as Transform;
            missilLancado.GetComponent<Missil>().dano = -dano;
        }
        if (podeMiraN && naMiraN && contador < 0)
        {
            contador = cooldown;
            missilLancado = Instantiate(missil, transform.position, alvoN.transform.rotation) as Transform;
            missilLancado.GetComponent<Missil>().dano = -dano;
        }
        if (podeMiraS && naMiraS && contador < 0)
        {
            contador = cooldown;
            missilLancado = Instantiate(missil, transform.position, alvoS.transform.rotation) as Transform;
            missilLancado.GetComponent<Missil>().dano = -dano;
        }
    }




}
