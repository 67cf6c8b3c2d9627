using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// Drives one tracked target: when tracking is found it opens a video or scene (for the object
    /// named "Logo") or requests a 3D model, and it destroys that model when tracking is lost.
    /// </summary>
    public class DefaultTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
    {
        public Model3DNames modelToGet;
        private GameObject model3D;
        /// <summary>
        /// True only while this handler holds the shared ARManager.foundTarget claim; it gates
        /// LoadedModel and decides who clears the claim.
        /// </summary>
        private bool waitingForModel;

        private TrackableBehaviour mTrackableBehaviour;

        void Start()
        {
            // If there is no TrackableBehaviour on the same object, no handler is registered and
            // no state-change callbacks arrive.
            mTrackableBehaviour = GetComponent<TrackableBehaviour>();
            if (mTrackableBehaviour)
                mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
        public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
        {
            // Every other status counts as lost.
            if (newStatus == TrackableBehaviour.Status.DETECTED ||
                newStatus == TrackableBehaviour.Status.TRACKED ||
                newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
            {
                OnTrackingFound();
            }
            else
            {
                OnTrackingLost();
            }
        }

        private void OnTrackingFound()
        {
            // Compares the GameObject's own name, so only an object named exactly "Logo" takes
            // this branch.
            if (name == "Logo")
            {
                string videoURL = DatabaseManager.instance.GetVideoURL();
                string specialEvent = DatabaseManager.instance.GetSpecialEvent();

                // A null or empty URL from the database falls back to a fixed video link.
                if (string.IsNullOrEmpty(videoURL))
                    videoURL = "https://youtu.be/jNi_kC8krwg";

                if (specialEvent == "Christmas")
                    Application.LoadLevel("Christmas");
                else
                    Application.OpenURL(videoURL);
            }
            else
            {
                // ARManager.foundTarget is static and shared, so only the first target found
                // requests a model; others are ignored until that one is lost.
                if (!ARManager.foundTarget)
                {
                    // Passes this handler so the loader can call LoadedModel back with the result.
                    Models3D.instance.GetObject(modelToGet, this);
                    ARManager.foundTarget = true;
                    waitingForModel = true;
                }
            }
        }
        public void LoadedModel(GameObject obj)
        {
            // A callback that arrives after tracking was lost finds waitingForModel false and is
            // dropped.
            if (waitingForModel)
            {
                if (model3D != null)
                    Destroy(model3D);

                // The model's name must parse as an integer or int.Parse throws. For example, "13"
                // spawns at the prefab's own pose, "5" is placed above this target and tilted 90
                // degrees on X, and "6", "7", "12" or any value up to 4 use this target's pose.
                if (int.Parse(obj.name) > 12)
                {
                    model3D = Instantiate(obj, obj.transform.position, obj.transform.rotation) as GameObject;
                }
                else if (int.Parse(obj.name) > 4 && int.Parse(obj.name) != 6 && int.Parse(obj.name) != 7 && int.Parse(obj.name) != 12)
                {
                    // The offset is half a unit up and 0.3 back in world space.
                    model3D = Instantiate(obj, transform.position + new Vector3(0, .5f, -.3f), obj.transform.rotation) as GameObject;
                    model3D.transform.eulerAngles = new Vector3(90, 0, 0);
                }
                else
                {
                    model3D = Instantiate(obj, transform.position, transform.rotation) as GameObject;

                }

                // Unless Models3D.unlockTrueAngle is set, the listed models get an extra 45-degree
                // tilt about X on top of their placement.
                if (!Models3D.unlockTrueAngle)
                {
                    switch (modelToGet)
                    {   //Models paraditos sin lado correcto
                        case Model3DNames.FRANKENSTEIN:
                        case Model3DNames.SOLVIMEX_ZOMBIE:
                        case Model3DNames.PINGUINO_ZOMBIE:
                        case Model3DNames.LOBO:
                        case Model3DNames.ZOMBIE_2015:
                            model3D.transform.Rotate(new Vector3(45, 0, 0));
                            break;
                        default:
                            break;
                    }
                }

                model3D.SetActive(true);
            }
        }
        private void OnTrackingLost()
        {
            if (model3D != null)
                Destroy(model3D);
            model3D = null;
            // Only the handler that asked for a model frees the shared flag.
            if (waitingForModel)
                ARManager.foundTarget = false;
            // Resetting this makes LoadedModel ignore a model that arrives after the loss.
            waitingForModel = false;
        }
    }
}
