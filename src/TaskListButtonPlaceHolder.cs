using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Empty component with no behaviour; it may only mark a button slot in the scene.
/// </summary>
public class TaskListButtonPlaceHolder : MonoBehaviour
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
