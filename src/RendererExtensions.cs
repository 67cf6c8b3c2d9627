/*
 * Camera tests for renderers that ignore vertical position. Both tests move the bounds to the
 * camera's height before checking them against the frustum planes.
 */
using UnityEngine;

 public static class RendererExtensions 
{
    public static bool PassedTheCamera(this Renderer renderer, Camera camera)
    {
        // An object still to the right of the camera never counts as passed. To the left of it,
        // passed means its bounds no longer touch the view.
        if(renderer.transform.position.x > camera.transform.position.x)
        {
            return false;
        }

        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
        Bounds bounds = renderer.bounds;
        bounds.center = new Vector3(bounds.center.x, camera.transform.position.y,bounds.center.z);
        return !GeometryUtility.TestPlanesAABB(planes, bounds);
    }

    public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
    {
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
        Bounds bounds = renderer.bounds;
        bounds.center = new Vector3(bounds.center.x, camera.transform.position.y,bounds.center.z);
        return GeometryUtility.TestPlanesAABB(planes, bounds);
    }
}
