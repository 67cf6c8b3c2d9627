/*
 * Drives one world button on the level map, chosen by its GameObject name. OnEnable starts the
 * button's unlock clip paused and resumes it after 0.75 seconds when ApplicationManager.Progress
 * or the ticket count allows; the first clip to complete clears locked. A tap while unlocked plays
 * the play clip. When that clip completes, AnimationEnded stores the chosen level and loads its
 * intro scene if the intro image file exists, or its loader scene otherwise.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour
{
	/// <summary>
	/// Lock overlay animated together with the button; it is hidden when its world is already
	/// unlocked.
	/// </summary>
	public tk2dSpriteAnimator worldLock;

    private tk2dSpriteAnimator anim;

    /// <summary>
    /// Stays true until this button's first clip completes, which is the unlock clip started in
    /// OnEnable. A clip left paused never completes, so taps stay ignored.
    /// </summary>
    protected bool locked = true;

	/// <summary>
	/// Static, so one accepted tap on any button blocks taps on all buttons until a play clip
	/// finishes or a button is enabled again.
	/// </summary>
	private static bool levelAlreadySelected = false;

    private void OnEnable()
    {
		levelAlreadySelected = false;
        anim = GetComponent<tk2dSpriteAnimator>();
        anim.AnimationCompleted = AnimationEnded;
        
        locked = true;

        // Barritas plays its unlock clip unpaused, so it becomes tappable as soon as that clip
        // ends.
        if (name == "Barritas")
        {
            anim.Play ("BarritasUnlock");
            
        }
        else if(name == "Pinguinos")
        {
            anim.Play ("PinguinosUnlock");
            anim.Pause();

            worldLock.gameObject.SetActive(true);

            worldLock.Play ();
            worldLock.Pause();

            // Progress of 2 or more hides the lock and runs the clip at once. Progress from 1 up
            // to below 2 is raised to 2 and the unlock plays after 0.75 seconds. Below 1 the
            // button stays paused and locked.
            if(ApplicationManager.Progress >= 1)
            {
                if(ApplicationManager.Progress >= 2)
                {
                    worldLock.gameObject.SetActive(false);
                    anim.Play ();
                    anim.Resume();
                }
                else
                {
                    if(ApplicationManager.Progress < 2)
                    {
                        ApplicationManager.Progress = 2;
                    }
                    Invoke("Unlock", 0.75f);
                }
            }
        }
        else if(name == "Chocorrol")
        {
            anim.Play ("ChocorrolesUnlock");
            anim.Pause();

            worldLock.gameObject.SetActive(true);
            
            worldLock.Play ();
            worldLock.Pause();

            // Same steps one stage later: 4 or more is already unlocked, and from 3 up to below 4
            // Progress is raised to 4 and the unlock is animated.
            if(ApplicationManager.Progress >= 3)
			{
                if(ApplicationManager.Progress >= 4)
                {
                    worldLock.gameObject.SetActive(false);
                    anim.Play ();
                    anim.Resume();
                }
                else
				{
					if(ApplicationManager.Progress < 4)
					{
						ApplicationManager.Progress = 4;
					}
					Invoke("Unlock", 0.75f);
				}
            }
        }
        else if(name == "Skate")
        {
            anim.Play ("SolvimexUnlock");
            anim.Pause();

            // Unlike the other worlds, Skate never changes Progress or hides its lock; only the
            // ticket count decides whether it unlocks.
            worldLock.Play ();
            worldLock.Resume();
            worldLock.Pause();

            // Solvimex needs 10 tickets each time; they are spent on tap, not on unlock.
            if(ApplicationManager.TicketsToSolvimex >= 10)
            {
                Invoke("Unlock", 0.75f);
            }
        }
    }

    /// <summary>
    /// Resumes both paused clips. When the button's clip completes, AnimationEnded clears locked.
    /// </summary>
    private void Unlock()
    {
        anim.Play ();
        anim.Resume ();

        worldLock.Play ();
        worldLock.Resume ();
    }

	private void OnMouseUpAsButton()
	{
		if(locked || levelAlreadySelected)
		{
			return;
		}
		if (name == "Barritas")
		{
			anim.Play ("BarritasPlay");
			
		}
		else if(name == "Skate")
		{
            // Tickets are deducted, and the bar refreshed, only when the play clip is not already
            // running.
            if(!anim.IsPlaying("SolvimexPlay"))
            {
                ApplicationManager.TicketsToSolvimex -= 10;
                ScoreGansipointsBar.instance.SetTicketsToSolvimex(ApplicationManager.TicketsToSolvimex);
            }
			anim.Play ("SolvimexPlay");
		}
		else if(name == "Pinguinos")
		{
			anim.Play ("PinguinosPlay");
		}
		else if(name == "Chocorrol")
		{
			anim.Play ("ChocorrolesPlay");
		}
		// Marks a selection so that every button ignores taps until the play clip ends.
		levelAlreadySelected = true;
	}

    /// <summary>
    /// The first completion after OnEnable clears locked. Every later completion is treated as the
    /// end of a play clip and leaves the scene.
    /// </summary>
    private void AnimationEnded(tk2dSpriteAnimator animator,  tk2dSpriteAnimationClip clip)
    {
        if(locked)
        {
            locked = false;
            
        }
        else
        {
			// The static flag would otherwise stay set across the scene change.
			levelAlreadySelected = false;
            GameManager.startWithStore = true;
            ApplicationManager.levelSelected = name;
            
            if(name == "Barritas")
            {
                // Each world loads its intro scene when its image file exists under worldintros/,
                // and its loader scene otherwise.
                if(FilesIOManager.FileExists("worldintros/", "barritas.png"))
                {
                    Application.LoadLevel("BarritasIntro");
                }
                else
                {
                    Application.LoadLevel("BarritasLoader");
                }
            }
			else if(name == "Skate")
			{
				if(FilesIOManager.FileExists("worldintros/", "skate.png"))
				{
					Application.LoadLevel("SkateIntro");
				}
				else
				{
                    Application.LoadLevel("SkateLoader");
				}
			}
			else if(name == "Pinguinos")
			{
				if(FilesIOManager.FileExists("worldintros/", "pinguinos.png"))
				{
					Application.LoadLevel("PinguinosIntro");
				}
				else
				{
					Application.LoadLevel("PinguinosLoader");
				}
			}
			else if(name == "Chocorrol")
			{
				if(FilesIOManager.FileExists("worldintros/", "chocorrol.png"))
				{
					Application.LoadLevel("ChocorrolIntro");
				}
				else
				{
					Application.LoadLevel("ChocorrolLoader");
				}
			}
        }
    }
}
