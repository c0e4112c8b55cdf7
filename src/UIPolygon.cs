/*
 * An Image whose raycast hits are limited to the shape of the PolygonCollider2D on the same
 * object, so only points inside the polygon count as hits.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(PolygonCollider2D))]
public class UIPolygon : Image
{
	private PolygonCollider2D _polygon;

	protected UIPolygon()
	{
		useLegacyMeshGeneration = true;
	}
	
	private PolygonCollider2D polygon
	{
		get
		{
			if (_polygon == null)
			{
				_polygon = GetComponent<PolygonCollider2D>();
			}

			return _polygon;
		}
	}

	public override bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
	{
		Vector3 local;
		// The screen point is projected onto the RectTransform's plane in world space, and then
		// the 2D collider tests only its x and y.
		RectTransformUtility.ScreenPointToWorldPointInRectangle(rectTransform, screenPoint, eventCamera, out local);
		return polygon.OverlapPoint(new Vector2(local.x, local.y));
	}
}
