using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.SceneManagement;

public class HUD : MonoBehaviour
{
    public int levelTime;
    public GameObject gotSick;
    public Text sickText, timeText, gratsText, finalText;
    public GameObject Player1, Player2;

    float curtime;
    bool isGameOver;

    // Start is called before the first frame update
    void Start()
    {
        curtime = levelTime;
        isGameOver = false;
    }

    // Update is called once per frame
    void Update()
    {
        //controls timer
        if(curtime > 0 && !isGameOver)
        {
            // Minutes always get one leading zero, so 125 seconds shows "02:05" and ten minutes
            // shows "010:00".
            timeText.text = "0" + Mathf.FloorToInt(curtime/60).ToString() + ":";
            int seconds = Mathf.FloorToInt(curtime % 60);
            timeText.text += ((seconds >= 10) ? seconds.ToString() : "0" + seconds.ToString());
        }
        else if(curtime <= 0 && !isGameOver)
        {
            //GameOver
            GameOver();
            // Set after GameOver so it runs once; curtime keeps falling below zero afterwards.
            isGameOver = true;
        }

        //decreases time
        curtime -= Time.deltaTime;
    }

    //Executed when curtime = 0
    public void GameOver()
    {
        //player congratulations
        string playerWon = "Congratulations, Player 1!";
        // The player holding more contracted sicknesses wins; equal counts give a draw.
        if(Player1.GetComponent<Player>().ContractedSickness.Count < Player2.GetComponent<Player>().ContractedSickness.Count)
        {
            playerWon = "Congratulations, Player 2!";
        }
        else if (Player1.GetComponent<Player>().ContractedSickness.Count == Player2.GetComponent<Player>().ContractedSickness.Count)
        {
            playerWon = "It's a Draw!";
        }

        //final statements array
        string[] finalStatements = {"SICK MOVES!", "YOU 'RE SICK!", "SO SICK!", "WOW SICK DUDE!"};

        //stop player movement
        Player1.GetComponent<FirstPersonController>().enabled = false;
        Player2.GetComponent<FirstPersonController>().enabled = false;

        gratsText.text = playerWon;
        // Random.Range over 0 to 3.99 floors to 0..3, one index per statement; more statements
        // need a wider range.
        finalText.text = finalStatements[Mathf.FloorToInt(Random.Range(0f, 3.99f))];
        //bring up lose menu
        this.GetComponent<Animator>().SetBool("GameOver", true);

        //Show Cursor
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    //Sets Text
    public void GetSick(string Sickness)
    {
        //set the sick text with illness name
        sickText.text = "Got " + Sickness + "!";
        //bring up got sick slot
        this.GetComponent<Animator>().SetBool("JustGotSick", true);
    }

    public void ReplayBtnPress()
    {
        SceneManager.LoadScene("Level1");
    }
}
