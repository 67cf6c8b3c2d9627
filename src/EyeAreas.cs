/*
 * Forwards clicks and swipes on an eye hit area to the EyeManager singleton, choosing the action
 * by this GameObject's exact name; objects with other names do nothing.
 */
using UnityEngine;

public class EyeAreas : MonoBehaviour
{
    private void Clicked()
    {
        if(gameObject.name == "UpperEyeArea")
        {
            EyeManager.instance.Fall();
        }
        else if(gameObject.name == "LowerEyeArea")
        {
            EyeManager.instance.Raise();
        }
    }

    private void LeftSwipe()
    {
        if(gameObject.name == "LowerEyeArea")
        {
            EyeManager.instance.SwipeLeft();
        }
    }

    private void RightSwipe()
    {
        if(gameObject.name == "LowerEyeArea")
        {
            EyeManager.instance.SwipeRight();
        }
    }
}
