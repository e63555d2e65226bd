/*
 * Shows one level button on a chapter panel. UpdateLock runs on Start and again whenever
 * IntroManager opens a chapter. It hides or shows the lock, sets whether the parent button
 * responds from saved progress, and fills in the title and sprite named after the levelID's
 * Common.Constellation value. Clicking stores the level on Common and loads the Game scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level : MonoBehaviour {

    public int levelID;
    public GameObject Title;
    public Image Costellation;
    public GameObject  Lock;
    public bool lockToUpdate = false;
    public bool isGift = false;
    public bool isDemo = false;

    /// <summary>
    /// Gift levels compare their negative levelID with Christmas progress, as UpdateLock does.
    /// </summary>
    public bool isLocked
    {
        get {
            if (isGift)
                return -levelID - 1 > PlayerPrefsManager.GetLastLevelPassedChristmas();
            else
                return levelID > PlayerPrefsManager.GetLastLevelPassed();
        }
    }

    // Use this for initialization
    void Start () {
        if(Lock != null && Lock.GetComponent<Animator>()!=null)
            Lock.GetComponent<Animator>().speed = 0.5f + Random.value;
        UpdateLock();
    }
	
	// Update is called once per frame
	void Update () {
    }

    public void UpdateLock() {
        
        // Demo levels are always open. Gift levels map levelID -1 to Christmas progress 0, -2 to
        // 1, and so on, and open once that progress is reached. Regular levels open when levelID
        // is at most the last level passed: with progress 5, level 5 is open and level 6 is
        // locked.
        if (isDemo) {
            Lock.SetActive(false);
            Lock.GetComponentInParent<Button>().interactable = true;
        }else if (isGift)
        {
            if (-levelID - 1 <= PlayerPrefsManager.GetLastLevelPassedChristmas())
            {
                Lock.SetActive(false);
                Lock.GetComponentInParent<Button>().interactable = true;
            }
            else
            {
                Lock.SetActive(true);
                Lock.GetComponentInParent<Button>().interactable = false;
            }
             
            Common.Constellation locConst = (Common.Constellation)this.levelID;
            if (Title != null)
            {
                Title.GetComponent<Text>().text = locConst.ToString();
            }
            if (Costellation != null)
            {

                if ((int)locConst < 72)
                    Costellation.sprite = Resources.Load<Sprite>(locConst.ToString());
            }
        }
        else {
            if (levelID <= PlayerPrefsManager.GetLastLevelPassed())
            {
                Lock.SetActive(false);
                Lock.GetComponentInParent<Button>().interactable = true;
            }
            else
            {
                Lock.SetActive(true);
                Lock.GetComponentInParent<Button>().interactable = false;
            }
            Common.Constellation locConst = (Common.Constellation)this.levelID;
            if (Title != null)
            {
                Title.GetComponent<Text>().text = locConst.ToString();
            }
            if (Costellation != null)
            {

                // A sprite is loaded from Resources by enum name only for values below 72;
                // otherwise the sprite already assigned stays.
                if ((int)locConst < 72)
                    Costellation.sprite = Resources.Load<Sprite>(locConst.ToString());
            }            
        }
    }

    public void SinglePlayerStart()
    {
        // GetComponentInChildren checks this GameObject itself first, so its own Level is used
        // when it is enabled.
        Level levelZero = this.gameObject.GetComponentInChildren<Level>();
        Common.Constellation levelClicked = (Common.Constellation)levelZero.levelID;
        Common.gameToStartSinglePlayer = true;
        Common.constellationToStart = levelClicked;
        Application.LoadLevel("Game");
    }

}
