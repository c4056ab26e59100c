/*
 * Holds the game's shared state as a singleton: flight and fuel values, score parts, prefabs and
 * particle systems spawned by other scripts, level progress and saved best scores. Start registers
 * the first instance and sets fuelMax to 200. While the state is WIN or SELECTION_LVL, Update
 * reloads the best scores and level progress from PlayerPrefs every frame.
 */
using UnityEngine;

public class DATA : MonoBehaviour {

    static public DATA instance;
    public float fuelMax;
    public float fuelRestant;
    public float scoreEnCours;
    public float scoreCible;
    public float scoreFuel;
    public float distanceImpact;
    public float scoreFinalLvlActuel;
    public bool isLaunch;
    public bool impact;
    public bool estDetruit;
    public Object vaisseauObject;
    public ParticleSystem explosionVaisseau;
    public ParticleSystem explosionObjets;
    public ParticleSystem explosionEnd;
    public Object[] LVLS;
    public int numerolvl;

    public int lvlMaxAtteint;
    public int dernierLvlJoue;
    public int lvlmax = 5;

    public float bestScoreLvl_1;
    public float bestScoreLvl_2;
    public float bestScoreLvl_3;
    public float bestScoreLvl_4;
    public float bestScoreLvl_5;
    public float bestScoreLvl_6;
    public float bestScoreLvl_7;
    public float bestScoreLvl_8;
    public float bestScoreLvl_9;
    public float bestScoreLvl_10;

    // Use this for initialization
    void Start () {
        // A later copy only logs and leaves instance pointing at the first one; it still sets its
        // own fuelMax and runs its own Update.
        if (instance != null)
        {
            Debug.Log("Objet déja instancié");
        } else
        {
            instance = this;
        }

        fuelMax = 200;
    }
	
	// Update is called once per frame
	void Update () {

        if(State_Machine.instance.state == STATE.WIN||State_Machine.instance.state == STATE.SELECTION_LVL)
        {
            // PlayerPrefs.GetFloat returns 0 for a key never saved, so an unplayed level reads as
            // 0, which the star display treats as no stars.
            bestScoreLvl_1 = PlayerPrefs.GetFloat("BestScoreLvl_1");
            bestScoreLvl_2 = PlayerPrefs.GetFloat("BestScoreLvl_2");
            bestScoreLvl_3 = PlayerPrefs.GetFloat("BestScoreLvl_3");
            bestScoreLvl_4 = PlayerPrefs.GetFloat("BestScoreLvl_4");
            bestScoreLvl_5 = PlayerPrefs.GetFloat("BestScoreLvl_5");
            bestScoreLvl_6 = PlayerPrefs.GetFloat("BestScoreLvl_6");
            bestScoreLvl_7 = PlayerPrefs.GetFloat("BestScoreLvl_7");
            bestScoreLvl_8 = PlayerPrefs.GetFloat("BestScoreLvl_8");
            bestScoreLvl_9 = PlayerPrefs.GetFloat("BestScoreLvl_9");
            bestScoreLvl_10 = PlayerPrefs.GetFloat("BestScoreLvl_10");
            lvlMaxAtteint = PlayerPrefs.GetInt("lvlMaxAtteint");
            dernierLvlJoue = PlayerPrefs.GetInt("dernierLvlJoue");
        }
               

    }
}
