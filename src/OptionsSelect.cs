/*
 * Swipe selector cycling through Options. A horizontal drag of more than 162 reference units steps
 * one option, wrapping at both ends, and ShowDot shows the option text and marks its dot red.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsSelect : MonoBehaviour {
	public Text Text;
	public Image[] Dots;
	public string[] Options;
	public Color white, red;
	private bool isDragging;
	private Vector3 currentPosition,
	lastPosition,
	deltaPosition;
	private float ymultiplier;
	private float move;
	private Image lastDot;
	public int position;
	public string solution;
	// Use this for initialization
	void Start () 
	{
		ymultiplier = 1920/(float)Screen.height;
		position = 0;
		lastDot = Dots [position];
		ShowDot();
		Text.text = Options[position];
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (isDragging)
		{
			currentPosition = Input.mousePosition; 
			if (lastPosition != Vector3.zero) 
			{ 
				deltaPosition = currentPosition - lastPosition;
			} 
			lastPosition = currentPosition;
			
			move += deltaPosition.x*ymultiplier;
			Debug.Log (move);
			
			if (move > 162)
			{
				MoveRight();
				Debug.Log ("Moved right");
				// Dragging stops after one step, so one swipe moves one option until the next
				// press.
				isDragging = false;
			}
			else if(move < -162)
			{
				MoveLeft();
				Debug.Log ("Moved left");
				isDragging = false;
			}
		}
		
	}
	public void PointerDown()
	{
		lastPosition = Vector3.zero;
		deltaPosition = Vector3.zero;
		move = 0;
		isDragging = true;
	}
	public void PointerUp()
	{
		isDragging = false;
	}
	
	private void MoveLeft()
	{
		if (position == Options.Length-1)
		{
			position = 0;
			ShowDot();
		}
		else
		{
			position += 1;
			ShowDot();
		}
		
	}
	
	private void MoveRight()
	{
		if (position == 0)
		{
			// Swiping right steps back. From 0 it wraps to the last entry, for example 3 with four
			// options.
			position = Options.Length-1;
			ShowDot ();
		}
		else
		{
			position -= 1;
			ShowDot ();
		}
	}

	public void ShowDot()
	{
		Text.text = Options [position];
		lastDot.color = white;
		Dots [position].color = red;
		lastDot = Dots [position];
	}

	public void UpdateText()
	{
		// Shuffles Options by swapping each entry with a random one, repeating until entry 0
		// differs from solution. Dots keep their order.
		do
		{
			for (int t = 0; t < Options.Length; t++ )
			{
				int r = UnityEngine.Random.Range(0, Options.Length);
				string tmp = Options[r];
				Options[r] = Options[t];
				Options[t] = tmp;
			}
		}
		while ( Options[0] == solution);
		Text.text = Options [position];
	}
}
