/*
 * Makes a UI piece draggable among the slots tagged OpenBeansCirclePH. PointerDown records where
 * the piece started and which slot is nearest. Update moves it with the pointer and turns it to
 * the nearest slot's Z rotation. PointerUp swaps it with the piece held by the nearest slot and
 * updates both slots' PlaceHolderPointer.Element.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenBeansCircle : MonoBehaviour {

	[HideInInspector] public float t;
	public Vector3 StartPos, StartRot;
	private GameObject Closest;
	private GameObject StartingClosest;
	private Sprite StartImage;
	public Sprite HoverImage;
	public GameObject[] PlaceHolders;
	public int status;

	private float offsetX,offsetY;
	private RectTransform RT;
	private bool isDragging;
	private float ymultiplier, ratio;
	private Vector3 currentPosition,
	deltaPosition,
	lastPosition;
	private Vector3 pos;

	private void OnEnable()
	{
		isDragging = false;
		t = 0;
		status = 0;
		currentPosition = Vector3.zero; 
		deltaPosition = Vector3.zero;	
		lastPosition = Vector3.zero;  
	}
	private void Awake()
	{
		StartImage = GetComponent<Image>().sprite;
		RT = GetComponent<RectTransform>();
		// Converts screen pixels to a 1920-unit reference height. On a 960-pixel-high screen it is
		// 2, so a 10-pixel pointer move shifts the piece 20 local units.
		ymultiplier = 1920/(float)Screen.height;
		t = 0;
		PlaceHolders = GameObject.FindGameObjectsWithTag("OpenBeansCirclePH");
	}
	
	private void Update()
	{
		if (isDragging) 
		{
			currentPosition = Input.mousePosition; 
			// A zero lastPosition marks the first drag frame, where the delta stays zero instead
			// of jumping by the whole pointer position.
			if (lastPosition != Vector3.zero) 
			{ 
				deltaPosition = currentPosition - lastPosition;
			} 
			lastPosition = currentPosition;

			pos += deltaPosition*ymultiplier;

			RT.localPosition = pos;
			// Keeps the piece within ±350 horizontally and ±620 vertically in local units.
			RT.localPosition = new Vector2 (
				Mathf.Clamp(RT.localPosition.x, -350, 350),
				Mathf.Clamp(RT.localPosition.y, -620, 620)
				);
			Closest = null;
			float distance = Mathf.Infinity;

			foreach (GameObject g in PlaceHolders)
			{
				// Compares squared world-space distances. The slot with the smallest one wins, and
				// on a tie the earlier slot in PlaceHolders is kept.
				Vector3 diff = g.GetComponent<RectTransform>().position- GetComponent<RectTransform>().position;
				float curDistance = diff.sqrMagnitude;
				if( curDistance < distance) 
				{
					Closest = g;
					distance = curDistance;
				}
			}
			GetComponent<RectTransform>().localEulerAngles = new Vector3(0,0,Closest.GetComponent<RectTransform>().localEulerAngles.z);
		}

	}
	
	public void PointerDown()
	{
		StartPos = GetComponent<RectTransform>().localPosition;
		StartRot = GetComponent<RectTransform>().localEulerAngles;
		offsetX = GetComponent<RectTransform>().localPosition.x- Input.mousePosition.x;
		offsetY = GetComponent<RectTransform>().localPosition.y- Input.mousePosition.y + 100;
		pos = RT.localPosition;
		isDragging = true;
		transform.SetAsLastSibling();
		GetComponent<Image>().sprite = HoverImage;

		StartingClosest = null;
		float distance = Mathf.Infinity;
		
		foreach (GameObject g in PlaceHolders)
		{
			Vector3 diff = g.GetComponent<RectTransform>().position- GetComponent<RectTransform>().position;
			float curDistance = diff.sqrMagnitude;
			if( curDistance < distance) 
			{
				StartingClosest = g;
				distance = curDistance;
			}
		}
		// Until Update finds the slot under the moving piece, a release drops it back where it was.
		Closest = StartingClosest;
	}
	public void OnDrag()
	{

	}

	public void PointerUp()
	{
		isDragging = false;
		currentPosition = Vector3.zero; 
		deltaPosition = Vector3.zero;	
		lastPosition = Vector3.zero; 
		
		GetComponent<Image>().sprite = StartImage;
		// Swap trace: piece A leaves slot S and is dropped nearest slot C, which holds B. S now
		// records B, A moves to C's position, B takes A's start position and rotation, and C
		// records A. If C is S, A ends up back at its start.
		StartingClosest.GetComponent<PlaceHolderPointer>().Element = Closest.GetComponent<PlaceHolderPointer>().Element;
		transform.GetComponent<RectTransform>().localPosition = Closest.GetComponent<RectTransform> ().localPosition;
		Closest.GetComponent<PlaceHolderPointer>().Element.GetComponent<RectTransform>().localPosition = StartPos;
		Closest.GetComponent<PlaceHolderPointer>().Element.GetComponent<RectTransform>().localEulerAngles = StartRot;
		Closest.GetComponent<PlaceHolderPointer>().Element = gameObject;
	}


}
