/*
 * Shows the upgrade panel for the loaded world and sets its three buttons from
 * ApplicationManager.CurrentUpgradeLevel and the points balance. Start turns on the item group
 * whose world matches the scene name, then calls UpdateButtons. UpdateButtons shows upgrades below
 * the current level as added, the one at the current level as buyable only when affordable, and
 * those above as unavailable. A button's collider is enabled only when it is buyable, so only that
 * button responds to clicks. UpdateButtons reads the current state on each call, so calling it
 * again refreshes the panel.
 */
using UnityEngine;

public class UpgradesWindow : MonoBehaviour 
{

    public GameObject barritasItems;
    public GameObject chocorrolItems;
    public GameObject pinguinosItems;
    public GameObject solvimexItems;
    public tk2dSprite boton1;
    public tk2dSprite boton2;
    public tk2dSprite boton3;
    public BoxCollider boton1col;
    public BoxCollider boton2col;
    public BoxCollider boton3col;

    void Start()
    {
        // These are separate ifs, but the scene names differ, so at most one group turns on; a
        // scene matching none of them activates no group.
        if (Application.loadedLevelName == "Barritas")
        {
            barritasItems.SetActive(true);
        }
        if (Application.loadedLevelName == "Skate")
        {
            solvimexItems.SetActive(true);
        }
        if (Application.loadedLevelName == "Pinguinos")
        {
            pinguinosItems.SetActive(true);
        }
        if (Application.loadedLevelName == "Chocorrol")
        {
            chocorrolItems.SetActive(true);
        }
        UpdateButtons();
    }

	public void UpdateButtons()
	{
        // Level N means N upgrades are bought. The next upgrade costs 100 times (N + 1); for
        // example, level 1 needs 200 points for button 2.
        int currentLevel = ApplicationManager.CurrentUpgradeLevel;

        switch (currentLevel)
        {
            case 0:
                #region First level
                // Primer boton
                if (ApplicationManager.Gansipoints >= 100)
                {
                    // Button 1 costs 100 points. With 99 points it shows the locked sprite and its
                    // collider is off.
                    boton1.SetSprite("miraria_ready_button_add");
                    boton1col.enabled = true;
                }
                else
                {
                    boton1.SetSprite("miraria_button_add_locked");
                    boton1col.enabled = false;
                }

                // Segundo boton
                boton2.SetSprite("miraria_wallpapers_notavailable-01");
                // Upgrades after the current one stay unavailable until the earlier ones are
                // bought.
                boton2col.enabled = false;
                // Tercer Boton
                boton3.SetSprite("miraria_wallpapers_notavailable-01");
                boton3col.enabled = false;
                #endregion
                break;
            case 1:
                #region Second level
                // Primer Boton
                boton1.SetSprite("miraria_ready_button_added");
                // A bought upgrade shows the added sprite with its collider off, so it cannot be
                // bought again.
                boton1col.enabled = false;
                // Segundo Boton
                if (ApplicationManager.Gansipoints >= 200)
                {
                    // Needs at least 200 points; otherwise it shows the locked sprite and cannot
                    // be clicked.
                    boton2.SetSprite("miraria_ready_button_add");
                    boton2col.enabled = true;
                }
                else
                {
                    boton2.SetSprite("miraria_button_add_locked");
                    boton2col.enabled = false;
                }
                // Tercer Boton
                boton3.SetSprite("miraria_wallpapers_notavailable-01");
                boton3col.enabled = false;
                #endregion
                break;
            case 2:
                #region Third level
                // Primer Boton
                boton1.SetSprite("miraria_ready_button_added");
                boton1col.enabled = false;
                // Segundo Boton
                boton2.SetSprite("miraria_ready_button_added");
                boton2col.enabled = false;
                // Tercer Boton
                if (ApplicationManager.Gansipoints >= 300)
                {
                    // Needs at least 300 points. This is the last purchasable upgrade.
                    boton3.SetSprite("miraria_ready_button_add");
                    boton3col.enabled = true;
                }
                else
                {
                    boton3.SetSprite("miraria_button_add_locked");
                    boton3col.enabled = false;
                }
                #endregion
                break;
            case 3:
                #region Last level
                // Primer Boton
                boton1.SetSprite("miraria_ready_button_added");
                boton1col.enabled = false;
                // Segundo Boton
                boton2.SetSprite("miraria_ready_button_added");
                boton2col.enabled = false;
                // Tercer Boton
                boton3.SetSprite("miraria_ready_button_added");
                boton3col.enabled = false;
                #endregion
                // Any level outside 0 to 3 matches no case and leaves every button as it was.
                break;
        }
    }
}
