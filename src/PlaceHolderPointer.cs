/*
 * Slot recording which piece OpenBeansCircle has placed in it.
 */
using UnityEngine;

public class PlaceHolderPointer : MonoBehaviour {

	public GameObject Element;

}
