/*
 * Shows an input and a button only when ShowTeleporter is called while both holds are active. Hold
 * and Release set one flag, and Hold2 and Release2 set the other.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Teleporter : MonoBehaviour {

    public bool isHoldingShare;
    public bool isHoldingHuman;
    public int i;
    public GameObject Input;
    public GameObject Button;

	public
    void ShowTeleporter () {
        if (isHoldingHuman && isHoldingShare)
        {
            Input.SetActive(true);
            Button.SetActive(true);
        }
    }

    public
    void Hold()
    {
        isHoldingShare = true;
    }

    public
    void Release()
    {
        isHoldingShare = false;
    }
    

    public
    void Hold2()
    {
        Debug.Log("HumanPressed");
        isHoldingHuman = true;
    }
    
    public
    void Release2()
    {
        isHoldingHuman = false;
    }


}
