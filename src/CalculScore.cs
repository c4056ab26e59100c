/*
 * Computes and displays the player's score. During a flight the free-flight score grows with time.
 * Once the state machine reports a win, it adds fuel and target-distance bonuses, shows each part,
 * saves a new best score for the level and raises the saved highest level reached. On the
 * level-selection screen it shows the saved best scores of levels one to five.
 */
using UnityEngine;
using UnityEngine.UI;

public class CalculScore : MonoBehaviour {
    public Text textFreeflight;
    public Text textScoreFreeFlight;
    public Text textScoreFuel;
    public Text textScoreCible;
    public Text TextScoreFinal;
    public Text textBestScoreLvl_1;
    public Text textBestScoreLvl_2;
    public Text textBestScoreLvl_3;
    public Text textBestScoreLvl_4;
    public Text textBestScoreLvl_5;

    // Update is called once per frame
    void Update () {
        
        // Free-flight score accrues at 100 points per second from launch until impact, so 2.5 s of
        // flight gives 250; the label shows the truncated value.
        if (DATA.instance.isLaunch == true && DATA.instance.impact != true)
        {
            DATA.instance.scoreEnCours += 100 * Time.deltaTime;
            textFreeflight.text = (int)DATA.instance.scoreEnCours + string.Empty;
        } else
        {
            textFreeflight.text = "Wait For Launch";
        }

        // This block runs on every frame while the state is WIN, so the bonuses are recomputed
        // each frame from the same DATA values.
        if (State_Machine.instance.state == STATE.WIN)
        {
            // The equality keeps the unlock from stacking: once saved, DATA reloads lvlMaxAtteint
            // as numerolvl + 1 and the check fails on later frames.
            if(DATA.instance.lvlMaxAtteint == DATA.instance.numerolvl)
                PlayerPrefs.SetInt("lvlMaxAtteint", DATA.instance.numerolvl + 1);

            // The int cast only drops fuelRestant's fraction: fuelMax is a float, so the division
            // keeps its fraction; for example, 150/200 gives 2250 and 200/200 gives 3000.
            DATA.instance.scoreFuel = ((int)DATA.instance.fuelRestant / DATA.instance.fuelMax) * 3000;
            DATA.instance.scoreFuel = (int)DATA.instance.scoreFuel;
            // The target bonus is 10000 divided by the impact distance, so landing 4 units from
            // the target gives 2500 and 20 units gives 500; closer landings score higher, with no
            // cap.
            DATA.instance.scoreCible = (1 / DATA.instance.distanceImpact) * 10000;
            DATA.instance.scoreCible = (int)DATA.instance.scoreCible;
            // The sum keeps the fraction of scoreEnCours until the final cast: 1234.7 + 2250 +
            // 2500 = 5984.7 is saved and shown as 5984, and scoreEnCours itself is truncated only
            // afterwards for its label.
            DATA.instance.scoreFinalLvlActuel = DATA.instance.scoreEnCours + DATA.instance.scoreFuel + DATA.instance.scoreCible;
            DATA.instance.scoreFinalLvlActuel = (int)DATA.instance.scoreFinalLvlActuel;
            DATA.instance.scoreEnCours = (int)DATA.instance.scoreEnCours;
            textScoreFreeFlight.text = DATA.instance.scoreEnCours.ToString();
            textScoreFuel.text = DATA.instance.scoreFuel.ToString();
            textScoreCible.text = DATA.instance.scoreCible.ToString();
            TextScoreFinal.text = DATA.instance.scoreFinalLvlActuel.ToString();

            // numerolvl is zero-based, so level 0 writes BestScoreLvl_1 and level 9 writes
            // BestScoreLvl_10. Only PlayerPrefs changes here; DATA refreshes the compared
            // bestScoreLvl fields from it while in WIN, so a repeated frame no longer counts as a
            // new best.
            if (DATA.instance.numerolvl == 0 && DATA.instance.scoreFinalLvlActuel > DATA.instance.bestScoreLvl_1)
            {
                PlayerPrefs.SetFloat("BestScoreLvl_1", DATA.instance.scoreFinalLvlActuel);               
            }
            if (DATA.instance.numerolvl == 1 && DATA.instance.scoreFinalLvlActuel > DATA.instance.bestScoreLvl_2)
            {
                PlayerPrefs.SetFloat("BestScoreLvl_2", DATA.instance.scoreFinalLvlActuel);
            }
            if (DATA.instance.numerolvl == 2 && DATA.instance.scoreFinalLvlActuel > DATA.instance.bestScoreLvl_3)
            {
                PlayerPrefs.SetFloat("BestScoreLvl_3", DATA.instance.scoreFinalLvlActuel);
            }
            if (DATA.instance.numerolvl == 3 && DATA.instance.scoreFinalLvlActuel > DATA.instance.bestScoreLvl_4)
            {
                PlayerPrefs.SetFloat("BestScoreLvl_4", DATA.instance.scoreFinalLvlActuel);
            }
            if (DATA.instance.numerolvl == 4 && DATA.instance.scoreFinalLvlActuel > DATA.instance.bestScoreLvl_5)
            {
                PlayerPrefs.SetFloat("BestScoreLvl_5", DATA.instance.scoreFinalLvlActuel);
            }
            if (DATA.instance.numerolvl == 5 && DATA.instance.scoreFinalLvlActuel > DATA.instance.bestScoreLvl_6)
            {
                PlayerPrefs.SetFloat("BestScoreLvl_6", DATA.instance.scoreFinalLvlActuel);
            }
            if (DATA.instance.numerolvl == 6 && DATA.instance.scoreFinalLvlActuel > DATA.instance.bestScoreLvl_7)
            {
                PlayerPrefs.SetFloat("BestScoreLvl_7", DATA.instance.scoreFinalLvlActuel);
            }
            if (DATA.instance.numerolvl == 7 && DATA.instance.scoreFinalLvlActuel > DATA.instance.bestScoreLvl_8)
            {
                PlayerPrefs.SetFloat("BestScoreLvl_8", DATA.instance.scoreFinalLvlActuel);
            }
            if (DATA.instance.numerolvl == 8 && DATA.instance.scoreFinalLvlActuel > DATA.instance.bestScoreLvl_9)
            {
                PlayerPrefs.SetFloat("BestScoreLvl_9", DATA.instance.scoreFinalLvlActuel);
            }
            if (DATA.instance.numerolvl == 9 && DATA.instance.scoreFinalLvlActuel > DATA.instance.bestScoreLvl_10)
            {
                PlayerPrefs.SetFloat("BestScoreLvl_10", DATA.instance.scoreFinalLvlActuel);
            }
        }

        // Only the first five levels have best-score labels, although ten scores are saved.
        if (State_Machine.instance.state == STATE.SELECTION_LVL)
        {
            textBestScoreLvl_1.text = DATA.instance.bestScoreLvl_1.ToString();
            textBestScoreLvl_2.text = DATA.instance.bestScoreLvl_2.ToString();
            textBestScoreLvl_3.text = DATA.instance.bestScoreLvl_3.ToString();
            textBestScoreLvl_4.text = DATA.instance.bestScoreLvl_4.ToString();
            textBestScoreLvl_5.text = DATA.instance.bestScoreLvl_5.ToString();
        }
    }
}
