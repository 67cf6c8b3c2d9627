/*
 * Player base class that turns each trigger contact into changes to health, powerup, score or game
 * state by checking the other object's tag, and mirrors the results to GameManager's bars. Health
 * runs from 0 to 5 and powerup from 0 to 100. A dash spends powerup one point per timed Invoke
 * until it reaches zero. Crashed ends the run by setting isDead and scheduling the end popup.
 * Subclasses read isDashing, isDead and powerup in their own Update loops. Awake registers the
 * instance as GameManager.mainCharacter, so a later instance replaces it.
 */
using UnityEngine;

public class Character : MonoBehaviour
{
    [HideInInspector]
    public bool isDashing = false;
    [HideInInspector]
    public bool isDead = false;

    protected int healthPoints = 5;
    protected int powerup = 0;
    protected float boostSpeed = 0.0f;
    public tk2dSpriteAnimator CrashParticle;
    public GameObject headPosition;
    public GameObject glow;
    public GameObject startDash;
    public GameObject dieSprite;

    public bool inputPressed = false;
    public SwipeDirection currentSwipe;

    #region Monobehavior Callbacks

    void Awake()
    {				
        // Other scripts, such as CharacterParticles and SlapHand, reach the character through this
        // static.
        GameManager.mainCharacter = this;
        isDashing = false;
        isDead = false;
    }

    #endregion

    #region Service Methods

    public void GameStarted()
    {
        // At upgrade level 1 or higher the run starts with a full powerup bar, so a dash is
        // available at once.
        if (GameManager.upgradeLevel >= 1)
        {
            powerup = 100;
            GameManager.powerUpBar.SetPercetage(1.0f);
        }
    }

    protected virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "DashFragment")
        {
            // Fragments give 2 powerup normally and 1 while dashing; at upgrade 3 IncreasePowerup
            // doubles the dashing 1 back to 2.
            if (!isDashing)
                IncreasePowerup(2);
            else
                IncreasePowerup(1);
            GameManager.instance.IncreaseScore(10);
            other.GetComponent<CollectiblePowerup>().Collected();
            AudioManager.instance.ReproduceSound(GameSounds.DashFragment);
        }
        else if (other.gameObject.tag == "LevelCompletionFragment")
        {
            GameManager.instance.IncreaseLevelProgress(1);
            GameManager.instance.IncreaseScore(50);
            other.GetComponent<CollectiblePowerup>().Collected();
            AudioManager.instance.ReproduceSound(GameSounds.LevelCompletionFragment);
        }
        else if (other.gameObject.tag == "Destructible")
        {
            CreateCrashParticle();
            other.gameObject.GetComponent<DestructibleObject>().CollidedWithCharacter();
            // A dashing character breaks destructibles for free; otherwise the object still reacts
            // but the character loses one HP.
            if (!isDashing)
                ReduceHP();
        }
        else if (other.gameObject.tag == "CrashZone")
        {
            CreateCrashParticle();
            // While dashing, crash zones that carry a DestructibleObject are smashed, but plain
            // crash zones still end the run whether dashing or not.
            if (isDashing)
            {
                if(other.gameObject.GetComponent<DestructibleObject>() != null)
                    other.gameObject.GetComponent<DestructibleObject>().CollidedWithCharacter() ;
                else{					
					AudioManager.instance.ReproduceSound(GameplayElementsSounds.CrashPipe);
                	Crashed();
				}
            }
            else
            {
				AudioManager.instance.ReproduceSound(GameplayElementsSounds.CrashPipe);
                Crashed();
			}
        }
        else if (other.gameObject.tag == "BoostZone")
        {
            ApplyBoost(other.gameObject.GetComponent<BoostZone>().speed);
        }
        else if (other.gameObject.tag == "Health")
        {
            IncreaseHP();
            other.GetComponent<CollectiblePowerup>().Collected();
        }
        else if(other.gameObject.tag == "Gansipoint")
        {
            if (!isDashing)
                IncreasePowerup(2);
            else
                IncreasePowerup(1);
            IncreaseGansipoints(1);
            GameManager.instance.IncreaseScore(50);
            other.GetComponent<CollectiblePowerup>().Collected();
            AudioManager.instance.ReproduceSound(GameSounds.DashFragment);
        }
        else if(other.gameObject.tag == "InstaDeathZone")
        {
            CreateCrashParticle();
            if (isDashing)
            {
                other.gameObject.GetComponent<DestructibleObject>().CollidedWithCharacter();
            }
            else
            {
                AudioManager.instance.ReproduceSound(GameplayElementsSounds.CrashPipe);
                // HP drains one point at a time so that ReduceHP's zero check fires and runs the
                // death sequence; Crashed then leaves healthPoints at 0, which ends the loop.
                while (healthPoints > 0)
                    ReduceHP();
            }
        }
        else if (other.gameObject.tag == "TutorialWarpZone")
        {
            AudioManager.instance.ReproduceSound(GameSounds.Die);
            transform.position = other.GetComponent<TutorialWarpZone>().GetWarpPosition();
        }
        else if (other.gameObject.tag == "TutorialTextArea")
        {
            GameManager.instance.PopupTutorial.SetActive(true);
            other.gameObject.GetComponent<TutorialTextArea>().ShowText();
        }
        else if (other.gameObject.tag == "TutorialTextAreaHide")
        {
            GameManager.instance.PopupTutorial.SetActive(false);
        }
        else if (other.gameObject.tag == "TutorialAdvanceArea")
        {
            GameManager.tutorialIndex++;
        }
        else if(other.gameObject.tag == "UnlockSkate")
        {
            AudioManager.instance.ReproduceSound(GameSounds.RememberMe);
            ApplicationManager.TicketsToSolvimex++;
            other.GetComponent<CollectiblePowerup>().Collected();
        }
    }

    void OnTriggerExit(Collider other)
    {
        // boostSpeed is a single value: entering a boost zone sets it and leaving any boost zone
        // clears it.
        if (other.gameObject.tag == "BoostZone")
        {
            StopBoost();
        }
    }

    private void IncreaseHP()
    {
        healthPoints++;
        // At upgrade 3 a pickup while dashing heals 2, and the total is capped at 5, so 4 + 2 = 6
        // clamps to 5.
        if(isDashing && GameManager.upgradeLevel >= 3)
            healthPoints++;
        if (healthPoints > 5)
            healthPoints = 5;
        GameManager.healthBar.SetHP(healthPoints);
    }

    protected void ReduceHP()
    {
        healthPoints--;
        GameManager.healthBar.SetHP(healthPoints);
        // At zero the die sprite replaces the hidden renderer before Crashed runs the end
        // sequence.
        if (healthPoints <= 0)
        {
            dieSprite.SetActive(true);
            GetComponent<Renderer>().enabled = false;
            Crashed();
        }
    }

    protected void ApplyBoost(float speed)
    {
        boostSpeed = speed;
    }

    protected void StopBoost()
    {
        boostSpeed = 0.0f;
    }

    protected void IncreaseGansipoints(int value)
    {
        ApplicationManager.Gansipoints += value;
        // The dash bonus at upgrade 3 doubles the award, so IncreaseGansipoints(5) adds 10.
        if (isDashing && GameManager.upgradeLevel >= 3)
            ApplicationManager.Gansipoints += value;
        GameManager.scoreGansipointsBar.SetGansipoints (ApplicationManager.Gansipoints);
    }

    protected void IncreasePowerup(int value = 1)
    {
        powerup += value;
        // The same doubling as for gansipoints applies here. For example, 99 + 2 + 2 = 103 clamps
        // to 100, and the bar receives powerup / 100.0f, so 100 shows as 1.0.
        if (isDashing && GameManager.upgradeLevel >= 3)
            powerup += value;
        if (powerup >= 100)
            powerup = 100;
        GameManager.powerUpBar.SetPercetage(powerup / 100.0f);
    }

    protected void DecreasePowerup(int value = 1)
    {
        powerup -= value;
        // Powerup is floored at 0, and the bar gets the clamped fraction.
        if (powerup <= 0)
            powerup = 0;
        GameManager.powerUpBar.SetPercetage(powerup / 100.0f);
    }

    protected void StartDash()
    {
        isDashing = true;
        // Starts the drain loop, which keeps the dash running until powerup reaches 0.
        DepetePowerup();
        GetComponent<TrailRenderer>().enabled = true;
        glow.SetActive(true);
        startDash.GetComponent<tk2dSpriteAnimator>().Play();
        // The dash sound is chosen by the loaded scene's name, and other scenes get none here.
        // Subclasses also play GameSounds.Dash when they call this.
        if (Application.loadedLevelName == "Barritas")
        {			
            AudioManager.instance.ReproduceSound (GameSounds.BarritasDash);
        }
        else if (Application.loadedLevelName == "Skate")
        {
			AudioManager.instance.ReproduceSound(GameSounds.SolvimexDash);
        }
        else if (Application.loadedLevelName == "Pinguinos")
        {
			AudioManager.instance.ReproduceSound(GameSounds.PinguinosDash);
        }
        else if (Application.loadedLevelName == "Chocorrol")
        {
			AudioManager.instance.ReproduceSound(GameSounds.ChocorrolesDash);
        }		
    }

    void DepetePowerup()
    {
        // Each tick costs one point, so a full bar lasts about 10 seconds at upgrade 2 or higher
        // (0.1 s ticks) and about 7.5 seconds below that (0.075 s ticks). The Invoke calls use the
        // method name as a string, so renaming the method breaks the loop without a compile error.
        DecreasePowerup(1);
        if (powerup > 0)
        {
            if(GameManager.upgradeLevel >= 2)
                Invoke("DepetePowerup", 0.1f);
            else
               Invoke("DepetePowerup", 0.075f);
        }
        else
        {
            StopDash();
        }
    }

    void StopDash()
    {
        isDashing = false;
        GetComponent<TrailRenderer>().enabled = false;
        glow.SetActive(false);
    }

    public void Crashed()
    {
        // Any dash is ended first so that the trail and the glow switch off.
        if (isDashing)
            StopDash();
        AudioManager.instance.ReproduceSound(GameSounds.Die);
        // HP is forced to 0 so that a crash from any path shows an empty health bar.
        healthPoints = 0;
        GameManager.healthBar.SetHP(healthPoints);
        isDead = true;
        // The saves and the popup follow 1.5 s later, through an Invoke by method name.
        Invoke("ShowEndGamePopup", 1.5f);		
        GameManager.instance.Pause.SetActive(false);
		GameManager.currentGameState = GameState.GameEnded ;
		EntireGameScroll.instance.Scroll();
    }

    public void ShowEndGamePopup()
    {
        // Both managers are saved before the end-game popup appears.
        GameManager.instance.Save();
        ApplicationManager.instance.Save();
        GameManager.instance.PopupEndGame.SetActive(true);
    }

    protected void CreateCrashParticle()
    {
        // The single crash animator is moved to the head and replayed, so it serves every impact.
        CrashParticle.transform.position = headPosition.transform.position;
        CrashParticle.Play();
    }

    #endregion
}
