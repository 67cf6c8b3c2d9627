/*
 * On Start, replaces the main texture of the assigned material with textureHulk.
 */
using UnityEngine;

public class CambiaTextura : MonoBehaviour {

    public Material mat;

    public Texture textureHulk;


	// Use this for initialization
	void Start () {
        mat.SetTexture("_MainTex", textureHulk);

    }
}
