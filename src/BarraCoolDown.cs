using UnityEngine;

public class BarraCoolDown : MonoBehaviour {

	private float cooldown;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Sets only the Y scale, so tamanho is the bar height; X and Z stay.
    /// </summary>
    public void alteraBarra(float tamanho)
    {
        print("altera o cooldown");
        transform.localScale = new Vector3(transform.localScale.x, tamanho, transform.localScale.z);
    }
}
