/*
 * Holds four corner points of a box, printed clockwise from bottom-left.
 */
using UnityEngine;

public class Light2DBoundingBox
{
	public Light2DBoundingBox()
	{
	}

	/// <summary>
	/// Arguments come in bottom-left, bottom-right, top-left, top-right order, unlike ToString.
	/// </summary>
	public Light2DBoundingBox(Vector3 bottomLeft, Vector3 bottomRight, Vector3 topLeft, Vector3 topRight)
	{
		this.BottomLeft = bottomLeft;
		this.BottomRight = bottomRight;
		this.TopRight = topRight;
		this.TopLeft = topLeft;
	}

	public Vector3 BottomLeft { get; set; }
	public Vector3 BottomRight { get; set; }
	public Vector3 TopRight { get; set; }
	public Vector3 TopLeft { get; set; }

	public override string ToString()
	{
		return string.Format("[BL {0}, BR {1}, TR {2}, TL {3}]", this.BottomLeft, this.BottomRight, this.TopRight, this.TopLeft);
	}
}
