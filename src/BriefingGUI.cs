/*
 * Runs the pre-match briefing screen, using state shared through the scene's GameGlobals. Start
 * advances the game day when flagged and sets the opponent and difficulty. Each OnGUI pass then
 * draws both teams' flags and names, the cup for the field size, and buttons that load the next
 * scene. In tournament mode (gGameType 1) difficulty comes from the game day, and the player can
 * open the table or start the match. In any other mode the player picks one of four difficulty
 * buttons. A 0.2 second guard, timed from the first Update, ignores a click or Jump press that
 * comes too soon.
 */
using UnityEngine;

public class BriefingGUI : MonoBehaviour
{
    public GUISkin guiSkin;
    public Texture2D backdrop;
    public Texture2D screenOver;

    private GameGlobals gameGlobals;
    private JeepCarTextureSetter jeepCarTextureSetter;
    /// <summary>
    /// Set when a match scene is requested, so later GUI passes show the "loading..." label until
    /// the scene switches.
    /// </summary>
    private bool isLoading;


    public AudioClip clickSound;


    public Texture2D buttonCerceve;
    public Texture2D smallCupTexture;
    public Texture2D mediumCupTexture;
    public Texture2D bigCupTexture;

    /// <summary>
    /// Stays -1 until the first Update stores Time.time; the play and table handlers measure their
    /// 0.2 second guard from it.
    /// </summary>
    private float startTime;
    void Start()
    {



        // The code below and OnGUI use these references without null checks, so the scene needs a
        // GameGlobals and a JeepCarTextureSetter.
        this.gameGlobals = (GameGlobals)FindObjectOfType(typeof(GameGlobals));
        this.jeepCarTextureSetter = (JeepCarTextureSetter)FindObjectOfType(typeof(JeepCarTextureSetter));
        this.gameGlobals.gTableCameFrom = "briefing";
        if (this.gameGlobals.targetPlatform == GameGlobals.ANDROID)
        {            
            {
                // On Android the screen is fixed at 480x320, the size the hardcoded pixel
                // rectangles in OnGUI are laid out for.
                Screen.SetResolution(480, 320, true);
            }
        }
        


        // The day advances only when the flag is set, and the flag is cleared at the end, so
        // entering the briefing again without it set keeps the same day.
        if (this.gameGlobals.isGameDayToIncreased)
        {

            this.gameGlobals.gGameDay++;
            if (this.gameGlobals.isIamInFinals)
            {
                // In the finals the day is forced to 8, whatever the increment gave.
                this.gameGlobals.gGameDay = 8;
            }
            // Difficulty is the day plus one, except days 6 and 7 give 8 and day 8 gives 9. For
            // example, day 3 gives 4, day 5 gives 6, day 6 gives 8 and day 8 gives 9.
            this.gameGlobals.hardDegree = this.gameGlobals.gGameDay + 1;
            if (this.gameGlobals.gGameDay == 6)
            {                
                this.gameGlobals.hardDegree = 8;
            }
            else if (this.gameGlobals.gGameDay == 7)
            {             
                this.gameGlobals.hardDegree = 8;
            }
            else if (this.gameGlobals.gGameDay == 8)
            {              
                this.gameGlobals.hardDegree = 9;
            }
            Debug.Log("harddegree1111: gameGlobals.gGameDay : " + this.gameGlobals.gGameDay);
            Debug.Log("harddegree11111:" + this.gameGlobals.hardDegree);
            this.gameGlobals.isGameDayToIncreased = false;
        }
        


        // Tournament mode takes the opponent from findMyOpponentId and recomputes difficulty from
        // the current day with the same mapping. Any other mode starts at 4, the value the normal
        // button shows as selected.
        if (this.gameGlobals.gGameType == 1)
        {
            this.gameGlobals.gOppTeamId = this.gameGlobals.findMyOpponentId();


            this.gameGlobals.hardDegree = this.gameGlobals.gGameDay + 1;
            if (this.gameGlobals.gGameDay == 6)
            {                
                this.gameGlobals.hardDegree = 8;
            }
            else if (this.gameGlobals.gGameDay == 7)
            {               
                this.gameGlobals.hardDegree = 8;
            }
            else if (this.gameGlobals.gGameDay == 8)
            {                
                this.gameGlobals.hardDegree = 9;
            }
            Debug.Log("harddegree2222: gameGlobals.gGameDay : " + this.gameGlobals.gGameDay);
            Debug.Log("harddegree2222: gameGlobals.hardDegree : " + this.gameGlobals.hardDegree);      

            
        }
        else
        {
            this.gameGlobals.hardDegree = 4;
        }
        this.jeepCarTextureSetter.SetTextures();
        
        this.gameGlobals.isFrontBallKeeper = true;
        // Resetting to -1 means the guard is not armed until the next Update has run.
        this.startTime = -1;
        // Time.timeScale is global and carries over between scenes, so it is set here from the
        // shared value.
        Time.timeScale = this.gameGlobals.gameTimeScale;

    }
	
    void Update ()
    {
       
        // Only the first Update writes the time, so startTime marks the first frame of this
        // screen, not Start.
        if (this.startTime == -1)
        {
            this.startTime = Time.time;
        }
    }

    void OnGUI()
    {       
        // A missing skin is only logged. Drawing carries on with whatever skin is current.
        if (guiSkin)
        {
            GUI.skin = guiSkin;
        }
        else
        {
            Debug.Log("StartMenuGUI: GUI Skin object missing!");
        }



        GUIStyle activeBtnStyle = new GUIStyle();
        activeBtnStyle.active.background = backdrop;
        // The player's team is on the left and the opponent on the right. Both flags and long
        // names are indexed by the team ids that Start set.
        GUI.Label(new Rect(83, 6, 50, 30), this.gameGlobals.smallFlagtextures[this.gameGlobals.gMyTeamId]);
        GUI.Label(new Rect(359, 6, 50, 30), this.gameGlobals.smallFlagtextures[this.gameGlobals.gOppTeamId]);
        GUI.Label(new Rect(1, 139, 200, 80), this.gameGlobals.gTeamList[this.gameGlobals.gMyTeamId].longName, guiSkin.FindStyle("arialbd20yellow"));
        GUI.Label(new Rect(278, 139, 200, 80), this.gameGlobals.gTeamList[this.gameGlobals.gOppTeamId].longName, guiSkin.FindStyle("arialbd20yellow"));

        // gFieldType 1, 2 and 3 pick the small, medium and big cup and the matching match scene
        // below. Any other value draws no cup and starts no match.
        if (this.gameGlobals.gFieldType == 1)
        {
            GUI.DrawTexture(new Rect(186, 36, 110, 70), smallCupTexture);
        }
        else if (this.gameGlobals.gFieldType == 2)
        {
            GUI.DrawTexture(new Rect(186, 36, 110, 70), mediumCupTexture);
        }
        else if (this.gameGlobals.gFieldType == 3)
        {

            GUI.DrawTexture(new Rect(186, 36, 110, 70), bigCupTexture);
        }
        if (this.gameGlobals.gGameType == 1)
        {

            // Days below 4 and day 4 place the day name and its number at different x positions;
            // later days show only the name. Day 2, for instance, draws the name at 182 and the
            // number at 240.
            if (this.gameGlobals.gGameDay < 4)
            {
                GUI.Label(new Rect(182, 205, 76, 58), this.gameGlobals.getGameDayName(), guiSkin.FindStyle("arialbd28yellow"));
                GUI.Label(new Rect(240, 213, 76, 58), this.gameGlobals.getGameDayNameNumber(), guiSkin.FindStyle("arialbd48yellow"));
            }
            else if (this.gameGlobals.gGameDay == 4)
            {
                GUI.Label(new Rect(162, 205, 76, 58), this.gameGlobals.getGameDayName(), guiSkin.FindStyle("arialbd28yellow"));
                GUI.Label(new Rect(220, 213, 76, 58), this.gameGlobals.getGameDayNameNumber(), guiSkin.FindStyle("arialbd48yellow"));
            }
            else
            {
                GUI.Label(new Rect(205, 205, 76, 58), this.gameGlobals.getGameDayName(), guiSkin.FindStyle("arialbd28yellow"));
            }

            // Days before 4 open the "table" scene; from day 4 the "finals_table" scene opens
            // instead.
            if (GUI.Button(new Rect(350, 265, 130, 50), "", guiSkin.FindStyle("table")))
            {

                // With startTime 10.0, a click at 10.15 is ignored because 0.15 < 0.2. The return
                // ends the whole OnGUI pass, so the menu button and loading label are skipped on
                // that pass as well.
                if (this.startTime != -1 && Time.time - this.startTime < 0.2f)
                {
                    return;
                }
                AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0), 1.0f);
                if (gameGlobals.gGameDay < 4)
                {
                    Application.LoadLevel("table");
                }
                else
                {
                    Application.LoadLevel("finals_table");
                }

            }
            // Pressing the Jump button acts like clicking play.
            if (GUI.Button(new Rect(148, 265, 190, 50), "", guiSkin.FindStyle("playmatchspacebar")) || Input.GetButtonDown("Jump"))
            {

                if (this.startTime != -1 && Time.time - this.startTime < 0.2f)
                {
                    return;
                }
                AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0), 1.0f);
                // The flag is set before the load so the loading label can show while the scene
                // changes.
                isLoading = true;
                if (this.gameGlobals.gFieldType == 1)
                {
                    Application.LoadLevel("hummerfootball_small");
                }
                else if (this.gameGlobals.gFieldType == 2)
                {
                    Application.LoadLevel("hummerfootball_medium");
                }
                else if (this.gameGlobals.gFieldType == 3)
                {
                    Application.LoadLevel("hummerfootball_big");
                }
            }
        }
        else
        {
            // These buttons only store a difficulty of 1, 4, 7 or 10; the match starts from the
            // play button.
            if (GUI.Button(new Rect(0, 215, 120, 33), "", guiSkin.FindStyle("but_easy")))
            {

                AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0), 1.0f);

                gameGlobals.hardDegree = 1;


            }
            if (GUI.Button(new Rect(120, 215, 120, 33), "", guiSkin.FindStyle("but_normal")))
            {

                AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0), 1.0f);

                gameGlobals.hardDegree = 4;


            }
            // Hard and insane can be chosen only in the full version. Otherwise they are drawn
            // with disabled styles and their clicks are ignored.
            if (gameGlobals.isFullVersion)
            {
                if (GUI.Button(new Rect(240, 215, 120, 33), "", guiSkin.FindStyle("but_hard")))
                {

                    AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0), 1.0f);

                    gameGlobals.hardDegree = 7;


                }
                if (GUI.Button(new Rect(360, 215, 120, 33), "", guiSkin.FindStyle("but_insane")))
                {

                    AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0), 1.0f);

                    gameGlobals.hardDegree = 10;


                }
            }
            else
            {
                GUI.Button(new Rect(240, 215, 120, 33), "", guiSkin.FindStyle("but_hard_disabled"));
                GUI.Button(new Rect(360, 215, 120, 33), "", guiSkin.FindStyle("but_insane_disabled"));
            }

            // A frame is drawn over the button whose value matches hardDegree. A value other than
            // 1, 4, 7 or 10 gets no frame.
            if (gameGlobals.hardDegree == 1)
            {
                GUI.DrawTexture(new Rect(0, 212, 120, 40), buttonCerceve);
            }
            else if (gameGlobals.hardDegree == 4)
            {
                GUI.DrawTexture(new Rect(120, 212, 120, 40), buttonCerceve);
            }
            else if (gameGlobals.hardDegree == 7)
            {
                GUI.DrawTexture(new Rect(240, 212, 120, 40), buttonCerceve);
            }
            else if (gameGlobals.hardDegree == 10)
            {
                GUI.DrawTexture(new Rect(360, 212, 120, 40), buttonCerceve);
            }

            // Uses the same guard and field-type scene choice as in tournament mode, but the
            // button sits further right.
            if (GUI.Button(new Rect(295, 265, 190, 50), "", guiSkin.FindStyle("playmatchspacebar")) || Input.GetButtonDown("Jump"))
            {

                if (this.startTime != -1 && Time.time - this.startTime < 0.2f)
                {
                    return;
                }
                AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0), 1.0f);
                isLoading = true;
                if (this.gameGlobals.gFieldType == 1)
                {
                    Application.LoadLevel("hummerfootball_small");
                }
                else if (this.gameGlobals.gFieldType == 2)
                {
                    Application.LoadLevel("hummerfootball_medium");
                }
                else if (this.gameGlobals.gFieldType == 3)
                {
                    Application.LoadLevel("hummerfootball_big");
                }
            }

        }

        if (isLoading)
        {
            GUI.Label(new Rect(215, 155, 76, 58), "loading...", guiSkin.FindStyle("tableArail14white"));
        }

        // The menu button has no 0.2 second guard and is shown in both modes.
        if (GUI.Button(new Rect(3, 265, 130, 50), "", guiSkin.FindStyle("menu")))
        {

            AudioSource.PlayClipAtPoint(clickSound, new Vector3(0, 0, 0), 1.0f);
            Application.LoadLevel("StartMenu");
        }




    }

}
