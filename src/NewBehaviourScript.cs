using UnityEngine;

/// <summary>
/// Has no behaviour and only exposes a GameObject field for the inspector.
/// </summary>
public class NewBehaviourScript : MonoBehaviour
{
    public GameObject go;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
