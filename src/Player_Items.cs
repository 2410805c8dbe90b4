/*
 * Holds a player's Sings count, an Hours value and seven item flags; RandomSing writes the count
 * and flags.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Player_Items : MonoBehaviour
{
    public Text TextSings;
    public int Sings;
    public int Hours;
    public bool  Book;
    public bool  Cross;
    public bool  Shape;
    public bool  Clock;
    public bool  Photo;
    public bool  Skull;
    public bool  MusicBox;
}
