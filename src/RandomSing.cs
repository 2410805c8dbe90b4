/*
 * Sets up one random object per tagged zone and the count display when the scene starts, reading
 * and writing its state through PlayerPrefs. Start picks the total shown in the counter from the
 * stored difficulty, then branches on the OPTION key. For "NewGame", RandomSings chooses and saves
 * an index for each zone, the count is reset and OPTION becomes "Continue". For "Continue", Sings
 * reads the saved indices back to restore the same choices. Last, the text shows "count/total" and
 * the count is copied into the Player's Player_Items.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

[System.Serializable]
public class RandomSing : MonoBehaviour
{
    public GameObject Player;
    public Text TextSings; 
    private string Difficulty;
    private int TotalSings;

    public void Start()
    {
        Difficulty = PlayerPrefs.GetString("Difficulty");

        // Any difficulty string not listed here leaves TotalSings at 0.
        switch (Difficulty) 
        { 
            case "EASY":
                TotalSings = 12;
                break;
            case "":
                TotalSings = 16;
                break;
            case "NORMAL":
                TotalSings = 16;
                break;
            case "HARD":
                TotalSings = 19;
                break;           
        }

        string Status;

        Status = PlayerPrefs.GetString("OPTION");

        if(Status == "NewGame")
        {
          
          // Each tag name is also the PlayerPrefs key under which that zone's chosen index is
          // saved and later read by Sings.
          RandomSings("Sings1");
          RandomSings("Sings2");
          RandomSings("Sings3");
          RandomSings("Sings4");
          RandomSings("Sings5");
          RandomSings("Sings6");
          RandomSings("Sings7");
          RandomSings("Sings8");
          RandomSings("Sings9");
          RandomSings("Sings10");
          RandomSings("Sings11");
          RandomSings("Sings12");
          RandomSings("Sings13");
          RandomSings("Sings14");
          RandomSings("Sings15");
          RandomSings("Sings16");
          RandomSings("Sings17");
          RandomSings("Sings18");
          RandomSings("Sings19");
          RandomSings("Book");
          RandomSings("Cross");
          RandomSings("Shape");
          RandomSings("Clock");
          RandomSings("Photo");
          RandomSings("Skull");
          RandomSings("MusicBox");

          // Resetting the count makes the counter below read 0/total; setting OPTION sends later
          // loads down the Continue path.
          PlayerPrefs.SetInt("Sings", 0);
          PlayerPrefs.SetString("OPTION", "Continue");
          PlayerPrefs.Save(); 

        }

        // Status still holds the value read before the NewGame branch ran, so a new game is not
        // restored a second time in this same Start.
        if(Status == "Continue")
        {
          Sings("Sings1");
          Sings("Sings2");
          Sings("Sings3");
          Sings("Sings4");
          Sings("Sings5");
          Sings("Sings6");
          Sings("Sings7");
          Sings("Sings8");
          Sings("Sings9");
          Sings("Sings10");
          Sings("Sings11");
          Sings("Sings12");
          Sings("Sings13");
          Sings("Sings14");
          Sings("Sings15");
          Sings("Sings16");
          Sings("Sings17");
          Sings("Sings18");
          Sings("Sings19");
          Sings("Book");
          Sings("Cross");
          Sings("Shape");
          Sings("Clock");
          Sings("Photo");
          Sings("Skull");
          Sings("MusicBox");
        }

        
        int Sing;

        // GetInt returns 0 if the key was never saved.
        Sing = PlayerPrefs.GetInt("Sings");

        TextSings.text = (Sing)+"/"+(TotalSings);

        Player.gameObject.GetComponent<Player_Items>().Sings = Sing;
    
    }

    /// <summary>
    /// Hides every object carrying the tag, then keeps one at random and saves its index. Example:
    /// five objects tagged Sings5 give Range(0, 5), so an index from 0 to 4; if 2 comes up, key
    /// Sings5 is saved as 2 and only the third object stays active.
    /// </summary>
    public void RandomSings(string SingsZone)
    {
        GameObject[] ActiveSings;

        int ActiveSingNumber;

        ActiveSings = GameObject.FindGameObjectsWithTag(SingsZone);

        for (int i = 0; i < ActiveSings.Length; i++)
            ActiveSings[i].SetActive(false);


        ActiveSingNumber = UnityEngine.Random.Range(0, ActiveSings.Length);

        PlayerPrefs.SetInt(SingsZone, ActiveSingNumber);
        PlayerPrefs.Save();

        ActiveSings[ActiveSingNumber].SetActive(true);

    }

    /// <summary>
    /// Hides every object carrying the tag, then shows only the one whose index RandomSings saved.
    /// </summary>
    public void Sings(string SingsZone)
    {
        GameObject[] ActiveSings;

        int ActiveSingNumber;

        ActiveSings = GameObject.FindGameObjectsWithTag(SingsZone);

        for (int i = 0; i < ActiveSings.Length; i++)
            ActiveSings[i].SetActive(false);

        ActiveSingNumber = PlayerPrefs.GetInt(SingsZone);

        // A stored 99 leaves the whole zone hidden; for the seven item tags it also sets the
        // matching Player_Items flag, while for a Sings tag nothing more happens.
        if (ActiveSingNumber == 99)
        {
            switch (SingsZone)
            {
                case "Book":
                    Player.gameObject.GetComponent<Player_Items>().Book = true;
                    break;
                case "Cross":
                    Player.gameObject.GetComponent<Player_Items>().Cross = true;
                    break;
                case "Shape":
                    Player.gameObject.GetComponent<Player_Items>().Shape = true;
                    break;
                case "Clock":
                    Player.gameObject.GetComponent<Player_Items>().Clock = true;
                    break;
                case "Photo":
                    Player.gameObject.GetComponent<Player_Items>().Photo = true;
                    break;
                case "Skull":
                    Player.gameObject.GetComponent<Player_Items>().Skull = true;
                    break;
                case "MusicBox":
                    Player.gameObject.GetComponent<Player_Items>().MusicBox = true;
                    break;
            
            }
        }
        else
        {
            // The saved index selects the same array position that RandomSings kept active.
            ActiveSings[ActiveSingNumber].SetActive(true);
        }
    }

}
