/*
 * Forwards a click to ZombieManager by this GameObject's name: EyeArea calls EyePressed, MouthArea
 * calls MouthPressed, and any other name does nothing.
 */
using UnityEngine;

public class ZombieAreas : MonoBehaviour
{
    private void Clicked()
    {
        if(gameObject.name == "EyeArea")
        {
            ZombieManager.instance.EyePressed();
        }
        else if(gameObject.name == "MouthArea")
        {
            ZombieManager.instance.MouthPressed();
        }
    }
}
