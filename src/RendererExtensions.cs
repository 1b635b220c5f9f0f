using UnityEngine;

public static class RendererExtensions {

	/// <summary>
	/// True where the renderer's bounds overlap what the camera sees.
	/// </summary>
	public static bool IsVisibleFrom (this Renderer renderer, Camera camera) {
		Vector3 min = camera.ViewportToWorldPoint(new Vector3(0, 0, 0));
		Vector3 max = camera.ViewportToWorldPoint(new Vector3(1, 1, 0));
		Bounds bounds = renderer.bounds;
		return bounds.max.x >= min.x && bounds.min.x <= max.x && bounds.max.y >= min.y && bounds.min.y <= max.y;
	}
}
