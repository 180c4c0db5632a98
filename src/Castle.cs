using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Empty component with no behaviour of its own; scene loading is imported but not used here.
/// </summary>
public class Castle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
