using UnityEngine;

/// <summary>
/// The first copy to run Start is kept; later copies destroy their game object.
/// </summary>
public class Onlyone : MonoBehaviour
{

    // allows the class to access itself (like this)
    private static Onlyone _instance;

    /// <summary>
    /// A duplicate's Awake and OnEnable still run before this removes it.
    /// </summary>
    void Start()
    {
        // checks if the instance has been set yet
        if (_instance != null)
        {
            // destroys the current gameObject if it is not the first proper instance of itself
            Destroy(this.gameObject);
        }
        else
        {
            // if it is the first instance then set it to itself
            _instance = this;
        }
    }
}
