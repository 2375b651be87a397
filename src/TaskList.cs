using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Empty component with no behaviour; it may only mark an object in the scene.
/// </summary>
public class TaskList : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
