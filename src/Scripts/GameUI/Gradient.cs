/*
 * Colors a UI graphic's vertices with a two-color gradient along the vertical or horizontal axis.
 * ModifyMesh measures the mesh's extent on the chosen axis, then lerps each vertex color by its
 * normalized position there, shifted by Offset.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : UnityEngine.UI.BaseMeshEffect
{
	[SerializeField]
	public Type GradientType = Type.Vertical;
	[SerializeField]
	private Color32 StartColor = Color.white;
	[SerializeField]
	private Color32 EndColor = Color.black;
	[SerializeField][Range(-1.5f,1.5f)]
	public float Offset = 0f;
	public enum Type
	{
		Vertical,
		Horizontal,
	};

	public override void ModifyMesh(UnityEngine.UI.VertexHelper helper)
	{
		// Skips the mesh when the effect is off or there are no vertices to color.
		if (!IsActive() || helper.currentVertCount == 0)
		{
			return;
		}
		var uiVertexList = new List<UIVertex>();
		helper.GetUIVertexStream(uiVertexList);

		var Count = uiVertexList.Count;
		// Any value other than Horizontal takes the vertical branch.
		switch (GradientType)
		{
		case Type.Horizontal:
			var left = uiVertexList [0].position.x;
			var right = uiVertexList [0].position.x;
			var x = 0f;
			// Bounds are seeded from vertex 0 and then widened by scanning the rest of the stream.
			for (var i = Count - 1; i >= 1; --i)
			{
				x = uiVertexList [i].position.x;
				if (x > right)
					right = x;
				else if (x < left)
					left = x;
			}
			var width = 1f / (right - left);
			UIVertex vertex = new UIVertex();
			for (var i = 0; i < helper.currentVertCount; ++i)
			{
				helper.PopulateUIVertex(ref vertex, i);
				// The left edge gets EndColor and the right edge StartColor, and Color32.Lerp
				// clamps t to 0..1. For example, left 0, right 100, x 50 and Offset 0.2 give t =
				// 0.3.
				vertex.color = Color32.Lerp(EndColor, StartColor,(vertex.position.x - left) * width - Offset);

				helper.SetUIVertex(vertex, i);
			}
			break;

			// default to vertical
		default:
			var bottom = uiVertexList [0].position.y;
			var top = uiVertexList [0].position.y;
			var y = 0f;
			for (var i = Count - 1; i >= 1; --i)
			{
				y = uiVertexList [i].position.y;
				if (y > top)
					top = y;
				else if (y < bottom)
					bottom = y;

			}

			var height = 1f / (top - bottom);
			UIVertex vertex1 = new UIVertex();
			for (var i = 0; i < helper.currentVertCount; ++i)
			{
				helper.PopulateUIVertex(ref vertex1, i);
				// The bottom edge gets EndColor and the top edge StartColor; a positive Offset
				// moves every vertex toward EndColor.
				vertex1.color = Color32.Lerp(EndColor, StartColor,(vertex1.position.y - bottom) * height - Offset);

				helper.SetUIVertex(vertex1, i);
			}
			break;
		}
	}



}
