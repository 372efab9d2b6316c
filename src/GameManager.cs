using UnityEngine;

public class GameManager : MonoBehaviour {

    bool isPause;
	// Use this for initialization
	void Start () {
        isPause = false;
	}
	
	// Update is called once per frame
	void Update () {
        // Space or P toggles pause; timeScale 0 freezes everything driven by Time.deltaTime.
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.P))
        {
            if (isPause)
            {
                Time.timeScale = 1;
            }
            else
            {
                Time.timeScale = 0;
            }
            isPause = !isPause;
        }
       
	}
}
