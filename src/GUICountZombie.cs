using UnityEngine;

public class GUICountZombie : MonoBehaviour
{

    /// <summary>
    /// Static, so every GUICountZombie shows the same number.
    /// </summary>
    public static int count;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        guiText.text = count + string.Empty;
    }
}
