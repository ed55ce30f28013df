using UnityEngine;

public class ConnectingRotation : MonoBehaviour
{

    public float value;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Spins value degrees about Z per physics step, so speed follows the fixed timestep.
    /// </summary>
    void FixedUpdate()
    {
        transform.Rotate(0f,0f,value);


    }
}
