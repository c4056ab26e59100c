/*
 * Shows a three-page tutorial on level 0 until the player closes it. While the state is JEU, it
 * pauses time and shows only the current page. PageSuivante advances the page, and FermerTuto
 * hides the panel, restores time scale 1 and keeps the panel from reappearing.
 */
using UnityEngine;

public class GestionTuto : MonoBehaviour {
    public GameObject Tuto;

    bool tutoFerme = false;
    int pageActuel = 1;
	// Use this for initialization
	void Start ()
    {
        Tuto.SetActive(false);
        if (Tuto.transform.FindChild("Tuto page 1"))
        {
            pageActuel = 1;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        // This activates the panel in any state on level 0; pages switch and time pauses only in
        // JEU.
        if(DATA.instance.numerolvl == 0 && tutoFerme == false)
        {
            Tuto.SetActive(true);
        }
        

        if (Tuto&& State_Machine.instance.state == STATE.JEU && DATA.instance.numerolvl == 0 && tutoFerme == false)
        {
            // Time scale 0 freezes all deltaTime-based movement until FermerTuto sets it back to
            // 1.
            Time.timeScale = 0;

            // Past page 3 no branch matches, so the pages keep their last states; PageSuivante
            // does not cap pageActuel.
            if (pageActuel == 1)
            {
                Tuto.transform.FindChild("Tuto page 1").gameObject.SetActive(true);
                Tuto.transform.FindChild("Tuto page 2").gameObject.SetActive(false);
                Tuto.transform.FindChild("Tuto page 3").gameObject.SetActive(false);
            }

            if (pageActuel == 2)
            {
                Tuto.transform.FindChild("Tuto page 1").gameObject.SetActive(false);
                Tuto.transform.FindChild("Tuto page 2").gameObject.SetActive(true);
                Tuto.transform.FindChild("Tuto page 3").gameObject.SetActive(false);
            }

            if (pageActuel == 3)
            {
                Tuto.transform.FindChild("Tuto page 1").gameObject.SetActive(false);
                Tuto.transform.FindChild("Tuto page 2").gameObject.SetActive(false);
                Tuto.transform.FindChild("Tuto page 3").gameObject.SetActive(true);
            }
        }       

    }

    public void FermerTuto()
    {
        if (Tuto)
        {
            Tuto.SetActive(false);
            Time.timeScale = 1;
            tutoFerme = true;
        }       
    }

    public void PageSuivante()
    {
        pageActuel++;
    }
}
