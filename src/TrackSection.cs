/*
 * A plain data holder: a marker object plus two integer settings.
 */
using UnityEngine;

public class TrackSection : MonoBehaviour {
    public GameObject Marker;
    public int SectionDirection;
    public int Sign;
}
