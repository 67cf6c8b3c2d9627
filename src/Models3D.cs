using System.Collections;
using UnityEngine;
using Vuforia;

/// <summary>
/// Holds the AR models, one per Model3DNames value in the enum's order, and hands them to the targets.
/// </summary>
public class Models3D : MonoBehaviour
{
    public static Models3D instance;
    public static bool unlockTrueAngle = false;

    public GameObject[] models;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// RANDOM picks one of the others. The model is named by its value's number, which LoadedModel reads,
    /// and comes on the next frame, once the handler waits for it.
    /// </summary>
    public void GetObject(Model3DNames modelName, DefaultTrackableEventHandler handler)
    {
        if (modelName == Model3DNames.RANDOM)
            modelName = (Model3DNames)Random.Range(0, (int)Model3DNames.RANDOM);
        GameObject model = models[(int)modelName];
        model.name = ((int)modelName).ToString();
        StartCoroutine(HandOver(model, handler));
    }

    IEnumerator HandOver(GameObject model, DefaultTrackableEventHandler handler)
    {
        yield return null;
        handler.LoadedModel(model);
    }
}
