using UnityEngine;

/// <summary>
/// Runs in the editor too, so bounds get built and saved when the chunk is placed in a scene.
/// </summary>
[ExecuteInEditMode]
public class GameChunk : MonoBehaviour {

    [HideInInspector]
    public Bounds bounds;

    [HideInInspector]
    public System.Collections.Generic.List<GameChunk> takenFromList;

    void Awake() {

        // When no bounds are set yet, build them from all child renderers
        // and then hide the children.
        if (bounds.extents.x == 0) {

            // The bounds start from the first renderer's, so they hold the chunk's pieces alone.
            Renderer[] renderers = GetComponentsInChildren<Renderer>();
            bounds = renderers.Length > 0 ? renderers[0].bounds : new Bounds();
            foreach (Renderer r in renderers) {
                bounds.Encapsulate(r.bounds);
            }

			// Children are hidden after measuring, because disabled renderers still report bounds
			// but hidden ones must not show.
			foreach (Transform t in transform) {
                t.gameObject.SetActive(false);
            }
        }
        
        
    }
}
