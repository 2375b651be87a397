/*
 * Limits UI raycast hits on an Image to the pixels of its sprite texture whose alpha is above
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;


public class AlphaRaycastFilter : MonoBehaviour, ICanvasRaycastFilter
{


	RectTransform rectTransform; Image image;

	void Awake()
	{
		rectTransform = transform as RectTransform;
		image = GetComponent<Image>();
	}


	public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
	{

		Vector2 localPosition; RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, screenPoint, eventCamera, out localPosition);

		// Maps the hit point to 0..1 across the rect: with rect min (-50,-50) and size 100x100,
		// local (0,0) gives (0.5,0.5), which is pixel (128,128) on a 256x256 texture.
		Vector2 normalisedLocalPosition = localPosition - rectTransform.rect.min;
		normalisedLocalPosition.x /= rectTransform.rect.width;
		normalisedLocalPosition.y /= rectTransform.rect.height;

		Texture2D tex = image.sprite.texture; return tex.GetPixel((int)(normalisedLocalPosition.x * tex.width), (int)(normalisedLocalPosition.y * tex.height)).a > 0;
	}
}
