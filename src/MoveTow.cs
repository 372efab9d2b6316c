/*
 * Moves the object toward target by at most speed units per second, stopping on it.
 */
using UnityEngine;

public class MoveTow : MonoBehaviour
{

    public Transform target;
    public float speed;
    
    void Update()
    {
        float step = speed * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, target.position, step);
        
    }
}
