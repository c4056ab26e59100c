using UnityEngine;

/// <summary>
/// Shows a rating of up to three stars per level. Each time the state becomes SELECTION_LVL, it
/// rates the saved best scores of levels one to five against their thresholds. Each time it becomes
/// WIN, it rates the score just earned on the current level. The rating shows or hides the Etoile 1
/// to Etoile 3 children of the matching GameObject.
/// </summary>
public class GestionEtoileWin : MonoBehaviour {

    /// <summary>
    /// These are the scores at or above which a level earns three stars; half of each, by integer
    /// division, separates one star from two.
    /// </summary>
    public int allStar_Lvl_actuel;
    public int allStar_Lvl_1;
    public int allStar_Lvl_2;
    public int allStar_Lvl_3;
    public int allStar_Lvl_4;
    public int allStar_Lvl_5;
    [Space(20)]
    public GameObject EtoileLvl_Actuel;
    public GameObject EtoileLvl_1;
    public GameObject EtoileLvl_2;
    public GameObject EtoileLvl_3;
    public GameObject EtoileLvl_4;
    public GameObject EtoileLvl_5;
    int nbEtoile_Actuel;
    int nbEtoile1;
    int nbEtoile2;
    int nbEtoile3;
    int nbEtoile4;
    int nbEtoile5;
    /// <summary>
    /// These flags make each refresh run once per entry into SELECTION_LVL or WIN; they rearm as
    /// soon as the state leaves it.
    /// </summary>
    bool updateStar = true;
    bool updateStarWin = true;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if (State_Machine.instance.state != STATE.SELECTION_LVL && updateStar == false)
        {
            updateStar = true;
        }

        if (State_Machine.instance.state == STATE.SELECTION_LVL && (updateStar == true))
        {

            calculateNbStar(DATA.instance.bestScoreLvl_1, allStar_Lvl_1, EtoileLvl_1, nbEtoile1);
            calculateNbStar(DATA.instance.bestScoreLvl_2, allStar_Lvl_2, EtoileLvl_2, nbEtoile2);
            calculateNbStar(DATA.instance.bestScoreLvl_3, allStar_Lvl_3, EtoileLvl_3, nbEtoile3);
            calculateNbStar(DATA.instance.bestScoreLvl_4, allStar_Lvl_4, EtoileLvl_4, nbEtoile4);
            calculateNbStar(DATA.instance.bestScoreLvl_5, allStar_Lvl_5, EtoileLvl_5, nbEtoile5);

            updateStar = false;
        }

        if (State_Machine.instance.state != STATE.WIN && updateStarWin == false)
        {
            updateStarWin = true;
        }

        if (State_Machine.instance.state == STATE.WIN && (updateStarWin == true))
        {

            // Only levels 0 to 4 have a threshold; on any other level allStar_Lvl_actuel keeps its
            // last value.
            if (DATA.instance.numerolvl == 0)
            {
                allStar_Lvl_actuel = allStar_Lvl_1;
            }
            else if(DATA.instance.numerolvl == 1)
            {
                allStar_Lvl_actuel = allStar_Lvl_2;
            }
            else if (DATA.instance.numerolvl == 2)
            {
                allStar_Lvl_actuel = allStar_Lvl_3;
            }
            else if (DATA.instance.numerolvl == 3)
            {
                allStar_Lvl_actuel = allStar_Lvl_4;
            }
            else if (DATA.instance.numerolvl == 4)
            {
                allStar_Lvl_actuel = allStar_Lvl_5;
            }

            calculateNbStar(DATA.instance.scoreFinalLvlActuel, allStar_Lvl_actuel, EtoileLvl_Actuel, nbEtoile_Actuel);

            updateStarWin = false;
        }
    }

    void calculateNbStar(float bestScore, int allStar, GameObject EtoileLvl, int nbEtoile)
    {       
       
        // The checks run in order and a later match overrides an earlier one. With allStar 3000:
        // 3500 gives 3, 1000 gives 1, and exactly 1500 matches both the one-star and the two-star
        // checks, so it ends as 2. A score of 0 gives 0.
        if (bestScore >= allStar)
        {
            nbEtoile = 3;
        }
        if (bestScore == 0)
        {
            nbEtoile = 0;
        }
        if (bestScore <= allStar / 2 && bestScore > 0)
        {
            nbEtoile = 1;
        }

        if (bestScore >= allStar / 2 && bestScore < allStar)
        {
            nbEtoile = 2;
        }

            // Each count sets all three stars explicitly, so a refresh also hides stars left over
            // from an earlier, higher count.
            if (nbEtoile == 3)
        {
            EtoileLvl.transform.FindChild("Etoile 1").gameObject.SetActive(true);
            EtoileLvl.transform.FindChild("Etoile 2").gameObject.SetActive(true);
            EtoileLvl.transform.FindChild("Etoile 3").gameObject.SetActive(true);
        }
        if (nbEtoile == 2)
        {
            EtoileLvl.transform.FindChild("Etoile 1").gameObject.SetActive(true);
            EtoileLvl.transform.FindChild("Etoile 2").gameObject.SetActive(true);
            EtoileLvl.transform.FindChild("Etoile 3").gameObject.SetActive(false);
        }
        if (nbEtoile == 1)
        {
            EtoileLvl.transform.FindChild("Etoile 1").gameObject.SetActive(true);
            EtoileLvl.transform.FindChild("Etoile 2").gameObject.SetActive(false);
            EtoileLvl.transform.FindChild("Etoile 3").gameObject.SetActive(false);
        }
        if (nbEtoile == 0)
        {
            EtoileLvl.transform.FindChild("Etoile 1").gameObject.SetActive(false);
            EtoileLvl.transform.FindChild("Etoile 2").gameObject.SetActive(false);
            EtoileLvl.transform.FindChild("Etoile 3").gameObject.SetActive(false);
        }
    }

}
